/*
 * Lets the block editor build a vertical alignment constraint from either a single line primitive
 * or a run of picked points. The first pick decides the mode. A non-node block primitive whose
 * figure is a LineUV is accepted only as the first pick and is constrained on its own. Reference
 * points and node primitives can keep being picked in continuous mode, and each constraint uses
 * the last two of them. The number of picks so far selects which of three interest areas, and so
 * which hint, is current.
 */
using com.renvonix.utils;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
    /**
     * block editor plugin for creating constraints
     * that align block features vertically.
     */
    public class VerticalBlockConstraintsPlugin :
        Constraints2DPlugin
    {
        // ***************************************** Fields


        private static readonly InterestArea PICK_FIRST = new InterestArea();
        /// <summary>
        /// The three instances act as keys that tie each pick stage to its hint string in
        /// initHints.
        /// </summary>
        private static readonly InterestArea PICK_SECOND_POINT = new InterestArea();
        private static readonly InterestArea PICK_NEXT_POINT = new InterestArea();

        //***************************************** Initialization

        public override bool reInitialize()
        {
            // After the base reset the plugin returns to the first-pick stage.
            base.reInitialize();
            setCurrentInterestArea(PICK_FIRST);
            return true;
        } //reInitialize


        public override string getDefaultCursorID()
        {
            return "VERTICAL_CURSOR";
        } //getDefaultCursorID

        //***************************************** Accessing

        public override bool canApply()
        {
            // A single line primitive is enough; any other first pick needs at least two entities,
            // and no picks at all gives false.
            if (getEntities().size() > 0)
            {
                object entity = getEntities().at(0);
                if (entity is IBlockPrimitive && (!isNodePrimitive(entity)))
                {
                    return true;
                }
                else
                {
                    if (getEntities().size() >= 2)
                    {
                        return true;
                    }
                }
            }

            return false;
        } //canApply

        public override Sequence getConstrainingEntities()
        {
            // For point picks only the two most recent count: picks A, B, C give B and C; this
            // needs at least two picks, which canApply demands for this case.
            if (isNodePrimitive(getEntities().front()) || getEntities().front() is IReferencePointUV)
            {
                int index = getEntities().size();
                Sequence sequence = new Array();
                sequence.add(getEntities().at(index - 2));
                sequence.add(getEntities().at(index - 1));
                return sequence;
            }
            else
            {
                return getEntities();
            }
        } //getConstrainingEntities


        public override int getConstraintType()
        {
            return 2;
        } //getConstraintType

        //***************************************** Internal

        public override void initialize(BlockListener listener)
        {
            base.initialize(listener, "ACTION_VerticalBlockConstraintsPlugin");
        } //initialize


        public override void initHints()
        {
            base.initHints();
            BlockListener listener = getListener();
            listener.addHintString(PICK_FIRST,
                                   LString.getLocalizedString("DLG_VerticalBlockConstraintsPlugin_1"));
            listener.addHintString(PICK_SECOND_POINT,
                                   LString.getLocalizedString("DLG_VerticalBlockConstraintsPlugin_2"));
            listener.addHintString(PICK_NEXT_POINT,
                                   LString.getLocalizedString("DLG_VerticalBlockConstraintsPlugin_3"));

            setCurrentInterestArea(PICK_FIRST);
        } //initHints


        public override bool isValidSelection(object entity,
                                              Sequence collection)
        {
            // A block primitive is accepted only as the very first pick and only when its figure
            // is a LineUV, so a line can never join picks already made.
            if (entity is IBlockPrimitive && (!isNodePrimitive(entity)))
            {
                if (getEntities().isEmpty() &&
                    ((IBlockPrimitive) entity).getFigure() is LineUV)
                    return true;
                else
                    return false;
            }
            else
            {
                // Reference points and node primitives are accepted at any stage.
                if (entity is IReferencePointUV || isNodePrimitive(entity))
                    return true;
                else
                    return false;
            }
        } //isValidSelection

        public override bool mustUseContinuousMode()
        {
            Sequence entities = getEntities();
            if (entities.size() > 0)
            {
                // Continuous mode holds only while the first pick is a point, which lets the user
                // keep adding points.
                if ((entities.front() is IReferencePointUV) ||
                    isNodePrimitive(entities.front()))
                    return true;
            }

            return false;
        } //mustUseContinuousMode


        public override void updateHint()
        {
            // 0 picks prompts for the first pick, 1 for the second point, and 2 or more for the
            // next point.
            switch (getEntities().size())
            {
                case 0:
                    setCurrentInterestArea(PICK_FIRST);
                    break;
                case 1:
                    setCurrentInterestArea(PICK_SECOND_POINT);
                    break;
                default:
                    setCurrentInterestArea(PICK_NEXT_POINT);
                    break;
            }
        } //updateHint

    } //VerticalBlockConstraintsPlugin
}
