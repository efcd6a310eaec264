using System;
using com.renvonix.geometry;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
 	/*
	 	* A BlockConstraint for laying out figures so that they are collinear with each other.
		*/
	public class CollinearBlockConstraintsPlugin : Constraints2DPlugin
	{
		// Define the area of the screen where the user is to select.
		private static readonly InterestArea PICK_FIRST = new InterestArea();
		private static readonly InterestArea PICK_SECOND = new InterestArea();
		private static readonly InterestArea PICK_NEXT = new InterestArea();

		/*
			* @return true if it successfully initialized each element.
			*/
		public override bool reInitialize()
		{
			base.reInitialize();
			// Resetting to PICK_FIRST after the base reset makes a restarted operation begin with
			// the first-pick hint.
			base.setCurrentInterestArea(PICK_FIRST);
			bool status = true;

			return status;
		}

		/*
			* Get the ID to identify the cursor in the resource.
			*/
		 /** @java.lang.Override */
		 public override String getDefaultCursorID()
		{
			String status = "COLLINEAR_CURSOR";
			return (status);
		}

		/*
			* Determine if the figures are a valid selection for the constraint being applied.
			*/

		 /** @java.lang.Override */
		 public override bool canApply()
		{
			bool status;
			// Two picks are the minimum because a collinear constraint relates a pair of lines.
			if (this.getEntities().size() >= 2)
			{
				status = true;
			}
			else
			{
				status = false;
			}

			return status;
		}

		/*
			* Return the entities which should be constrained ... -2 & -1.
			*/
		 /** @java.lang.Override */
		 public override Sequence getConstrainingEntities()
		{
			// Only the newest pair is returned, so each new line is constrained against the one
			// picked just before it, giving a chain rather than all against the first. With fewer
			// than two entities count - 2 is negative, so this relies on canApply having returned
			// true first.
			int count = this.getEntities().size();
			Sequence status = new com.fenvovio.jgl.Array();
			//get second to last entity
			status.add(this.getEntities().at(count - 2));
			//get last entity
			status.add(this.getEntities().at(count - 1));

			return (status);
		}

		/*
			* Return the constraint type from the IGeometryGroup.
			*/
		 /** @java.lang.Override */
		 public override int getConstraintType()
		{
			return 4;
		}

		/*
			* Initialize the operation
			*/
		 /** @java.lang.Override */
		 public override void initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_CollinearBlockConstraintsPlugin");
		}

		/*
			* Create and initialize the hints to display at each step.
			*/
		 /** @java.lang.Override */
		 public override void initHints()
		{
			base.initHints();

			BlockListener listener = this.getListener();
			listener.addHintString(PICK_FIRST, LString.getLocalizedString("DLG_CollinearBlockConstraintsPlugin_1"));
			listener.addHintString(PICK_SECOND, LString.getLocalizedString("DLG_CollinearBlockConstraintsPlugin_2"));
			listener.addHintString(PICK_NEXT, LString.getLocalizedString("DLG_CollinearBlockConstraintsPlugin_3"));

			// Set the first checkpoint.
			base.setCurrentInterestArea(PICK_FIRST);

		}

		/*
			* Performs a validity check of that the selected entity is a valid constrainable entity before accepting it.
			*/
		 /** @java.lang.Override */
		 public override bool isValidSelection(Object entity, Sequence collection)
		{
			bool status;
			// Only block primitives whose figure is a LineUV are accepted; anything else,
			// including a null entity, fails the type test and is rejected.
			if (entity is IBlockPrimitive && ((IBlockPrimitive)entity).getFigure() is LineUV)
			{
				status = true;
			}
			else
			{
				status = false;
			}

			return status;
		}

		/*
			* This plugin always runs in continuous mode.
			*/
		 /** @java.lang.Override */
		 public override bool mustUseContinuousMode()
		{
			// Continuous mode keeps the tool picking after each constraint so lines can be chained
			// one after another.
			return true;
		}

		/*
			* Update the hint for the current interest area.
			*/
		 /** @java.lang.Override */
		 public override void updateHint()
		{
			// The hint follows the number of picks so far: none shows PICK_FIRST, one shows
			// PICK_SECOND, and two or more stay on PICK_NEXT for as long as picking continues.
			switch (this.getEntities().size())
			{

				case 0:
					base.setCurrentInterestArea(PICK_FIRST);
					break;

				case 1:
					base.setCurrentInterestArea(PICK_SECOND);
					break;

				default:
					base.setCurrentInterestArea(PICK_NEXT);
					break;
			}
		}
	}
}
