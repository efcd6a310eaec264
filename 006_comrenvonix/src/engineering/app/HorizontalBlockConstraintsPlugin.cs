using com.renvonix.constraint;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
	/**
	 * Provides the UI gestures and business logic definitions for the horizontal constraint command on a sketch, as well as the business logic. The entity
	 * gesture definitions that this class provides for picking are sketch points and line figures.
	 */
	public class HorizontalBlockConstraintsPlugin : Constraints2DPlugin {
		private static readonly InterestArea PICK_FIRST = new InterestArea("PICK_FIRST");
		private static readonly InterestArea PICK_SECOND_POINT = new InterestArea("PICK_SECOND_POINT");
		private static readonly InterestArea PICK_NEXT_POINT = new InterestArea("PICK_NEXT_POINT");
		/**
		 * Overrides Commandable.reInitialize() to resets this plugin to begin gathering input parameters.
		 */
		public override bool reInitialize() {
			base.reInitialize();
			// Restarting always returns to the first-pick hint, whatever was selected before.
			setCurrentInterestArea(PICK_FIRST);
			return true;
		}

		/**
		 * Overrides the default cursor for this plugin's UI gestures to use the one for horizontal constraints.
		 */
		public override string getDefaultCursorID() {
			return "HORIZONTAL_CURSOR";
		}

		/**
		 * Overrides Commandable to return <b>true</b> if either a line figure is picked first or at least two entities are selected.
		 */
		public override bool canApply() {
			if (getEntities().size() > 0) {
				object firstEntity = getEntities().at(0);
				// A line figure picked first is enough on its own; isValidSelection only accepts
				// such a primitive when nothing else is selected yet.
				if (firstEntity is IBlockPrimitive && !isNodePrimitive(firstEntity))
					return true;
			}
			// Otherwise a pair of points is needed, so one point alone cannot be applied.
			if (getEntities().size() < 2) {
				return false;
			} else {
				return true;
			}
		}
		
		/**
		 * Returns the last two selected entities when points are picked, otherwise all selected entities.
		 */
		public override Sequence getConstrainingEntities() {
			// When the first pick is a sketch point, only the two most recent picks form the pair;
			// with fewer than two entities the indexing falls outside the list, so this relies on
			// canApply having required at least two.
			if((isNodePrimitive(getEntities().front())) || (getEntities().front() is IReferencePointUV)) {
				int size = getEntities().size();
				Sequence result = new com.fenvovio.jgl.Array();
				result.add(getEntities().at(size - 2));
				result.add(getEntities().at(size - 1));
				return result;
			} else {
				return getEntities();
			}
		}

		public override int getConstraintType() {
			return 1;
		}

		public override void initialize(BlockListener listener) {
			base.initialize(listener, "ACTION_HorizontalBlockConstraintsPlugin");
		}

		/**
		 * Initializes the plug-in instructional hints.
		 */
		public override void initHints() {
			base.initHints();
			BlockListener listener = getListener();
			listener.addHintString(PICK_FIRST, LString.getLocalizedString("DLG_HorizontalBlockConstraintsPlugin_1"));
			listener.addHintString(PICK_SECOND_POINT, LString.getLocalizedString("DLG_HorizontalBlockConstraintsPlugin_2"));
			listener.addHintString(PICK_NEXT_POINT, LString.getLocalizedString("DLG_HorizontalBlockConstraintsPlugin_3"));

			// Hints must be registered before the interest area is set so the starting prompt can
			// show.
			setCurrentInterestArea(PICK_FIRST);
		}

		/**
		 * Overrides Commandable.isValidSelection(Object,Sequence) to require that you select either a line figure as the first entity, or sketch points.
		 */
		public override bool isValidSelection(object entity, Sequence collection) {
			if (entity is IBlockPrimitive && !isNodePrimitive(entity)) {
				// A non-node block primitive is accepted only as the very first pick and only when
				// its figure is a LineUV; mixing a line with points is refused.
				return getEntities().isEmpty() && (((IBlockPrimitive) entity).getFigure() is LineUV);
			}
			else if ((entity is IReferencePointUV) || isNodePrimitive(entity))
				return true;
			else
				return false;
		}
		public override bool mustUseContinuousMode() {
			Sequence entities = getEntities();
			if(entities.size() > 0) {
				// Point picking keeps the command running so successive points can be added, each
				// new pair judged by getConstrainingEntities.
				if((entities.front() is IReferencePointUV) || isNodePrimitive(entities.front()))
					return true;
				else
					return false;
			}else {
				return false;
			}
		}

		public override void updateHint() {

			// The hint follows the selection count: none asks for the first pick, one for a second
			// point, and two or more for the next point.
			switch (getEntities().size()) {
				case 0 : // PICK_FIRST
					setCurrentInterestArea(PICK_FIRST);
					break;
				case 1 : // PICK_SECOND_POINT
					setCurrentInterestArea(PICK_SECOND_POINT);
					break;
				default :
					setCurrentInterestArea(PICK_NEXT_POINT);
					break;
			}

		}
	}
}
