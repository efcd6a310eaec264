/*
 * Wraps the sketch-drawing commands of EngineeringCommandFactory in small UnaryFunction objects,
 * so the command map can hold each one and later call it with the active editor. Every nested
 * class's execute casts its one argument to DesignEditor and returns whatever its factory method
 * builds, passing a fixed boolean. Classes whose names begin with SketchRef pass true, and so does
 * SketchPolygonFunction. The rest pass false. The classes share no state with one another, and the
 * only order required is constructing an instance before calling execute.
 */
using System;
using com.renvonix.engineering.app;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
	public partial class SheetMetalEditCommandMap : SheetMetalViewCommandMap
	{
		/// <summary>
		/// Builds the ellipse command with the flag set to false. SketchRefEllipseFunction further
		/// down makes the same newSketchEllipse call with true, and that flag is the only
		/// difference between the two.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		public class SketchEllipseFunction : UnaryFunction
		{
			/// <summary>
			/// Holds the map given to the constructor. It is assigned once there, and no member of
			/// this class reassigns it.
			/// </summary>
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// The cast throws InvalidCastException if the argument is any other type, so callers
			/// must pass the editor itself. A null argument casts to null and is handed to the
			/// factory unchanged. The factory's result is returned as Object without being wrapped.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchEllipse((DesignEditor)@object, false);
			}

			
			
			/// <summary>
			/// The field is assigned before the null test, so a null owner is still stored. The
			/// branch only passes that null to ObjectImpl.getClass; it neither returns early nor
			/// substitutes a value.
			/// </summary>
			public SketchEllipseFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			/// <summary>
			/// Declared as a new public member that hides the inherited protected
			/// Object.MemberwiseClone. The value from ObjectImpl.clone is discarded. The returned
			/// copy comes from base.MemberwiseClone, which is shallow, so the copy shares the same
			/// owner reference.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Returns the text produced by ObjectImpl.jloToString instead of the default .NET type
			/// name.
			/// </summary>
			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Ellipse-arc command with the flag false. SketchRefEllipseArcFunction issues the same
		/// newSketchEllipseArc call with true.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		public class SketchEllipseArcFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Same cast rule as the ellipse function: only a DesignEditor or null gets past the
			/// cast.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchEllipseArc((DesignEditor)@object, false);
			}

			
			
			/// <summary>
			/// Stores the owner first, then runs the null-only ObjectImpl.getClass call, the same
			/// sequence every constructor in this file follows.
			/// </summary>
			public SketchEllipseArcFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			/// <summary>
			/// The ObjectImpl.clone call runs before the shallow copy is made, and its result is
			/// ignored.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Unlike the other classes without a SketchRef prefix, the polygon command is built with
		/// the flag set to true. No class in this file builds it with false.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		public class SketchPolygonFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Passes true. Changing it to false would make this class differ from every SketchRef
			/// class, not just from its own earlier behaviour.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchPolygon((DesignEditor)@object, true);
			}

			
			
			public SketchPolygonFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Calls newSketchCircle with false. Its true counterpart is SketchRefCircleFunction, whose
		/// name drops "Drag", so the pairing follows the factory call rather than the class names.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchDragCircleFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// The argument must be a DesignEditor. The factory receives it together with false.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchCircle((DesignEditor)@object, false);
			}

			
			
			public SketchDragCircleFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Despite the CenterStartEnd in the class name, the factory method called is plain
		/// newSketchCircleArc. SketchRefCircleArcCenterStartEndFunction makes the same call with
		/// true.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class SketchCircleArcCenterStartEndFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Passes false. Switching to true would make this class duplicate
			/// SketchRefCircleArcCenterStartEndFunction.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchCircleArc((DesignEditor)@object, false);
			}

			
			
			public SketchCircleArcCenterStartEndFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Three-point arc command with the flag false. The SketchRef three-point class passes true
		/// to the same newSketchCircleArcThreePoint method.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchCircleArcThreePointFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Casts and forwards exactly like the other functions; only the factory method and the
			/// false flag are specific to this class.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchCircleArcThreePoint((DesignEditor)@object, false);
			}

			
			
			public SketchCircleArcThreePointFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Tangent arc command with the flag false, paired with SketchRefCircleArcTangentFunction,
		/// which passes true.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		public class SketchCircleArcTangentFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Returns newSketchCircleArcTangent's result directly, with no check on what comes
			/// back.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchCircleArcTangent((DesignEditor)@object, false);
			}

			
			
			public SketchCircleArcTangentFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Line command with the flag false. Two classes further down, SketchRefLineFunction and
		/// SketchRefLinePopupToolbarFunction, both make this call with true.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		public class SketchLineFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// An editor of another type fails at the cast before the factory is reached.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchLine((DesignEditor)@object, false);
			}

			
			
			public SketchLineFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// B-spline built from control points, with the flag false. SketchRefBSplineCpFunction at
		/// the end of the file passes true to the same method.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SketchBSplineCpFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Calls newSketchBSplineFromControlPoints. The "Cp" in the class name matches only
			/// that factory method name.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchBSplineFromControlPoints((DesignEditor)@object, false);
			}

			
			
			public SketchBSplineCpFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// B-spline built from interpolation points, with the flag false. No class in this file
		/// calls newSketchBSplineFromInterpolationPoints with true.
		/// </summary>
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		public class SketchBSplineInterpFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Forwards the cast editor and false; the result is returned untouched.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchBSplineFromInterpolationPoints((DesignEditor)@object, false);
			}

			
			
			public SketchBSplineInterpFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Although "Ref" appears in its name, this class passes false. Here "Ref" matches the
		/// factory's newSketchSplineFromReferencePoints, not the true flag used by the SketchRef
		/// classes.
		/// </summary>
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		public class SketchSplineRefFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Passes false. The flag rule follows the SketchRef prefix, which this class does not
			/// have.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchSplineFromReferencePoints((DesignEditor)@object, false);
			}

			
			
			public SketchSplineRefFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Two-point rectangle, built only with the flag true. No class in this file calls
		/// newSketchRectangleTwoPoint with false.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class SketchRefRectangleTwoPointFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Casts the argument and passes true to newSketchRectangleTwoPoint.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchRectangleTwoPoint((DesignEditor)@object, true);
			}

			
			
			public SketchRefRectangleTwoPointFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Three-point rectangle, likewise only with true. This class and the two-point one are the
		/// only rectangle functions here.
		/// </summary>
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		public class SketchRefRectangleThreePointFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Calls newSketchRectangleThreePoint; apart from the factory method, its body matches
			/// the two-point rectangle's execute.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchRectangleThreePoint((DesignEditor)@object, true);
			}

			
			
			public SketchRefRectangleThreePointFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Flag-true twin of SketchEllipseFunction. Both call newSketchEllipse.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class SketchRefEllipseFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Passes true; everything else is the same as the ellipse function near the top.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchEllipse((DesignEditor)@object, true);
			}

			
			
			public SketchRefEllipseFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Flag-true twin of SketchEllipseArcFunction.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class SketchRefEllipseArcFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Calls newSketchEllipseArc with true; the cast rules are unchanged.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchEllipseArc((DesignEditor)@object, true);
			}

			
			
			public SketchRefEllipseArcFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Flag-true counterpart of SketchDragCircleFunction. Both call newSketchCircle.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		public class SketchRefCircleFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Returns newSketchCircle's result for the cast editor with the flag set to true.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchCircle((DesignEditor)@object, true);
			}

			
			
			public SketchRefCircleFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Flag-true counterpart of SketchCircleArcCenterStartEndFunction. Both call
		/// newSketchCircleArc.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		public class SketchRefCircleArcCenterStartEndFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Forwards the cast editor and true to newSketchCircleArc.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchCircleArc((DesignEditor)@object, true);
			}

			
			
			public SketchRefCircleArcCenterStartEndFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Flag-true counterpart of SketchCircleArcThreePointFunction.
		/// </summary>
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		public class SketchRefCircleArcThreePointFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Calls newSketchCircleArcThreePoint with true.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchCircleArcThreePoint((DesignEditor)@object, true);
			}

			
			
			public SketchRefCircleArcThreePointFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Flag-true counterpart of SketchCircleArcTangentFunction.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		public class SketchRefCircleArcTangentFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Calls newSketchCircleArcTangent with true; the argument must be a DesignEditor or
			/// null.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchCircleArcTangent((DesignEditor)@object, true);
			}

			
			
			public SketchRefCircleArcTangentFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Flag-true counterpart of SketchLineFunction.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class SketchRefLineFunction : UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Calls newSketchLine with true. The popup-toolbar class below has this same body.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchLine((DesignEditor)@object, true);
			}

			
			
			public SketchRefLineFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Its execute makes the same newSketchLine call with the same true flag as
		/// SketchRefLineFunction. For the same editor, the two classes hand the factory identical
		/// arguments.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		public class SketchRefLinePopupToolbarFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Identical call to SketchRefLineFunction.execute. Editing the flag here does not
			/// affect that class, and editing that class does not affect this one.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchLine((DesignEditor)@object, true);
			}

			
			
			public SketchRefLinePopupToolbarFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute]
		public partial class SketchRefBSplineCpFunction : UnaryFunction
		{
			/// <summary>
			/// Owner map for the flag-true control-point B-spline function. It is set only by the
			/// constructor below.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SheetMetalEditCommandMap owner;

			
			
			/// <summary>
			/// Flag-true twin of SketchBSplineCpFunction.execute: same factory method, same cast,
			/// with true in place of false.
			/// </summary>
			public virtual Object execute(Object @object)
			{
				return EngineeringCommandFactory.newSketchBSplineFromControlPoints((DesignEditor)@object, true);
			}

			
			
			/// <summary>
			/// Same store-then-null-branch sequence as every other constructor here. A null owner
			/// is kept in the field after ObjectImpl.getClass is called on it.
			/// </summary>
			public SketchRefBSplineCpFunction(SheetMetalEditCommandMap owner) : base()
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
		}
	}
}
