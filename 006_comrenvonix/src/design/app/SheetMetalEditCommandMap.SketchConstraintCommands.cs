/*
 * Turns sketch-editing requests into command objects. Each nested function class other than
 * InsertNoteFunction implements UnaryFunction, so a caller holding a DesignEditor calls execute
 * and gets back whatever the matching static EngineeringCommandFactory method builds. The
 * constructor must run first and records the owning SheetMetalEditCommandMap. Execute then casts
 * its argument and forwards it, returning the factory result unchanged. Instances share no state
 * with each other, and no function depends on which one ran before. Every class also carries the
 * same clone and string helpers, which go through ObjectImpl before, or instead of, the plain .NET
 * behaviour.
 */
using System.ComponentModel;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.design.app
{
    public partial class SheetMetalEditCommandMap : SheetMetalViewCommandMap
    {
		public partial class InsertNoteFunction : UnaryFunction
		{
			/// <summary>
			/// Hides object.MemberwiseClone with a public virtual member so code outside the class
			/// can copy the function. It first calls ObjectImpl.clone on this instance and discards
			/// that result. It then returns the shallow copy made by the base method.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			/// <summary>
			/// Returns the text ObjectImpl.jloToString builds for this instance rather than the
			/// default .NET type name.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Wraps the horizontal sketch constraint command as a UnaryFunction, so the map can store
		/// and invoke it the same way as every sibling below. Only the factory method called from
		/// execute differs between these classes.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchConstraintsHorizontalFunction : UnaryFunction
		{
			/// <summary>
			/// Holds the map passed to the constructor. It is hidden from editor completion, and
			/// MemberwiseClone is shallow, so any clone shares this same reference.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			/// <summary>
			/// The argument must be a DesignEditor or null. Any other type makes the cast throw
			/// InvalidCastException before the factory is reached. Null casts to a null editor and
			/// is forwarded as is, so the factory decides what happens then.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintHorizontal((DesignEditor)@object);
			}
			
			/// <summary>
			/// Assigns the field before the null branch, so commandMap is set even when map is
			/// null.
			/// </summary>
			public SketchConstraintsHorizontalFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				// Only a null map reaches the ObjectImpl.getClass call below, and its result is
				// discarded. A non-null map skips the call entirely, so construction then does
				// nothing beyond the assignment.
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			/// <summary>
			/// Uses the same two-step copy as InsertNoteFunction: ObjectImpl.clone first, then the
			/// base shallow copy. The copy and the original therefore point at one
			/// SheetMetalEditCommandMap.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			/// <summary>
			/// String conversion is delegated entirely to ObjectImpl.jloToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Vertical counterpart of the horizontal function, with the same construction and the same
		/// execute path.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchConstraintsVerticalFunction : UnaryFunction
		{
			/// <summary>
			/// Set once in the constructor and never reassigned in this class.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			/// <summary>
			/// Casts to DesignEditor and returns the factory's vertical constraint command without
			/// inspecting or caching it. A new command is requested on every call.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintVertical((DesignEditor)@object);
			}
			
			public SketchConstraintsVerticalFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				// Same null branch as the horizontal function: a null map still ends up stored in
				// commandMap.
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
			{
				// The ObjectImpl.clone result is ignored; only the base copy is returned.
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
		/// Builds parallel constraint commands. Its constructor, clone and ToString behave exactly
		/// like the horizontal function's.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchConstraintsParallelFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Forwards the editor to newSketchConstraintParallel. A non-editor argument fails
				// at the cast, and null passes through.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintParallel((DesignEditor)@object);
			}
			
			public SketchConstraintsParallelFunction(SheetMetalEditCommandMap map)
			{
				// The map is stored before the null check, matching every other constructor in
				// this map.
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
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
		/// Builds perpendicular constraint commands from a DesignEditor.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchConstraintsPerpendicularFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Returns the factory result directly, so whatever
				// newSketchConstraintPerpendicular returns, including null, reaches the caller.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintPerpendicular((DesignEditor)@object);
			}
			
			public SketchConstraintsPerpendicularFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public new virtual object MemberwiseClone()
			{
				// The copy stays shallow: the cloned function shares commandMap with the original.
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
		/// Builds tangent constraint commands.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchConstraintsTangentFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Casts the argument, then delegates to newSketchConstraintTangent; nothing here
				// checks the editor's state first.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintTangent((DesignEditor)@object);
			}
			
			public SketchConstraintsTangentFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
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
		/// Builds equal constraint commands.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchConstraintsEqualFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Delegates to newSketchConstraintEqual with the cast editor and returns its
				// result untouched.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintEqual((DesignEditor)@object);
			}
			
			public SketchConstraintsEqualFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public new virtual object MemberwiseClone()
			{
				// ObjectImpl.clone runs before the base copy, so anything it does to this instance
				// happens before the copy is taken.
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
		/// Builds collinear constraint commands.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchConstraintsCollinearFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Same cast-and-forward path as the other constraint functions, here to
				// newSketchConstraintCollinear.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintCollinear((DesignEditor)@object);
			}
			
			public SketchConstraintsCollinearFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public new virtual object MemberwiseClone()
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
		/// Builds concentric constraint commands.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchConstraintsConcentricFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Passes the cast editor to newSketchConstraintConcentric; an argument of the
				// wrong type throws before this call.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintConcentric((DesignEditor)@object);
			}
			
			public SketchConstraintsConcentricFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public new virtual object MemberwiseClone()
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
		/// Builds coradial constraint commands.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchConstraintsCoradialFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Returns newSketchConstraintCoradial's result for the cast editor.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintCoradial((DesignEditor)@object);
			}
			
			public SketchConstraintsCoradialFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public new virtual object MemberwiseClone()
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
		/// Builds midpoint constraint commands.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchConstraintsMidpointFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// The editor reaches newSketchConstraintMidpoint unchanged, and the returned
				// command is handed straight back.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintMidpoint((DesignEditor)@object);
			}
			
			public SketchConstraintsMidpointFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public new virtual object MemberwiseClone()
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
		/// Builds symmetric constraint commands.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchConstraintsSymmetricFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Delegates to newSketchConstraintSymmetric. As in every execute here, the stored
				// commandMap plays no part in the result.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintSymmetric((DesignEditor)@object);
			}
			
			public SketchConstraintsSymmetricFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public new virtual object MemberwiseClone()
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
		/// Builds intersection constraint commands.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchConstraintsIntersectionFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Forwards the cast editor to newSketchConstraintIntersection.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintIntersection((DesignEditor)@object);
			}
			
			public SketchConstraintsIntersectionFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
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
		/// Builds coincident constraint commands.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchConstraintsCoincidentFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Returns newSketchConstraintCoincident's command for the cast editor; a null
				// editor is passed on rather than rejected here.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintCoincident((DesignEditor)@object);
			}
			
			public SketchConstraintsCoincidentFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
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
		/// Builds fixed constraint commands, the last of the constraint family in this map.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchConstraintsFixedFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Delegates to newSketchConstraintFixed after the cast.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintFixed((DesignEditor)@object);
			}
			
			public SketchConstraintsFixedFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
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
		/// Leaves the constraint family and wraps the quick dimension command, with the same
		/// constructor and helper members.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchQuickDimensionFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Forwards the cast editor to newSketchQuickDimension and returns the result.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchQuickDimension((DesignEditor)@object);
			}
			
			public SketchQuickDimensionFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public new virtual object MemberwiseClone()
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
		/// Wraps the ordinate dimension command.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchOrdinateDimensionFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Same path as the quick dimension function, but calls newSketchOrdinateDimension.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchOrdinateDimension((DesignEditor)@object);
			}
			
			public SketchOrdinateDimensionFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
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
		/// Wraps the command that newSketchEdit produces, so selecting a sketch follows the same
		/// execute path as the tool functions.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SelectSketchFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Passes the cast editor to newSketchEdit. The class name and the factory method
				// name differ, so search for the factory name when tracing this command.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchEdit((DesignEditor)@object);
			}
			
			public SelectSketchFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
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
		/// Wraps the command that newSketchMode produces.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchModeFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Returns newSketchMode's result for the cast editor; a new command is requested
				// on each call.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchMode((DesignEditor)@object);
			}
			
			public SketchModeFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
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
		/// Wraps the command that newSketchNode produces.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchNodeFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Delegates to newSketchNode with the cast editor.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchNode((DesignEditor)@object);
			}
			
			public SketchNodeFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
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
		/// Wraps the two-point rectangle command. Unlike the other functions, its factory call
		/// takes a second argument.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchRectangleTwoPointFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Passes the literal false as the second factory argument, so callers of this
				// function cannot change that value. Changing it means editing this call.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchRectangleTwoPoint((DesignEditor)@object, false);
			}
			
			public SketchRectangleTwoPointFunction(SheetMetalEditCommandMap map)
			{
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			/// <summary>
			/// Shallow copy after ObjectImpl.clone, so the copy shares the owning map.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public new virtual object MemberwiseClone()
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
		/// Wraps the three-point rectangle command, the other function whose factory call takes an
		/// extra argument.
		/// </summary>
		[InnerAttribute]
        [JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchRectangleThreePointFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap commandMap;
			
			public virtual object execute(object @object)
			{
				// Also passes the literal false as the second argument, matching the two-point
				// function. Every execute call sends that same value.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchRectangleThreePoint((DesignEditor)@object, false);
			}
			
			public SketchRectangleThreePointFunction(SheetMetalEditCommandMap map)
			{
				// The stored map is assigned before the null branch, as in the two-point rectangle
				// function.
				commandMap = map;
				if (map == null)
					ObjectImpl.getClass(map);
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public new virtual object MemberwiseClone()
			{
				// ObjectImpl.clone runs first, and then the base shallow copy is returned.
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				// Returns ObjectImpl.jloToString's text for this instance.
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
