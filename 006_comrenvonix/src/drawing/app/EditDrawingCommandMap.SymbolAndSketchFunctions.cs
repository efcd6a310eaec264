/*
 * Wraps the drawing editor's insert, sketch, dimension, cross-hatch and sheet actions as
 * com.fenvovio.jgl.UnaryFunction objects nested inside EditDrawingCommandMap. Each function is
 * built with its owning map, and when its execute is called it receives the browser as a plain
 * object. It casts that object to DrawingBrowser and returns whatever the matching factory method
 * gives back. Most classes delegate to EngineeringCommandFactory, while ChangeCrossHatchFunction
 * and ActivateSheetFunction use DrawingCommandFactory. Apart from the owner reference, each class
 * keeps no state, so one instance can serve repeated calls.
 */
namespace com.renvonix.drawing.app
{
	public partial class EditDrawingCommandMap : ViewDrawingCommandMap
	{
		public partial class InsertDatumTargetFunction : com.fenvovio.jgl.UnaryFunction
		{
		}

		/// <summary>
		/// Turns newInsertWeld into the one-argument function shape the command map holds. The
		/// classes below all follow the same pattern, a constructor that stores the owner and an
		/// execute that casts and delegates, so a change to that pattern has to be repeated in each
		/// class.
		/// </summary>
		public class InsertWeldFunction : com.fenvovio.jgl.UnaryFunction
		{
			/// <summary>
			/// Holds the enclosing map, and is assigned once in the constructor.
			/// </summary>
			private EditDrawingCommandMap owner;

			/// <summary>
			/// The argument must be a DrawingBrowser or null. Any other type makes the cast throw
			/// InvalidCastException before the factory is reached, while null passes the cast and
			/// is handed to the factory unchanged.
			/// </summary>
			public virtual object execute(object browser)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertWeld((DrawingBrowser)browser);
			}

			public InsertWeldFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				// The field is assigned before this check, so a null owner is still stored.
				// getClass runs only in the null case, and it is the only handling this
				// constructor gives that argument.
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// Same shape as the weld function, and only the factory method called differs.
		/// </summary>
		public class InsertFinishFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertFinish((DrawingBrowser)browser);
			}

			public InsertFinishFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// Delegates to newInsertGDT, so the class and factory spellings differ, which matters when
		/// searching for callers.
		/// </summary>
		public class InsertGdtFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newInsertGDT((DrawingBrowser)browser);
			}

			public InsertGdtFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// Passes the browser alone, with no extra flag, unlike the shape functions further down.
		/// </summary>
		public class SketchQuickDimensionFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchQuickDimension((DrawingBrowser)browser);
			}

			public SketchQuickDimensionFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// Follows the same single-argument call as the quick dimension function, but goes to the
		/// ordinate factory method.
		/// </summary>
		public class SketchOrdinateDimensionFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchOrdinateDimension((DrawingBrowser)browser);
			}

			public SketchOrdinateDimensionFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// Rectangle creation by two points.
		/// </summary>
		public class SketchRectangleTwoPointFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				// The second argument is fixed at false here and in most shape functions below.
				// The factory decides what it means, and the value is not taken from the browser.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchRectangleTwoPoint((DrawingBrowser)browser, false);
			}

			public SketchRectangleTwoPointFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// Rectangle creation by three points, which also passes a fixed false flag.
		/// </summary>
		public class SketchRectangleThreePointFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchRectangleThreePoint((DrawingBrowser)browser, false);
			}

			public SketchRectangleThreePointFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// This class and SketchEditSecondFunction have identical execute bodies, so either one
		/// makes the same newSketchEdit call for a given browser.
		/// </summary>
		public class SketchEditFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchEdit((DrawingBrowser)browser);
			}

			public SketchEditFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// Duplicates SketchEditFunction's behaviour as a separate type, so the two can be held as
		/// separate entries in the map while producing the same command kind.
		/// </summary>
		public class SketchEditSecondFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchEdit((DrawingBrowser)browser);
			}

			public SketchEditSecondFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// Uses DrawingCommandFactory rather than EngineeringCommandFactory, so cross-hatch changes
		/// go through the drawing-level factory.
		/// </summary>
		public class ChangeCrossHatchFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return DrawingCommandFactory.newChangeCrossHatch((DrawingBrowser)browser);
			}

			public ChangeCrossHatchFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// This is the first of three sketch mode classes, alongside SketchModeSecondFunction and
		/// SketchModeThirdFunction, and all three call newSketchMode with only the browser.
		/// </summary>
		public class SketchModeFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchMode((DrawingBrowser)browser);
			}

			public SketchModeFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// Its behaviour matches SketchModeFunction, so editing one of the three sketch mode
		/// classes without the others makes them diverge.
		/// </summary>
		public class SketchModeSecondFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchMode((DrawingBrowser)browser);
			}

			public SketchModeSecondFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// Uses DrawingCommandFactory, which makes it the second class here besides
		/// ChangeCrossHatchFunction that does not go to EngineeringCommandFactory.
		/// </summary>
		public class ActivateSheetFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return DrawingCommandFactory.newActivateSheet((DrawingBrowser)browser);
			}

			public ActivateSheetFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// This is the third identical newSketchMode wrapper.
		/// </summary>
		public class SketchModeThirdFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchMode((DrawingBrowser)browser);
			}

			public SketchModeThirdFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// Ellipse creation, which passes the fixed false flag.
		/// </summary>
		public class SketchEllipseFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchEllipse((DrawingBrowser)browser, false);
			}

			public SketchEllipseFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// Elliptical arc creation, which also passes false.
		/// </summary>
		public class SketchEllipseArcFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchEllipseArc((DrawingBrowser)browser, false);
			}

			public SketchEllipseArcFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		public class SketchPolygonFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				// Among the functions here that pass a second argument, this is the only one that
				// passes true. Changing either value changes what the factory is asked to build.
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchPolygon((DrawingBrowser)browser, true);
			}

			public SketchPolygonFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// Circle creation, which passes false like the other circle and arc functions below.
		/// </summary>
		public class SketchCircleFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchCircle((DrawingBrowser)browser, false);
			}

			public SketchCircleFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// Circular arc creation using the plain arc factory method.
		/// </summary>
		public class SketchCircleArcFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchCircleArc((DrawingBrowser)browser, false);
			}

			public SketchCircleArcFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// Arc creation through three points, with the flag fixed at false.
		/// </summary>
		public class SketchCircleArcThreePointFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchCircleArcThreePoint((DrawingBrowser)browser, false);
			}

			public SketchCircleArcThreePointFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		/// <summary>
		/// Tangent arc creation, which is the last of the circle family, and it passes the flag as
		/// false.
		/// </summary>
		public class SketchCircleArcTangentFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;

			public virtual object execute(object browser)
			{
				return com.renvonix.engineering.app.EngineeringCommandFactory.newSketchCircleArcTangent((DrawingBrowser)browser, false);
			}

			public SketchCircleArcTangentFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
				if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
		}

		public partial class SketchLineFunction : com.fenvovio.jgl.UnaryFunction
		{
			private EditDrawingCommandMap owner;
		}
	}
}
