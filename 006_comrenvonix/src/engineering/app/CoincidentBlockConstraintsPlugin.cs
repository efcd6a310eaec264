/*
 * Implements the coincident constraint tool. It limits which 2D elements may be picked, moves the
 * hint from the first pick to the second, and allows the constraint to be applied once exactly two
 * entities are selected. After the first pick, the hint depends on whether that entity is
 * point-like.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.constraint;
using com.ms.wfc.core;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app{
	/// <summary>
	/// This class implements the behavior for Block Coincident Constraint tool 
	/// </summary>
	public class CoincidentBlockConstraintsPlugin : Constraints2DPlugin 
    {

        /// <summary>
        /// Interest areas that serve both as the current state and as hint keys.
        /// </summary>
        private static readonly InterestArea PICK_FIRST = new InterestArea("Pick first element of coincident constraint");
        private static readonly InterestArea PICK_SECOND = new InterestArea("Pick second element of coincident constraint");
        private static readonly InterestArea PICK_POINT = new InterestArea("Pick point which should be coincident");


        /// <summary>
        /// Each restart begins again at the first pick; the method always reports success.
        /// </summary>
        public override bool reInitialize()
        {
            base.reInitialize();
            this.setCurrentInterestArea(CoincidentBlockConstraintsPlugin.PICK_FIRST);
            return true;
        }

        public override String getDefaultCursorID()
        {
            return "COINCIDENT_CURSOR";
        }

        


        public override bool canApply()
        {
            // Both elements of the constraint must be selected before it can be applied.
            return (this.getEntities().size() == 2);
        }


        public override int getConstraintType()
        {
            return com.renvonix.constraint.IConstraintTypesUV.COINCIDENT;
        }


        public override void initialize(BlockListener listener) 
        {
            base.initialize(listener, "ACTION_CoincidentBlockConstraintsPlugin");
		}


		public override void initHints() 
        {
            base.initHints();

            BlockListener listener = getListener();
            listener.addHintString(PICK_FIRST, LString.getLocalizedString("DLG_CoincidentBlockConstraintsPlugin_1"));
            listener.addHintString(PICK_SECOND, LString.getLocalizedString("DLG_CoincidentBlockConstraintsPlugin_2"));
            listener.addHintString(PICK_POINT, LString.getLocalizedString("DLG_CoincidentBlockConstraintsPlugin_3"));
            this.setCurrentInterestArea(PICK_FIRST);
        }


        /// <summary>
        /// Spline primitives are always rejected. If the first entity is a primitive that is not a
        /// node, the second must be a reference point or a node primitive. For example, line then
        /// line gives false, and line then reference point gives true. When the first entity is
        /// point-like, any entity that is not a spline is accepted.
        /// </summary>
        public override bool isValidSelection(Object entity, Sequence collection)
        {
            if (entity is IBlockPrimitive) 
                if (((IBlockPrimitive)entity).getFigure() is SplineUV) 
                    return false;
          
            if (!(collection.isEmpty())) 
            {
                Object first = collection.at(0);
                if (first is IBlockPrimitive && !(isNodePrimitive(first))) 
                    if (!(entity is IReferencePointUV) && !(isNodePrimitive(entity))) 
                        return false;
            }

            return true;
        }


        ///<summary>
        /// Update the plugin's hint based on selection state
        ///</summary>
        public override void updateHint()
        {
            // With no selection the first pick is asked for. A point-like first entity allows any
            // second element. Otherwise the hint asks for a point, matching the rule in
            // isValidSelection.
            if (this.getEntities().size() == 0) 
                this.setCurrentInterestArea(PICK_FIRST);
            else 
            {
                Object e = this.getEntities().at(0);
                if (e is IReferencePointUV || isNodePrimitive(e))
                    this.setCurrentInterestArea(PICK_SECOND);
                else
                    this.setCurrentInterestArea(PICK_POINT);
            }
        }



	}
}
