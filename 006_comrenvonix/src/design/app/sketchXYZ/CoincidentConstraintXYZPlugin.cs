/*
 * Applies a coincident constraint between exactly two picked entities. It limits which entities
 * can be hovered or selected and moves the hint between three stages. When the first pick is a
 * figure primitive that is not a node primitive, the second pick must be a reference point or a
 * node primitive. The stage is recomputed from the first entity each time updateHint runs.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.design.client;
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.design.sketchXYZ;
using com.renvonix.executive.locale;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.app.sketchXYZ
{
    public class CoincidentConstraintXYZPlugin : ConstraintXYZPlugin
    {
        /// <summary>
        /// The three hint stages: pick the first entity, pick the second, or pick a point when the
        /// first pick was not point-like.
        /// </summary>
        private static readonly InterestArea PICK_FIRST = new InterestArea();
        private static readonly InterestArea PICK_SECOND = new InterestArea();
        private static readonly InterestArea PICK_POINT = new InterestArea();

        public override bool reInitialize()
        {
            base.reInitialize();
            setCurrentInterestArea(PICK_FIRST);
            return true;
        }

        public override string getDefaultCursorID()
        {
            return "COINCIDENT_CURSOR";
        }

        /// <summary>
        /// The constraint can be applied only when exactly two entities are selected.
        /// </summary>
        public override bool canApply()
        {
            return getEntities().size() == 2;
        }

        public override int getConstraintType()
        {
            return 64;
        }

        /// <summary>
        /// Adds this constraint's entity flags to the base filter with a bitwise OR.
        /// </summary>
        public override int getSelectionFilter()
        {
            return base.getSelectionFilter() | 32768 | 32 | 131458 | 8192 | 524288 | 278544 | 268435456 | 536870912;
        }

        public override void initialize(SketchXYZListener listener)
        {
            base.initialize(listener, "ACTION_CoincidentBlockConstraintsPlugin");
        }

        public override void initHints()
        {
            base.initHints();
            SketchXYZListener listener = getListener();
            listener.addHintString(PICK_FIRST, LString.getLocalizedString("DLG_CoincidentBlockConstraintsPlugin_1"));
            listener.addHintString(PICK_SECOND, LString.getLocalizedString("DLG_CoincidentBlockConstraintsPlugin_2"));
            listener.addHintString(PICK_POINT, LString.getLocalizedString("DLG_CoincidentBlockConstraintsPlugin_3"));
            // Sets the first stage directly on the base class after the hint strings are
            // registered.
            base.setCurrentInterestArea(PICK_FIRST);
        }

        /// <summary>
        /// Rejects an entity whose type is not listed (faces count only if they have a normal
        /// plane), one that is already picked, or one for which neither the entity nor its
        /// substitute passes isValidSelection.
        /// </summary>
        public override bool isValidRollover(Object entity)
        {
            Sequence entities = getEntities();
            bool result;
            if ((!(entity is IFigurePrimitiveXYZ) && !(entity is IReferencePointXYZ)
                && (!(entity is FaceInstance) || !((FaceInstance)entity).getFace().hasNormalPlane())
                && !(entity is EdgeInstance) && !(entity is VertexInstance) && !(entity is AxisInstance)
                && !(entity is PlaneInstance) && !(entity is PointInstance)
                && !(entity is SketchBlockPrimitive) && !(entity is SketchBlockPoint))
                || entities.contains(entity)
                || (!isValidSelection(entity, entities) && !isValidSubstituteSelection(getSubstituteSelection(entity), entities)))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// The first pick is always accepted. A second entity is refused only when the first is a
        /// figure primitive that is not a node primitive and the candidate is neither a reference
        /// point nor a node primitive.
        /// </summary>
        public override bool isValidSelection(Object entity, Sequence collection)
        {
            Object selectedEntity;
            bool result;
            if (!collection.isEmpty())
            {
                selectedEntity = collection.at(0);
                if ((selectedEntity is IFigurePrimitiveXYZ) && (!isNodePrimitive(selectedEntity)) && (!(entity is IReferencePointXYZ)) && (!isNodePrimitive(entity)))
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// With no entities it asks for the first pick. A point-like first entity, meaning a
        /// reference point or a node primitive, allows any second pick; any other first entity
        /// leads to the stage that asks for a point.
        /// </summary>
        public override void updateHint()
        {
            if (getEntities().size() == 0)
            {
                base.setCurrentInterestArea(PICK_FIRST);
            }
            else
            {
                Object firstEntity = getEntities().at(0);
                if (((firstEntity is IReferencePointXYZ) || (isNodePrimitive(firstEntity))))
                {
                    base.setCurrentInterestArea(PICK_SECOND);
                }
                else
                {
                    base.setCurrentInterestArea(PICK_POINT);
                }
            }
        }
    }
}
