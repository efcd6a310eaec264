/*
 * Turns a DesignEditor into an edit command through 22 nested UnaryFunction classes, each bound to
 * one static factory method. Fifteen call SketchXYZCommandFactory, one calls DesignCommandFactory
 * and six call EngineeringCommandFactory. In every class, execute casts its single argument to
 * DesignEditor and returns the factory's result unchanged. Each call makes a fresh factory call,
 * because nothing is cached. Instances hold only the owning EditCommandMap, set by the
 * constructor, so calls need no particular order. MemberwiseClone and ToString go through
 * ObjectImpl helpers.
 */
using com.renvonix.design.app.sketchXYZ;
using com.renvonix.engineering.app;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using System.ComponentModel;
namespace com.renvonix.design.app
{
	public partial class EditCommandMap : ViewCommandMap
	{
		/// <summary>
		/// Maps an editor to SketchXYZCommandFactory.newSketchInterpolatedSpline, passing false as
		/// the second argument. The three arc functions below and all six shape functions pass the
		/// same false flag.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class Sketch3DSplineFunction : UnaryFunction
		{
			/// <summary>
			/// The EditCommandMap that built this function. It is assigned once in the constructor,
			/// and MemberwiseClone copies it as-is.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			/// <summary>
			/// Called with the editor as a plain object. A null argument survives the cast as null
			/// and reaches the factory. A non-null object that is not a DesignEditor throws
			/// InvalidCastException before the factory runs.
			/// </summary>
			public virtual object execute(object @object)
			{
				return SketchXYZCommandFactory.newSketchInterpolatedSpline((DesignEditor) @object, false);
			}
			/// <summary>
			/// The owner is stored before any null handling. A null owner is then handed to
			/// ObjectImpl.getClass, and what that call does with null decides whether construction
			/// fails, since no other check exists here.
			/// </summary>
			public Sketch3DSplineFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			/// <summary>
			/// Declared public virtual instead of override, so it hides the inherited protected
			/// MemberwiseClone and subclasses can override this one.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				// The value returned by ObjectImpl.clone is discarded. Only its side effects, such
				// as throwing, can matter here.
				ObjectImpl.clone(this);
				// The returned object is the base shallow copy, so the clone and the original
				// share the same outer reference.
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				// The text comes from ObjectImpl.jloToString, not from the default object
				// ToString.
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Same shape as Sketch3DSplineFunction, bound to newSketchCircleArc with the false flag.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class Sketch3DCirculearcCseFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				// An editor of the wrong type fails at the cast, and newSketchCircleArc is never
				// reached.
				return SketchXYZCommandFactory.newSketchCircleArc((DesignEditor) @object, false);
			}
			/// <summary>
			/// A null owner is stored first and then passed to ObjectImpl.getClass, exactly as in
			/// the spline function.
			/// </summary>
			public Sketch3DCirculearcCseFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				// The ObjectImpl.clone result is ignored, and the copy comes from
				// base.MemberwiseClone.
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Bound to newSketchCircleArcTangent. It keeps the false second argument used by the other
		/// arc functions.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class Sketch3DCirculearcTseFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				// Returns the factory's object directly, so a null from the factory reaches the
				// caller as null.
				return SketchXYZCommandFactory.newSketchCircleArcTangent((DesignEditor) @object, false);
			}
			public Sketch3DCirculearcTseFunction(EditCommandMap owner)
			{
				// The owner is kept only as a field. Execute never passes it to the factory.
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Bound to newSketchCircleArcStartEndRadius with the false flag. This is the last of the
		/// three arc variants.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class Sketch3DCirculearcSerFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				// The cast is the only check on the argument before the factory call.
				return SketchXYZCommandFactory.newSketchCircleArcStartEndRadius((DesignEditor) @object, false);
			}
			public Sketch3DCirculearcSerFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Bound to newSketchNode. This is the first function here whose factory takes only the
		/// editor and no flag.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class Sketch3DNodeFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				// One argument only. The remaining SketchXYZ functions, up to
				// Sketch3DShowGuidesFunction, also pass only the editor.
				return SketchXYZCommandFactory.newSketchNode((DesignEditor) @object);
			}
			public Sketch3DNodeFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Bound to newSketchFromFile. Any file choice or reading happens inside the factory, not
		/// in this class.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class Sketch3DImportFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				// Whatever the factory throws while creating the command propagates straight out
				// of execute, because nothing here catches it.
				return SketchXYZCommandFactory.newSketchFromFile((DesignEditor) @object);
			}
			public Sketch3DImportFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Bound to newSketchFillet. Execute takes the editor alone.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class Sketch3DFilletFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				return SketchXYZCommandFactory.newSketchFillet((DesignEditor) @object);
			}
			public Sketch3DFilletFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Bound to newInsertSplineInterpolationPnt. It uses the same editor-only call as the node
		/// function.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class Sketch3DSplineInsertInterpPntFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				return SketchXYZCommandFactory.newInsertSplineInterpolationPnt((DesignEditor) @object);
			}
			public Sketch3DSplineInsertInterpPntFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Bound to newSketchDimension.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class Sketch3DDimensionFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				// A fresh command object is requested on every execute call, even for the same
				// editor.
				return SketchXYZCommandFactory.newSketchDimension((DesignEditor) @object);
			}
			public Sketch3DDimensionFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sketch3DDceFunction is bound to newSketchDirectCoordinateEntry.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class Sketch3DDceFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				return SketchXYZCommandFactory.newSketchDirectCoordinateEntry((DesignEditor) @object);
			}
			public Sketch3DDceFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sketch3DCcsFunction is bound to newDefineCCS on SketchXYZCommandFactory.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class Sketch3DCcsFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				return SketchXYZCommandFactory.newDefineCCS((DesignEditor) @object);
			}
			public Sketch3DCcsFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Bound to newRotatePlane with the editor as its only argument.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class Sketch3DRotatePlaneFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				return SketchXYZCommandFactory.newRotatePlane((DesignEditor) @object);
			}
			public Sketch3DRotatePlaneFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Bound to newElevationMode. Sketch3DElevationFunction, which follows, calls a different
		/// factory method, newElevationDirectEntry.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class Sketch3DElevateFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				return SketchXYZCommandFactory.newElevationMode((DesignEditor) @object);
			}
			public Sketch3DElevateFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Bound to newElevationDirectEntry. Keep it distinct from Sketch3DElevateFunction when
		/// wiring commands.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class Sketch3DElevationFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				return SketchXYZCommandFactory.newElevationDirectEntry((DesignEditor) @object);
			}
			public Sketch3DElevationFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Bound to newShowGuideLines. This is the last function here that uses
		/// SketchXYZCommandFactory.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class Sketch3DShowGuidesFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				// Like the others, the returned object is typed only as object, and callers cast
				// it themselves.
				return SketchXYZCommandFactory.newShowGuideLines((DesignEditor) @object);
			}
			public Sketch3DShowGuidesFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// The only function bound to DesignCommandFactory, through newSuppressSelection, with the
		/// editor alone.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class SuppressSelectionFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				// The editor cast and null pass-through work as in the sketch functions, only the
				// factory class differs.
				return DesignCommandFactory.newSuppressSelection((DesignEditor) @object);
			}
			public SuppressSelectionFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// The first of six shape functions on EngineeringCommandFactory. Each passes the editor
		/// and false to a newSketchHole method; this one calls newSketchHoleRound.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class SketchShapeRoundFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				// Same cast rule as the sketch functions: a non-DesignEditor argument throws
				// before EngineeringCommandFactory is touched.
				return EngineeringCommandFactory.newSketchHoleRound((DesignEditor) @object, false);
			}
			public SketchShapeRoundFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Bound to newSketchHoleSquare with the false flag.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class SketchShapeSquareFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				return EngineeringCommandFactory.newSketchHoleSquare((DesignEditor) @object, false);
			}
			public SketchShapeSquareFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Bound to newSketchHoleObRound with the false flag.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class SketchShapeObRoundFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				return EngineeringCommandFactory.newSketchHoleObRound((DesignEditor) @object, false);
			}
			public SketchShapeObRoundFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Bound to newSketchHoleRectangle with the false flag.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class SketchShapeRectangleFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				return EngineeringCommandFactory.newSketchHoleRectangle((DesignEditor) @object, false);
			}
			public SketchShapeRectangleFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Bound to newSketchHoleRectangleWithRCorner. The factory method name differs from the
		/// class name, so search for both when tracing it.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class SketchShapeRectangleWithRFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				return EngineeringCommandFactory.newSketchHoleRectangleWithRCorner((DesignEditor) @object, false);
			}
			public SketchShapeRectangleWithRFunction(EditCommandMap owner)
			{
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Bound to newSketchHoleSingleD with the false flag. This is the last shape function in
		/// the class.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), InnerAttribute]
		public class SketchShapeSingleDFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private EditCommandMap outer;
			
			public virtual object execute(object @object)
			{
				// As in every class here, the factory's result is returned untouched, and any
				// exception it throws is not caught.
				return EngineeringCommandFactory.newSketchHoleSingleD((DesignEditor) @object, false);
			}
			public SketchShapeSingleDFunction(EditCommandMap owner)
			{
				// The owner is assigned before the null branch, so a null owner is already stored
				// when ObjectImpl.getClass receives it.
				this.outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				// The clone shares the outer reference with the original, as in every class above.
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
