/*
 * Converts a 2D circular arc to and from a ROSE rational B-spline curve entity and records which
 * holder of an arc depends on a reference figure. Export makes the arc counterclockwise and writes
 * it as a NURBS curve, while import is handed to ArcImportHelper. exportDependentIndex and
 * addDependenceToReference form a pair that saves and restores a holder index under
 * dependentIndex.
 */
using System;


using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.rose;

namespace com.renvonix.design.rose {

    public sealed class CircularArcSponsorUV : ConversionSponsor, IReferenceDependent {

        private static int CENTER_DEPENDENT = 0;
        private static int RADIUS_DEPENDENT = 1;
        private static int START_DEPENDENT  = 2;
        private static int END_DEPENDENT    = 3;

        /// <summary>
        /// The entity type name joins the B-spline-with-knots and rational B-spline curve types
        /// into one complex type.
        /// </summary>
        public CircularArcSponsorUV( STEPConverter converter ) 
            : base( converter, java.lang.Class.FromType( typeof( CircularArcUV ) ), "b_spline_curve_with_knots" + "_and_" + "rational_b_spline_curve" ) {
        }

        public void exportDependentIndex( OwnedValue holder, RoseObject referenceDependent ) {
            CircularArcUV arc = (CircularArcUV)holder.getOwner();
            int index = -1;
            if( holder == arc.getCenterHolder() )
                index = CENTER_DEPENDENT;
            else if( holder == arc.getRadiusHolder() )
                index = RADIUS_DEPENDENT;

            // Start and end are numbered as they appear in the exported curve. Because export
            // swaps them for a clockwise arc, a clockwise arc's start holder gets END_DEPENDENT
            // and its end holder gets START_DEPENDENT.
            if( arc.isRightHandRule() ) {
               if( holder == arc.getStartHolder() )
                   index = START_DEPENDENT;
              if( holder == arc.getEndHolder() )
                   index = END_DEPENDENT;
            }
            else {
               if( holder == arc.getStartHolder() )
                   index = END_DEPENDENT;
              if( holder == arc.getEndHolder() )
                   index = START_DEPENDENT;
            }

            referenceDependent.putInteger( index, "dependentIndex" );
        }

        public void addDependenceToReference(Object dependent, RoseObject referenceDependent, IReferenceFigureUV re) {
            CircularArcUV arc = (CircularArcUV)dependent;
            int index = referenceDependent.getInteger("dependentIndex");
            // Unknown indices, including -1, fall through every branch and attach nothing.
            if(index == CENTER_DEPENDENT) {
                ReferencePointUV rp = (ReferencePointUV)re;
                rp.addDependentPoint( arc.getCenterHolder() );
            }
            else if( index == RADIUS_DEPENDENT ) {
                ReferenceCircleUV rc = (ReferenceCircleUV)re;
                rc.addDependentValue( arc.getRadiusHolder() );
            }
            else if( index == START_DEPENDENT ) {
                ReferencePointUV rp = (ReferencePointUV)re;
                rp.addDependentPoint( arc.getStartHolder() );
            }
            else if( index == END_DEPENDENT ) {
                ReferencePointUV rp = (ReferencePointUV)re;
                rp.addDependentPoint( arc.getEndHolder() );
            }
        }

        public override void exportObject( RoseObject entity, Object source) {

            CircularArcUV arc = (CircularArcUV)source;

            // force points to be counterclockwise, for export.
            if( !arc.isRightHandRule() )
                arc = new CircularArcUV( arc.getCenter(), arc.getEnd(), arc.getStart(), true );

            RoseUtility.fillNurBCurve2D( getConverter().getRoseDesign(), entity, ArcNurbCurveTransformer.newNurbCurveUV( arc ) );
        }

        public override Object importObject( RoseObject entity ) {
           object result= new ArcImportHelper().importObject(entity);

           return result;
        }
    }
}
