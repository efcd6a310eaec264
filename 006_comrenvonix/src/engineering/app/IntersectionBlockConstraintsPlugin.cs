/*
 * Runs a constraint tool that collects three picks, two entities and then a point, and offers
 * constraint type 2048 once all three are held. The interest area, and with it the hint, follows
 * the number of entities selected so far, starting at PICK_FIRST after setup or reset.
 */
namespace com.renvonix.engineering.app
{
	using Container = com.fenvovio.jgl.Container;
	using Sequence = com.fenvovio.jgl.Sequence;

	using IReferencePointUV = com.renvonix.constraint.IReferencePointUV;
	using LString = com.renvonix.executive.locale.LString;
	using InterestArea = com.renvonix.utils.InterestArea;

	public class IntersectionBlockConstraintsPlugin : Constraints2DPlugin
	{
		private static readonly InterestArea PICK_FIRST = new InterestArea();
		private static readonly InterestArea PICK_SECOND = new InterestArea();
		private static readonly InterestArea PICK_POINT = new InterestArea();

		/// <summary>
		/// A reset always returns to the first pick.
		/// </summary>
		public override bool reInitialize()
		{
			base.reInitialize();
			base.setCurrentInterestArea(PICK_FIRST);
			return true;
		}

		 public override string getDefaultCursorID()
		 {
			 return "INTERSECTION_CURSOR";
		 }

		public override bool canApply()
		{
			// Applies only with exactly three entities; fewer or more are rejected.
			if (getEntities().size() == 3)
			{
				return true;
			}
			return false;
		}

		public override int getConstraintType()
		{
			return 2048;
		}

		public override void initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_IntersectionBlockConstraintsPlugin");
		}

		public override void initHints()
		{
			base.initHints();
			BlockListener listener = getListener();
			listener.addHintString(PICK_FIRST, LString.getLocalizedString("DLG_IntersectionBlockConstraintsPlugin_1"));
			listener.addHintString(PICK_SECOND, LString.getLocalizedString("DLG_IntersectionBlockConstraintsPlugin_2"));
			listener.addHintString(PICK_POINT, LString.getLocalizedString("DLG_IntersectionBlockConstraintsPlugin_3"));
			 base.setCurrentInterestArea(PICK_FIRST);
		}

		public override bool isValidSelection(object entity, Sequence collection)
		{
			// Only the third pick is checked, and it must be a reference point or a node
			// primitive; the first two picks are accepted whatever they are.
			bool isValidSelection = entity is IReferencePointUV || isNodePrimitive(entity);
			return collection.size() == 2 ? isValidSelection : true;
		}

		public override void updateHint()
		{
			// The entity count picks the step: 0, 1 and 2 map to the first, second and point
			// picks, and three or more keep the current area.
			int nSize = getEntities().size();
			switch (nSize)
			{
			case 0:
				 base.setCurrentInterestArea(PICK_FIRST);
				break;
			case 1:
				 base.setCurrentInterestArea(PICK_SECOND);
				break;
			case 2:
				 base.setCurrentInterestArea(PICK_POINT);
				break;
			}
		}

	}

}
