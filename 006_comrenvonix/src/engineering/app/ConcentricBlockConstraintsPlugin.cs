/*
 * Lets the user pick two or more entities that qualify as concentric candidates, and builds the
 * constraint from the last two picked. Candidates are block primitives whose figure is a circle,
 * ellipse, circular arc, elliptical arc or node, plus any reference point. Each pick is checked by
 * isValidSelection and collected in the base plugin's entity list. updateHint moves the prompt
 * from first to second to next pick as that list grows. canApply gates getConstrainingEntities
 * until two entities exist.
 */
using com.renvonix.constraint;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
    public class ConcentricBlockConstraintsPlugin : Constraints2DPlugin
    {
        /// <summary>
        /// All three pick stages are set from the base plugin's one pick interest area, and
        /// updateHint chooses among them by how many entities have been collected.
        /// </summary>
        private static readonly InterestArea PICK_FIRST     = Constraints2DPlugin.PICK_INTEREST_AREA;
        private static readonly InterestArea PICK_SECOND    = Constraints2DPlugin.PICK_INTEREST_AREA;
        private static readonly InterestArea PICK_NEXT      = Constraints2DPlugin.PICK_INTEREST_AREA;

        public override bool reInitialize ()
        {
            base.reInitialize();
            // Resets the prompt to the first pick so that a reinitialized plugin starts its hints
            // from the beginning.
            setCurrentInterestArea(PICK_FIRST);
            return true;
        }

        /*!
            Returns the resource ID of the cursor shown by this plugin.
        */
        public override string getDefaultCursorID ()
        {
            return "CONCENTRIC_CURSOR";
        }

        public override bool canApply ()
        {
            // Two is the minimum because getConstrainingEntities reads the entries at size minus
            // two and size minus one, and with fewer entities those indexes would be negative.
            return (getEntities().size() >= 2 ? true : false);
        }

        public override Sequence getConstrainingEntities ()
        {
            int n = getEntities().size();
            Sequence result = new Array();
            // Only the two most recent picks are used: with A, B and C collected, n is 3, so the
            // result holds the entries at indexes 1 and 2, B then C.
            result.add(getEntities().at(n - 2));
            result.add(getEntities().at(n - 1));
            return result;
        }

        /*!
            Return the kind of constraint produced by this plugin
        */
        public override int getConstraintType ()
        {
            return 32;
        }

        public override void initialize (BlockListener listener)
        {
            base.initialize(listener, "ACTION_ConcentricBlockConstraintsPlugin");
        }

        public override void initHints ()
        {
            base.initHints();
            BlockListener listener = getListener();
            listener.addHintString(PICK_FIRST,  LString.getLocalizedString("DLG_ConcentricBlockConstraintsPlugin_1"));
            listener.addHintString(PICK_SECOND, LString.getLocalizedString("DLG_ConcentricBlockConstraintsPlugin_2"));
            listener.addHintString(PICK_NEXT,   LString.getLocalizedString("DLG_ConcentricBlockConstraintsPlugin_3"));
            setCurrentInterestArea(PICK_FIRST);
        }

        public override bool isValidSelection (object entity, Sequence collection)
        {
            // A block primitive qualifies only through its figure type, and any other figure falls
            // through to false.
            if (entity is IBlockPrimitive)
            {
                FigureUV figure = ((IBlockPrimitive)entity).getFigure();
                if ( (figure is CircleUV) ||
                     (figure is EllipseUV) ||
                     (figure is CircularArcUV) ||
                     (figure is EllipticalArcUV) ||
                     (figure is NodeUV) )
                {
                    return true;
                }
            }
            else if (entity is IReferencePointUV)
            {
                // Reference points are accepted without any further check.
                return true;
            }
            return false;
        }

        public override bool mustUseContinuousMode ()
        {
            return true;
        }

        public override void updateHint ()
        {
            // After one pick the count is 1, so the second-pick hint shows, and from two picks
            // onward the next-pick hint stays.
            switch (getEntities().size())
            {
                case 0  : setCurrentInterestArea(PICK_FIRST ); break;
                case 1  : setCurrentInterestArea(PICK_SECOND); break;
                default : setCurrentInterestArea(PICK_NEXT  ); break;
            }
        }
    }
}
