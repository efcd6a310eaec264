/*
 * Drives a constraint tool that collects two or three picked entities. isValidSelection filters
 * each pick against the first one. updateHint moves the interest area on according to how many
 * entities are picked and what kind they are. canApply decides when the picks form a complete set:
 * one reference point with one other entity, or two reference points plus a third pick. The four
 * interest areas are shared static markers, and reInitialize and initHints both return the tool to
 * the first pick.
 */
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.constraint;

namespace com.renvonix.engineering.app
{
	public class MidpointBlockConstraintsPlugin : Constraints2DPlugin
	{
		/// <summary>
		/// Shared marker objects compared by identity; each one names a step of the pick sequence
		/// and keys one hint string in initHints.
		/// </summary>
		private static readonly InterestArea PICK_FIRST = new InterestArea();
		private static readonly InterestArea PICK_SECOND = new InterestArea();
		private static readonly InterestArea PICK_POINT = new InterestArea();
		private static readonly InterestArea PICK_THIRD_POINT = new InterestArea();

		public override bool reInitialize()
		{
			base.reInitialize();
			this.setCurrentInterestArea(PICK_FIRST);
			return true;
		}

		public override string getDefaultCursorID()
		{
			return "MIDPOINT_CURSOR";
		}

		public override bool canApply()
		{
			// At least two picks are needed, and a reference point is an IReferencePointUV or a
			// node primitive. A point with a non-point, in either order, is complete at two picks.
			// Two points need exactly three picks, so point then point returns false until a third
			// entity arrives.
			int numEntities = this.getEntities().size();
			if (numEntities >= 2)
			{
				object entityOne = this.getEntities().at(0);
				object entityTwo = this.getEntities().at(1);

				bool entityOneIsReferencePoint = (entityOne is IReferencePointUV) || this.isNodePrimitive(entityOne);
				bool entityTwoIsReferencePoint = (entityTwo is IReferencePointUV) || this.isNodePrimitive(entityTwo);

				if ((entityOneIsReferencePoint && !entityTwoIsReferencePoint)
					|| (!entityOneIsReferencePoint && entityTwoIsReferencePoint)
					|| (entityOneIsReferencePoint && entityTwoIsReferencePoint
					&& numEntities == 3))
					return true;
			}
			return false;
		}

		public override int getConstraintType()
		{
			return 0x400;
		}

		public override void initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_MidpointBlockConstraintsPlugin");
		}

		public override void initHints()
		{
			base.initHints();
			BlockListener l = this.getListener();
			l.addHintString(PICK_FIRST, LString.getLocalizedString("DLG_MidpointBlockConstraintsPlugin_1"));
			l.addHintString(PICK_SECOND, LString.getLocalizedString("DLG_MidpointBlockConstraintsPlugin_2"));
			l.addHintString(PICK_THIRD_POINT, LString.getLocalizedString("DLG_MidpointBlockConstraintsPlugin_3"));
			l.addHintString(PICK_POINT, LString.getLocalizedString("DLG_MidpointBlockConstraintsPlugin_4"));
			this.setCurrentInterestArea(PICK_FIRST);
		}

		public override bool isValidSelection(object entity, Sequence collection)
		{
			// A block primitive whose figure is neither a node nor a line is refused before
			// anything else, even as the first pick.
			if (entity is IBlockPrimitive)
			{
				com.renvonix.geometry.FigureUV f = ((IBlockPrimitive)entity).getFigure();
				if (!(f is com.renvonix.geometry.NodeUV)
					&& !(f is com.renvonix.geometry.LineUV))
					return false;
			}
			if (collection.isEmpty())
				return true;
			object entityOne = collection.at(0);

			// Only the first pick is compared, and two non-node block primitives (for example line
			// then line) are rejected. Line then node, or node then line, passes.
			if (entityOne is IBlockPrimitive
				&& !this.isNodePrimitive(entityOne)
				&& entity is IBlockPrimitive
				&& !this.isNodePrimitive(entity))
				return false;

			return true;
		}

		public override void updateHint()
		{
			int numEntities = this.getEntities().size();
			// Zero picks asks for the first pick. One point asks for its partner, and one
			// non-point asks for a point. Two picks ask for the third, and three or more leave the
			// area unchanged.
			if (numEntities == 0)
				this.setCurrentInterestArea(PICK_FIRST);
			else if (numEntities == 1)
			{
				object entityOne = this.getEntities().at(0);
				if (entityOne is IReferencePointUV
					|| this.isNodePrimitive(entityOne))
				{
					this.setCurrentInterestArea(PICK_SECOND);
					return;
				}
				this.setCurrentInterestArea(PICK_POINT);
			}
			else if (numEntities == 2)
			{
				this.setCurrentInterestArea(PICK_THIRD_POINT);
			}
		}
	}
}
