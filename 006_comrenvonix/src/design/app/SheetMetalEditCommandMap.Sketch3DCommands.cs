/*
 * Exposes 3D-sketch editing actions as UnaryFunction objects nested in SheetMetalEditCommandMap,
 * each turning an editor into a command. A caller builds a function with the owning map, then
 * calls execute with a DesignEditor. execute casts that argument and hands it to one static
 * SketchXYZCommandFactory method, returning the factory's result unchanged. Each function stores
 * the owning map in its commandMap field, but no execute in this file reads it, so a function's
 * result depends only on the editor it is given. Construction must come before execute; apart from
 * that, the functions share no state and need no call order.
 */
using System.ComponentModel;
using System.Windows.Forms;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
namespace com.renvonix.design.app {
	public partial class SheetMetalEditCommandMap : SheetMetalViewCommandMap {
		public partial class Sketch3DModeFunction : UnaryFunction {
			/// <summary>
			/// Text form comes from ObjectImpl.jloToString rather than Object.ToString, the same
			/// delegation every nested function here uses.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Starts an edit session on an existing 3D sketch. Its constructor, clone and ToString
		/// follow the pattern that each later function repeats, so the notes here apply to those as
		/// well.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DEditFunction : UnaryFunction {
			/// <summary>
			/// Holds the enclosing command map given to the constructor. Because cloning is
			/// shallow, a copy points to the same map instance.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			/// <summary>
			/// The cast runs before the factory call. An argument that is not a DesignEditor throws
			/// InvalidCastException and no command is created. A null argument passes the cast and
			/// reaches the factory as null.
			/// </summary>
			public virtual object execute(object @object) {
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newSketchEdit((DesignEditor)(@object));
			}

			/// <summary>
			/// b is stored as given, and it is stored before the null branch runs.
			/// </summary>
			public Sketch3DEditFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				// Only a null b reaches ObjectImpl.getClass. Its return value is ignored, so the
				// branch exists only for what that call does with null. A non-null map skips the
				// branch entirely.
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			/// <summary>
			/// Hides Object.MemberwiseClone with a public virtual method, so callers that hold this
			/// type get a public clone entry point.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				// The result is discarded; the call acts as a gate. If it throws, the attribute
				// above declares CloneNotSupportedException, and the copy on the next line is
				// never made.
				ObjectImpl.clone(this);
				// Object.MemberwiseClone makes a shallow copy: the field values are copied, so the
				// clone's commandMap is the same reference as the original's.
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Creates a parallel constraint command for the editor passed to execute.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DConstraintParallelFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				// Casts to DesignEditor first, as in Sketch3DEditFunction, then forwards the
				// editor to newParallelConstraint.
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newParallelConstraint((DesignEditor)(@object));
			}

			/// <summary>
			/// Stores the map and takes the same null branch as the other functions.
			/// </summary>
			public Sketch3DConstraintParallelFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Creates a perpendicular constraint command from the given editor.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DConstraintPerpendicularFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				// Forwards the editor to newPerpendicularConstraint and returns that object
				// unchanged.
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newPerpendicularConstraint((DesignEditor)(@object));
			}

			public Sketch3DConstraintPerpendicularFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Creates a tangent-continuous constraint. It calls a different factory method than
		/// Sketch3DConstraintTangentFunction below, so the two produce separate kinds of command.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DConstraintTangentContinuousFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				// Uses newTangentContinuousConstraint, not newTangentConstraint.
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newTangentContinuousConstraint((DesignEditor)(@object));
			}

			public Sketch3DConstraintTangentContinuousFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Creates a plain tangent constraint command through newTangentConstraint.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DConstraintTangentFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newTangentConstraint((DesignEditor)(@object));
			}

			public Sketch3DConstraintTangentFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			/// <summary>
			/// Declared like the other clones: the ObjectImpl.clone check runs first, then the
			/// shallow copy is made.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Creates a collinear constraint command for the given editor.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DConstraintCollinearFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newCollinearConstraint((DesignEditor)(@object));
			}

			public Sketch3DConstraintCollinearFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Despite its class name, this function calls newFixedConstraint, so what it produces is
		/// the factory's fixed constraint command.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DConstraintAnchorFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				// Calls newFixedConstraint; when tracing the Anchor action, look up that factory
				// method.
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newFixedConstraint((DesignEditor)(@object));
			}

			public Sketch3DConstraintAnchorFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Creates a direction constraint command through newDirectionConstraint.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DConstraintDirectionFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newDirectionConstraint((DesignEditor)(@object));
			}

			public Sketch3DConstraintDirectionFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Creates a coincident constraint command through newCoincidentConstraint.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DConstraintCoincidentFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newCoincidentConstraint((DesignEditor)(@object));
			}

			/// <summary>
			/// Same construction as Sketch3DEditFunction: the field is assigned first, then the
			/// null branch runs.
			/// </summary>
			public Sketch3DConstraintCoincidentFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Draws sketch lines. It calls the same factory method as Sketch3DReferenceLineFunction;
		/// only the second argument differs.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DLineFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				// Passes false as the flag. For the same editor, this call and the one in
				// Sketch3DReferenceLineFunction differ only in that flag, false here and true
				// there.
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newSketchLine((DesignEditor)(@object), false);
			}

			public Sketch3DLineFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Variant of the line function that passes true to newSketchLine.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DReferenceLineFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				// Passes true as the flag; everything else matches Sketch3DLineFunction.execute.
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newSketchLine((DesignEditor)(@object), true);
			}

			public Sketch3DReferenceLineFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Creates an interpolated spline command, always passing false as the factory's second
		/// argument.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DSplineFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				// Passes false, the same constant the line function uses, to
				// newSketchInterpolatedSpline.
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newSketchInterpolatedSpline((DesignEditor)(@object), false);
			}

			public Sketch3DSplineFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Creates a circle-arc command through newSketchCircleArc with a false flag.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DCirculearcCseFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				// Passes false, like the other arc functions in this file.
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newSketchCircleArc((DesignEditor)(@object), false);
			}

			public Sketch3DCirculearcCseFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Creates an arc through newSketchCircleArcTangent, again passing false.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DCirculearcTseFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newSketchCircleArcTangent((DesignEditor)(@object), false);
			}

			public Sketch3DCirculearcTseFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Creates an arc through newSketchCircleArcStartEndRadius with a false flag.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DCirculearcSerFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				// Passes false, the same constant used by the other two arc functions.
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newSketchCircleArcStartEndRadius((DesignEditor)(@object), false);
			}

			public Sketch3DCirculearcSerFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Creates a sketch node command from the editor alone; the factory method takes no flag.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DNodeFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				// Single-argument factory call with no flag, unlike the line, spline and arc
				// functions.
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newSketchNode((DesignEditor)(@object));
			}

			public Sketch3DNodeFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Creates a fillet command through newSketchFillet.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DFilletFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newSketchFillet((DesignEditor)(@object));
			}

			public Sketch3DFilletFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Creates a command that inserts an interpolation point into a spline, through
		/// newInsertSplineInterpolationPnt.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DSplineInsertInterpPntFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				// Takes only the editor. Any choice of spline or insertion position is left to the
				// factory method or the command it returns.
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newInsertSplineInterpolationPnt((DesignEditor)(@object));
			}

			public Sketch3DSplineInsertInterpPntFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Creates a dimension command for the given editor through newSketchDimension.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DDimensionFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newSketchDimension((DesignEditor)(@object));
			}

			public Sketch3DDimensionFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Creates a direct coordinate entry command; the factory method called is
		/// newSketchDirectCoordinateEntry.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DDceFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				// Forwards the cast editor to newSketchDirectCoordinateEntry and returns the
				// command.
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newSketchDirectCoordinateEntry((DesignEditor)(@object));
			}

			public Sketch3DDceFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

		/// <summary>
		/// Calls newDefineCCS with the editor and returns the resulting command.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class Sketch3DCcsFunction : UnaryFunction {
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap commandMap;
			public virtual object execute(object @object) {
				// Same cast-then-forward path as the other functions: an argument that is not a
				// DesignEditor throws before newDefineCCS is reached.
				return com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newDefineCCS((DesignEditor)(@object));
			}

			/// <summary>
			/// Stores the map like every function above; the execute method above never reads it.
			/// </summary>
			public Sketch3DCcsFunction(SheetMetalEditCommandMap b) :  base() {
				this.commandMap = b;
				if (b == null) {
					ObjectImpl.getClass(b);
				}
				return;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone() {
				// If this gate throws, no copy of this function is produced.
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}

		}

	}
}
