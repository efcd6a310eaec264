/*
 * Each nested class turns an editor object into a command by casting it to DesignEditor and
 * returning what one static factory method builds. The factories are DesignCommandFactory,
 * FeatureCommandFactory, the engineering-side EngineeringCommandFactory and
 * SketchXYZCommandFactory. An instance is built with the enclosing EditCommandMap, which it stores
 * in its outer field. After that, execute can be called any number of times. No class keeps
 * per-call state: each execute call only casts its argument and forwards it to its factory. The
 * clone and text helpers repeat the same pattern in every class.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
namespace com.renvonix.design.app {
	public partial class EditCommandMap : ViewCommandMap {
		#region MakeDrawingOfDesignFunction
		public partial class MakeDrawingOfDesignFunction : UnaryFunction {
			[JavaFlags(4227073)]
			public override string ToString() {
			    // Text form comes from ObjectImpl.jloToString applied to this instance, not from
			    // the base ToString.
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region SetLayerFunction
		/// <summary>
		/// Unlike the design and feature entries in this group, this one asks the engineering-side
		/// factory for a layer-selection command.
		/// </summary>
		[JavaFlags(32), Inner, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SetLayerFunction : UnaryFunction {
			/// <summary>
			/// The argument must be a DesignEditor. Any other type makes the cast throw
			/// InvalidCastException before the factory runs. A null argument passes the cast
			/// unchanged and reaches the factory as null.
			/// </summary>
			public virtual Object execute(Object obj) {
			    Object command;
			    // Full qualification is needed here because com.renvonix.engineering.app is
			    // neither a using of this file nor an enclosing namespace.
			    command = com.renvonix.engineering.app.EngineeringCommandFactory.newSetLayerSelection((DesignEditor)obj);
			    return command;
			}
			/// <summary>
			/// C# nested classes get no implicit link to an enclosing instance, so the owning map
			/// is kept in this field. It is set once, by the constructor.
			/// </summary>
			[JavaFlags(32770)]
			private EditCommandMap outer;
			public SetLayerFunction(EditCommandMap editCommandMap) {
			    // The field is assigned before the null test. If the call inside the test returns
			    // normally, a null map simply stays stored as null.
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        // Runs only for a null map. The helper's result is discarded, so any effect of
			        // a null map comes from ObjectImpl.getClass itself.
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			/// <summary>
			/// The new modifier hides Object.MemberwiseClone, which is protected, behind a public
			/// virtual method. Callers outside the class can then copy the function object.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    // ObjectImpl.clone is called only for its effect. Its return value is dropped, and
			    // the copy actually returned comes from the next line.
			    ObjectImpl.clone(this);
			    // base.MemberwiseClone makes a shallow copy, so the clone shares the same outer
			    // map reference instead of getting its own map.
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    // Same text helper as the other entries: ObjectImpl.jloToString with this
			    // instance.
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region RegenerateAssemblyDeepFunction
		/// <summary>
		/// Maps an editor to a regeneration command built by DesignCommandFactory.newRegenerate.
		/// </summary>
		[JavaFlags(32), Inner, JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class RegenerateAssemblyDeepFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // The second argument is true. RegeneratePartDeepFunction below passes the same
			    // editor cast and the same true flag, so both classes yield commands from
			    // identical arguments.
			    command = DesignCommandFactory.newRegenerate((DesignEditor)obj, true);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			/// <summary>
			/// Same store-then-check constructor as SetLayerFunction: outer is set first, then a
			/// null map triggers the ObjectImpl.getClass call.
			/// </summary>
			public RegenerateAssemblyDeepFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    // Clone works as in SetLayerFunction: the ObjectImpl.clone result is ignored and a
			    // shallow copy sharing outer is returned.
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region RegeneratePartDeepFunction
		/// <summary>
		/// Differs from RegenerateAssemblyDeepFunction only in its class name and attribute order.
		/// Its execute body is the same call.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class RegeneratePartDeepFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // Editor cast first, then newRegenerate with true, exactly as in the assembly
			    // variant above.
			    command = DesignCommandFactory.newRegenerate((DesignEditor)obj, true);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			/// <summary>
			/// A null map is stored before the check, as in the other constructors here.
			/// </summary>
			public RegeneratePartDeepFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region CircularComponentPatternFunction
		/// <summary>
		/// Wraps the circular pattern factory method. LinearComponentPatternFunction below is its
		/// counterpart and has the same shape.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class CircularComponentPatternFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // Only the editor is passed. Any pattern settings must come from the editor or the
			    // command itself, since nothing else reaches the factory.
			    command = DesignCommandFactory.newCircularComponentPattern((DesignEditor)obj);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			public CircularComponentPatternFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region LinearComponentPatternFunction
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class LinearComponentPatternFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // Mirrors the circular entry above, with newLinearComponentPattern as the only
			    // change.
			    command = DesignCommandFactory.newLinearComponentPattern((DesignEditor)obj);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			/// <summary>
			/// Constructor keeps the enclosing map exactly as the other entries do.
			/// </summary>
			public LinearComponentPatternFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region HideSelectionFunction
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class HideSelectionFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    // Returns the factory result directly, without a local variable. The factory
			    // method is hideSelection rather than a new-prefixed name, but the caller sees it
			    // the same way: as the returned object.
			    return DesignCommandFactory.hideSelection((DesignEditor)obj);
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			/// <summary>
			/// Stores the enclosing map, then runs the null-map check.
			/// </summary>
			public HideSelectionFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region MakeSubAssemblyFlexibleFunction
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class MakeSubAssemblyFlexibleFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // Single-argument call: the editor alone determines which sub-assembly the command
			    // acts on.
			    command = DesignCommandFactory.newMakeSubAssemblyFlexible((DesignEditor)obj);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			public MakeSubAssemblyFlexibleFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    // Null map path is the same as in the earlier constructors.
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region AssemblyBooleanFunction
		/// <summary>
		/// The first of three entries here that build through FeatureCommandFactory instead of
		/// DesignCommandFactory. Trim and thicken follow it.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class AssemblyBooleanFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // A wrong argument type fails at this cast with InvalidCastException, before
			    // FeatureCommandFactory is reached.
			    command = FeatureCommandFactory.newAssemblyBoolean((DesignEditor)obj);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			public AssemblyBooleanFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region TrimModelFunction
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class TrimModelFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    // Returns the factory result directly, like HideSelectionFunction, without a
			    // local.
			    return FeatureCommandFactory.newTrimModel((DesignEditor)obj);
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			public TrimModelFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    // Ignored ObjectImpl.clone result, then a shallow copy of this function object.
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region ThickenSurfaceFunction
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class ThickenSurfaceFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    // Thickening also goes through FeatureCommandFactory, with the editor as its only
			    // argument.
			    return FeatureCommandFactory.newThickenSurface((DesignEditor)obj);
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			public ThickenSurfaceFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    // Null map check after the assignment, as elsewhere.
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region Sketch3DModeFunction
		/// <summary>
		/// Starts the 3D sketch group. Every class from here on builds its command through
		/// SketchXYZCommandFactory.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class Sketch3DModeFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // Written with the full namespace path. The later sketch entries use the shorter
			    // sketchXYZ prefix, which names the same namespace.
			    command = com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newSketchMode((DesignEditor)obj);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			public Sketch3DModeFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region Sketch3DEditFunction
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class Sketch3DEditFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // Uses newSketchEdit where the mode entry above uses newSketchMode. Otherwise the
			    // two classes are identical.
			    command = com.renvonix.design.app.sketchXYZ.SketchXYZCommandFactory.newSketchEdit((DesignEditor)obj);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			public Sketch3DEditFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region Sketch3DConstraintParallelFunction
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class Sketch3DConstraintParallelFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // The short sketchXYZ prefix resolves to com.renvonix.design.app.sketchXYZ because
			    // this code sits inside com.renvonix.design.app.
			    command = sketchXYZ.SketchXYZCommandFactory.newParallelConstraint((DesignEditor)obj);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			public Sketch3DConstraintParallelFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    // Clone follows the shared pattern, so copies keep pointing at the same outer map.
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region Sketch3DConstraintPerpendicularFunction
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class Sketch3DConstraintPerpendicularFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // Perpendicular variant of the constraint entries: one factory method per
			    // constraint kind, each taking only the editor.
			    command = sketchXYZ.SketchXYZCommandFactory.newPerpendicularConstraint((DesignEditor)obj);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			public Sketch3DConstraintPerpendicularFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region Sketch3DConstraintTangentContinuousFunction
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class Sketch3DConstraintTangentContinuousFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // Calls newTangentContinuousConstraint, a different factory method from the plain
			    // tangent entry that follows. The two must not be swapped when remapping.
			    command = sketchXYZ.SketchXYZCommandFactory.newTangentContinuousConstraint((DesignEditor)obj);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			public Sketch3DConstraintTangentContinuousFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region Sketch3DConstraintTangentFunction
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class Sketch3DConstraintTangentFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // Plain tangent constraint via newTangentConstraint.
			    command = sketchXYZ.SketchXYZCommandFactory.newTangentConstraint((DesignEditor)obj);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			public Sketch3DConstraintTangentFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region Sketch3DConstraintCollinearFunction
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class Sketch3DConstraintCollinearFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // Collinear constraint command, built from the editor alone.
			    command = sketchXYZ.SketchXYZCommandFactory.newCollinearConstraint((DesignEditor)obj);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			public Sketch3DConstraintCollinearFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region Sketch3DConstraintAnchorFunction
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class Sketch3DConstraintAnchorFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // The class is named Anchor but calls newFixedConstraint. Searching the factory
			    // for an anchor method will not find this target.
			    command = sketchXYZ.SketchXYZCommandFactory.newFixedConstraint((DesignEditor)obj);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			public Sketch3DConstraintAnchorFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region Sketch3DConstraintDirectionFunction
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class Sketch3DConstraintDirectionFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // Direction constraint command through newDirectionConstraint.
			    command = sketchXYZ.SketchXYZCommandFactory.newDirectionConstraint((DesignEditor)obj);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			public Sketch3DConstraintDirectionFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region Sketch3DConstraintCoincidentFunction
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class Sketch3DConstraintCoincidentFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // Coincident constraint command through newCoincidentConstraint.
			    command = sketchXYZ.SketchXYZCommandFactory.newCoincidentConstraint((DesignEditor)obj);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			/// <summary>
			/// Same constructor pattern: outer is assigned, then the null-map check runs.
			/// </summary>
			public Sketch3DConstraintCoincidentFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region Sketch3DLineFunction
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class Sketch3DLineFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // Passes false as the second argument. Sketch3DReferenceLineFunction below passes
			    // true, and that flag is the only difference between the two classes.
			    command = sketchXYZ.SketchXYZCommandFactory.newSketchLine((DesignEditor)obj, false);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			public Sketch3DLineFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
		#region Sketch3DReferenceLineFunction
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"), Inner]
		public class Sketch3DReferenceLineFunction : UnaryFunction {
			public virtual Object execute(Object obj) {
			    Object command;
			    // Same newSketchLine call as Sketch3DLineFunction, but with true as the flag.
			    command = sketchXYZ.SketchXYZCommandFactory.newSketchLine((DesignEditor)obj, true);
			    return command;
			}
			[JavaFlags(32770)]
			private EditCommandMap outer;
			public Sketch3DReferenceLineFunction(EditCommandMap editCommandMap) {
			    outer = editCommandMap;
			    if (editCommandMap == null) {
			        ObjectImpl.getClass(editCommandMap);
			    }
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual Object MemberwiseClone() {
			    // ObjectImpl.clone runs and its result is discarded, as in every class in this
			    // file.
			    ObjectImpl.clone(this);
			    return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
			    // Text comes from ObjectImpl.jloToString with this instance.
			    return ObjectImpl.jloToString(this);
			}
		}
		#endregion
	}
}
