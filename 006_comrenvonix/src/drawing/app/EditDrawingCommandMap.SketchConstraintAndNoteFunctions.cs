/*
 * Wraps each sketch-editing, constraint, annotation, tool and delete action of the drawing editor
 * as its own UnaryFunction nested in EditDrawingCommandMap. Every class follows one pattern: its
 * constructor stores the owning map and rejects a null one, and its execute method casts its
 * single argument to DrawingBrowser and returns whatever a command factory builds from it. All of
 * them call EngineeringCommandFactory except DeleteFunction, which uses DrawingCommandFactory. The
 * four B-spline classes share one factory method and are told apart only by an integer mode.
 */
using com.renvonix.engineering.app;
using com.fenvovio.jgl;

namespace com.renvonix.drawing.app
{
	public partial class EditDrawingCommandMap : ViewDrawingCommandMap
	{
		//EDIT-COORDINATE CONSTRAINTS
		public class SketchTranslationFunction : UnaryFunction
		{
			/// <summary>
			/// The map that constructed this function, assigned once in the constructor; it is the
			/// only state the class holds, and execute does not read it, so each call depends on
			/// its argument alone.
			/// </summary>
			private EditDrawingCommandMap outer;

			/// <summary>
			/// The cast throws InvalidCastException for any object that is not a DrawingBrowser,
			/// while null passes the cast and is handed to the factory as null; every execute in
			/// this file handles its argument the same way.
			/// </summary>
			public virtual object execute(object browser)
			{
				// The factory's result is returned as is, with no null check or further setup.
				return EngineeringCommandFactory.newSketchTranslation((DrawingBrowser)browser);
			}

			public SketchTranslationFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				// Rejects a null map: calling GetType on null throws NullReferenceException, so
				// construction fails even though outer has already been assigned. Every
				// constructor in this file repeats this check.
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class SketchBSplineModCtrlPtFunction : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// SketchBSplineModCtrlPtFunction, SketchBSplineModCrvPtFunction, SketchBSplineModInsKnotFunction and SketchBSplineModRemKnotFunction differ only in the integer passed here, 1 through 4. Each
				// class must keep its own value, because the factory is told which spline edit to
				// create only by this number.
				return EngineeringCommandFactory.newSketchModifyBSplineCurve((DrawingBrowser)browser, 1);
			}

			/// <summary>
			/// Construction does not depend on the spline mode; the mode exists only as the
			/// constant in execute.
			/// </summary>
			public SketchBSplineModCtrlPtFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class SketchBSplineModCrvPtFunction : UnaryFunction
		{
			/// <summary>
			/// Each spline class keeps its own map field, just like the non-spline functions.
			/// </summary>
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Same spline factory as SketchBSplineModCtrlPtFunction, but with 2.
				return EngineeringCommandFactory.newSketchModifyBSplineCurve((DrawingBrowser)browser, 2);
			}

			public SketchBSplineModCrvPtFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class SketchBSplineModInsKnotFunction : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Same spline factory as SketchBSplineModCtrlPtFunction, but with 3.
				return EngineeringCommandFactory.newSketchModifyBSplineCurve((DrawingBrowser)browser, 3);
			}

			public SketchBSplineModInsKnotFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class SketchBSplineModRemKnotFunction : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Same spline factory as SketchBSplineModCtrlPtFunction, but with 4.
				return EngineeringCommandFactory.newSketchModifyBSplineCurve((DrawingBrowser)browser, 4);
			}

			public SketchBSplineModRemKnotFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class SketchRotationFunction : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Rotation counterpart of SketchTranslationFunction, with the same browser rule.
				return EngineeringCommandFactory.newSketchRotation((DrawingBrowser)browser);
			}

			public SketchRotationFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class DirectCoordinateEntryFunction : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newSketchDirectCoordinateEntry((DrawingBrowser)browser);
			}

			public DirectCoordinateEntryFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class PolarSnapAndConstraintSettingsFunction : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Built from the browser alone, like the sketch edits above, but through the
				// settings factory method rather than a sketch one.
				return EngineeringCommandFactory.newPolarSnapAndConstraintSettings((DrawingBrowser)browser);
			}

			public PolarSnapAndConstraintSettingsFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		//CONSTRAINTS
		public class SketchConstraintsConcentricFunction : UnaryFunction
		{
			/// <summary>
			/// Each constraint function below has this field and the same null-map check, so adding
			/// a constraint means copying one class and changing only the factory method it calls.
			/// </summary>
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newSketchConstraintConcentric((DrawingBrowser)browser);
			}

			public SketchConstraintsConcentricFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class SketchConstraintsCoradialFunction : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newSketchConstraintCoradial((DrawingBrowser)browser);
			}

			public SketchConstraintsCoradialFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class SketchConstraintsMidpointFunction : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newSketchConstraintMidpoint((DrawingBrowser)browser);
			}

			public SketchConstraintsMidpointFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class SketchConstraintsSymmetricFunction : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newSketchConstraintSymmetric((DrawingBrowser)browser);
			}

			public SketchConstraintsSymmetricFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class SketchConstraintsIntersectionFunction : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newSketchConstraintIntersection((DrawingBrowser)browser);
			}

			public SketchConstraintsIntersectionFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class SketchConstraintsCoincidentFunction : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newSketchConstraintCoincident((DrawingBrowser)browser);
			}

			public SketchConstraintsCoincidentFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class SketchConstraintsFixedFunction : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newSketchConstraintFixed((DrawingBrowser)browser);
			}

			public SketchConstraintsFixedFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class SketchAnalyzeFunction : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Only this class calls newSketchAnalyzeBlock; its result goes back to the caller
				// unchanged.
				return EngineeringCommandFactory.newSketchAnalyzeBlock((DrawingBrowser)browser);
			}

			public SketchAnalyzeFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class SketchAutoDimensionFunction : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Auto-dimensioning is built from the drawing browser alone, without the
				// EngineeringBrowser conversion that SketchAnalyzeFunction uses.
				return EngineeringCommandFactory.newSketchAutoDimension((DrawingBrowser)browser);
			}

			public SketchAutoDimensionFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		//Annotation library
		public class DefineTaggedFieldsFunction : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// The tagged-fields action is backed by newSmartNote, so the class name and
				// factory method name differ; search for that method name to trace this action
				// into the factory.
				return EngineeringCommandFactory.newSmartNote((DrawingBrowser)browser);
			}

			public DefineTaggedFieldsFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class CreateLabelTextFunction : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Label text creation is likewise a direct factory call with no extra arguments.
				return EngineeringCommandFactory.newLabelText((DrawingBrowser)browser);
			}

			public CreateLabelTextFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		//Tools
		public class PropertiesFunction : UnaryFunction
		{
			/// <summary>
			/// Tool functions have the same shape as the sketch functions: one stored map and one
			/// factory call per execute.
			/// </summary>
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newShowProperties((DrawingBrowser)browser);
			}

			public PropertiesFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class ToggleRealTimeDimensionFunction : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// This class stores no on or off state; whatever the toggle changes is kept
				// outside it, so repeated calls depend only on the browser passed in.
				return EngineeringCommandFactory.newToggleRealTimeDimension((DrawingBrowser)browser);
			}

			public ToggleRealTimeDimensionFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		//Delete
		public partial class DeleteFunction : UnaryFunction
		{
			/// <summary>
			/// DeleteFunction is declared partial, so other files of EditDrawingCommandMap can add
			/// members to it; this field and the constructor below follow the same rules as the
			/// other functions.
			/// </summary>
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Unlike every other function in this file, delete is built by
				// DrawingCommandFactory rather than EngineeringCommandFactory, so changes to
				// engineering command creation do not reach it.
				return DrawingCommandFactory.newDelete((DrawingBrowser)browser);
			}

			public DeleteFunction(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}
	}
}
