using com.renvonix.engineering.app;
using com.fenvovio.jgl;

namespace com.renvonix.drawing.app
{
	public partial class EditDrawingCommandMap : ViewDrawingCommandMap
	{
		//EDIT-COORDINATE CONSTRAINTS
		public class cci : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			/// <summary>
			/// Each call to execute asks the factory for a command built on the given browser. No
			/// state is kept between calls apart from the owning map.
			/// </summary>
			public virtual object execute(object browser)
			{
				// The cast throws InvalidCastException for any non-null argument that is not a
				// DrawingBrowser, while a null browser passes through to the factory unchanged.
				// Every execute below applies the same rule.
				return EngineeringCommandFactory.newSketchTranslation((DrawingBrowser)browser);
			}

			public cci(EditDrawingCommandMap map)
			{
				// The field is assigned before the null test, so a null map throws only after this
				// store.
				this.outer = map;
				if (map == null)
				{
					// Calling GetType on a null map throws NullReferenceException, so a factory
					// can never be built without its owning map. The same guard appears in every
					// constructor below.
					map.GetType();
				}
			}
		}

		public class cck : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// cck, ccl, ccm and ccn differ only in the integer passed here, 1 through 4. Each
				// class must keep its own value, because the factory is told which spline edit to
				// create only by this number.
				return EngineeringCommandFactory.newSketchModifyBSplineCurve((DrawingBrowser)browser, 1);
			}

			public cck(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class ccl : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Same spline factory as cck, but with 2.
				return EngineeringCommandFactory.newSketchModifyBSplineCurve((DrawingBrowser)browser, 2);
			}

			public ccl(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class ccm : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Same spline factory as cck, but with 3.
				return EngineeringCommandFactory.newSketchModifyBSplineCurve((DrawingBrowser)browser, 3);
			}

			public ccm(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class ccn : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Same spline factory as cck, but with 4.
				return EngineeringCommandFactory.newSketchModifyBSplineCurve((DrawingBrowser)browser, 4);
			}

			public ccn(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class ccj : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Rotation counterpart of cci, with the same browser rule.
				return EngineeringCommandFactory.newSketchRotation((DrawingBrowser)browser);
			}

			public ccj(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class cch : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Builds the direct coordinate entry command for the browser passed in.
				return EngineeringCommandFactory.newSketchDirectCoordinateEntry((DrawingBrowser)browser);
			}

			public cch(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class ccg : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Builds the polar snap and constraint settings command for the browser passed in.
				return EngineeringCommandFactory.newPolarSnapAndConstraintSettings((DrawingBrowser)browser);
			}

			public ccg(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		//CONSTRAINTS
		public class cbx : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newSketchConstraintConcentric((DrawingBrowser)browser);
			}

			public cbx(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class cby : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newSketchConstraintCoradial((DrawingBrowser)browser);
			}

			public cby(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class cbz : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newSketchConstraintMidpoint((DrawingBrowser)browser);
			}

			public cbz(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class cca : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newSketchConstraintSymmetric((DrawingBrowser)browser);
			}

			public cca(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class ccb : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newSketchConstraintIntersection((DrawingBrowser)browser);
			}

			public ccb(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class ccc : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newSketchConstraintCoincident((DrawingBrowser)browser);
			}

			public ccc(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class ccd : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newSketchConstraintFixed((DrawingBrowser)browser);
			}

			public ccd(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class cce : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// The DrawingBrowser cast runs first, so an argument that is an EngineeringBrowser
				// but not a DrawingBrowser is rejected with InvalidCastException before the
				// EngineeringBrowser conversion is reached.
				return EngineeringCommandFactory.newSketchAnalyzeBlock((EngineeringBrowser)(DrawingBrowser)browser);
			}

			public cce(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class ccf : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Auto-dimensioning is built from the drawing browser alone, without the
				// EngineeringBrowser conversion that cce uses.
				return EngineeringCommandFactory.newSketchAutoDimension((DrawingBrowser)browser);
			}

			public ccf(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		//Annotation library
		public class cco : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Notes and labels are built from the drawing browser in the same way as the
				// sketch commands.
				return EngineeringCommandFactory.newSmartNote((DrawingBrowser)browser);
			}

			public cco(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class ccp : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newLabelText((DrawingBrowser)browser);
			}

			public ccp(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		//Tools
		public class ccq : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				return EngineeringCommandFactory.newShowProperties((DrawingBrowser)browser);
			}

			public ccq(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		public class ccr : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Each execute call returns a new toggle command for real-time dimensions on the
				// browser passed in.
				return EngineeringCommandFactory.newToggleRealTimeDimension((DrawingBrowser)browser);
			}

			public ccr(EditDrawingCommandMap map)
			{
				this.outer = map;
				if (map == null)
				{
					map.GetType();
				}
			}
		}

		//Delete
		public partial class ccs : UnaryFunction
		{
			private EditDrawingCommandMap outer;

			public virtual object execute(object browser)
			{
				// Unlike the rest of this map, delete comes from DrawingCommandFactory rather than
				// EngineeringCommandFactory.
				return DrawingCommandFactory.newDelete((DrawingBrowser)browser);
			}

			public ccs(EditDrawingCommandMap map)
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
