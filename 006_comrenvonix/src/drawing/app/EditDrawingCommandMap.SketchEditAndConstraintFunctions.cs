/*
 * Wraps sketch-editing and sketch-constraint commands as jgl UnaryFunction objects, so the
 * enclosing EditDrawingCommandMap can hold each command as something callable. Every nested class
 * works the same way: execute casts its single argument to DrawingBrowser and passes it to one
 * EngineeringCommandFactory method, returning whatever that factory builds without inspecting it.
 * The creators for lines, control-point B-splines, interpolation B-splines and reference-point
 * splines pass an extra false argument; the rest pass the browser alone. Each constructor stores
 * the map it receives in owner, and MemberwiseClone returns a shallow copy that shares that map.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using com.renvonix.addon;
using com.renvonix.drawing.app;
using com.renvonix.engineering.app;

namespace com.renvonix.drawing.app
{
    public partial class EditDrawingCommandMap : ViewDrawingCommandMap
    {
		public partial class SketchLineFunction : com.fenvovio.jgl.UnaryFunction
		{
			/// <summary>
			/// The argument must be a DrawingBrowser or null. Any other type makes the cast throw
			/// InvalidCastException before the factory is reached, while null passes through the
			/// cast and goes to the factory as is.
			/// </summary>
			public virtual object execute(object @object)
			{
				// The line factory takes a second argument, and this map always passes false.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchLine(((DrawingBrowser)@object), false);
			}
			/// <summary>
			/// owner is assigned first, and the branch below runs only for a null map and does not
			/// reassign it, so owner ends up holding exactly what was passed in, null included.
			/// </summary>
			public SketchLineFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					// Reached only when map is null; the call's result is discarded.
					ObjectImpl.getClass(map);
				}
			}
			/// <summary>
			/// Hides object.MemberwiseClone with a public virtual method. ObjectImpl.clone runs
			/// first and its result is dropped; the value returned is the shallow copy from the
			/// base call, so the copy's owner refers to the same map instance as the original.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			/// <summary>
			/// Text comes from ObjectImpl.jloToString, not from the default object.ToString.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		public class SketchNodeFunction : com.fenvovio.jgl.UnaryFunction
		{
			/// <summary>
			/// Node creation needs only the browser. A non-DrawingBrowser argument fails at the
			/// cast with InvalidCastException.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchNode(((DrawingBrowser)@object));
			}
			public SketchNodeFunction(EditDrawingCommandMap map)
			{
				// The map is stored before the null branch, the same ordering every constructor in
				// this file uses.
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			/// <summary>
			/// Shallow copy: the clone and the original share one owner reference, so a change
			/// reached through either affects the same map.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			/// <summary>
			/// Set once by the constructor; the EditorBrowsable attribute keeps it out of editor
			/// completion lists only and does not change access.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		public class SketchBSplineCpFunction : com.fenvovio.jgl.UnaryFunction
		{
			/// <summary>
			/// Builds a B-spline from control points. Like the line function, it passes a fixed
			/// false as the second factory argument.
			/// </summary>
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchBSplineFromControlPoints(((DrawingBrowser)@object), false);
			}
			public SketchBSplineCpFunction(EditDrawingCommandMap map)
			{
				// Accepts a null map: the null branch does not throw here itself, and owner keeps
				// whatever was passed.
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		/// <summary>
		/// Same pattern as the control-point variant, but the factory builds the spline from
		/// interpolation points instead.
		/// </summary>
		public class SketchBSplineInterpFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// The false second argument matches the other curve-creation functions in this
				// file.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchBSplineFromInterpolationPoints(((DrawingBrowser)@object), false);
			}
			public SketchBSplineInterpFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		/// <summary>
		/// Builds a spline from reference points and is the last of the four functions that pass a
		/// second factory argument.
		/// </summary>
		public class SketchSplineRefFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// Passes false alongside the browser, like the line and B-spline functions above.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchSplineFromReferencePoints(((DrawingBrowser)@object), false);
			}
			public SketchSplineRefFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		public class OffsetSketchFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// From here on, every factory method takes only the browser, so there is no flag
				// to keep consistent.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchOffset(((DrawingBrowser)@object));
			}
			public OffsetSketchFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		/// <summary>
		/// Wraps the mirror command. Its structure is identical to the offset function above, so a
		/// change to one usually belongs in both.
		/// </summary>
		public class MirrorSketchFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// The browser is forwarded unchanged, and the returned command object is not
				// checked for null.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchMirror(((DrawingBrowser)@object));
			}
			public MirrorSketchFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		/// <summary>
		/// The linear and circular pattern functions differ only in the factory method they call.
		/// </summary>
		public class SketchLinearPatternFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchLinearPattern(((DrawingBrowser)@object));
			}
			public SketchLinearPatternFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		/// <summary>
		/// Any state the circular pattern needs is gathered by the factory from the browser; this
		/// wrapper adds none.
		/// </summary>
		public class SketchCircularPatternFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchCircularPattern(((DrawingBrowser)@object));
			}
			public SketchCircularPatternFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		/// <summary>
		/// Converts selected primitives to regular ones; its counterpart below converts them to
		/// construction primitives.
		/// </summary>
		public class SketchConvertPrimitiveRegularFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// Only the factory call differs from the construction variant, so the selection
				// handling lives entirely behind this call.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConvertRegularPrimitives(((DrawingBrowser)@object));
			}
			public SketchConvertPrimitiveRegularFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		public class SketchConvertPrimitiveConstructionFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// Mirrors the regular-conversion function; the two calls pair up and are
				// distinguished only by the factory method name.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConvertConstructionPrimitives(((DrawingBrowser)@object));
			}
			public SketchConvertPrimitiveConstructionFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		public class SketchExtendFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// Extend, trim, fillet and chamfer each forward the browser to their own factory
				// method without extra arguments.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchExtend(((DrawingBrowser)@object));
			}
			public SketchExtendFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		public class TrimSketchFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// The cast happens before the call, so a wrong argument type fails here and never
				// reaches the trim factory.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchTrim(((DrawingBrowser)@object));
			}
			public TrimSketchFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		public class SketchFilletFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// The fillet command is built fresh on every execute call; nothing is cached
				// between calls.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchFillet(((DrawingBrowser)@object));
			}
			public SketchFilletFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		public class SketchChamferFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// Same single-argument forwarding as fillet; the result is returned as object for
				// the UnaryFunction contract.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchChamfer(((DrawingBrowser)@object));
			}
			public SketchChamferFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		/// <summary>
		/// The constraint wrappers that follow (horizontal, vertical, parallel, perpendicular,
		/// tangent, equal, collinear) all share one shape and call factory methods named
		/// newSketchConstraint plus the constraint name.
		/// </summary>
		public class SketchConstraintsHorizontalFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// The constraint command is created from the browser alone; which entities it
				// applies to is not decided in this wrapper.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintHorizontal(((DrawingBrowser)@object));
			}
			public SketchConstraintsHorizontalFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		public class SketchConstraintsVerticalFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// Vertical counterpart of the horizontal function; the two differ only in the
				// factory method they call.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintVertical(((DrawingBrowser)@object));
			}
			public SketchConstraintsVerticalFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		public class SketchConstraintsParallelFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// A new parallel-constraint command object is returned on each call.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintParallel(((DrawingBrowser)@object));
			}
			public SketchConstraintsParallelFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		public class SketchConstraintsPerpendicularFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// The argument is cast without a type check, so a caller must hand over a
				// DrawingBrowser or null.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintPerpendicular(((DrawingBrowser)@object));
			}
			public SketchConstraintsPerpendicularFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		public class SketchConstraintsTangentFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// Tangent constraint creation follows the same cast-then-forward path as the
				// others.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintTangent(((DrawingBrowser)@object));
			}
			public SketchConstraintsTangentFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		public class SketchConstraintsEqualFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// The equal-constraint command comes from the factory, and this wrapper returns it
				// untouched.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintEqual(((DrawingBrowser)@object));
			}
			public SketchConstraintsEqualFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
		public class SketchConstraintsCollinearFunction : com.fenvovio.jgl.UnaryFunction
		{
			public virtual object execute(object @object)
			{
				// Last wrapper in the map's sketch group; it forwards to the collinear constraint
				// factory.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchConstraintCollinear(((DrawingBrowser)@object));
			}
			public SketchConstraintsCollinearFunction(EditDrawingCommandMap map)
			{
				owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				// The copy is held in a local before it is returned, but it is the same shallow
				// base copy as in the other classes, sharing owner.
				object copy = base.MemberwiseClone();
				return copy;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			/// <summary>
			/// Holds the map given to the constructor; a clone keeps the same reference.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EditDrawingCommandMap owner;
		}
    }
}
