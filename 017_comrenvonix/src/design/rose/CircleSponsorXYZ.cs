/*
 * Handles 3D circles on top of the circular figure sponsor, which does all the export writing;
 * newImportCircularFigure receives the base plane, center and radius on import. It also records
 * which holder of a circle depends on a reference figure: exportDependentIndex stores 0 for
 * center, 1 for radius or 2 for base plane, and addDependenceToReference uses that number to
 * attach the same holder to the matching reference point, circle or plane.
 */
using System;


using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.constraint;

namespace com.renvonix.design.rose {

    public sealed class CircleSponsorXYZ : CircularFigureSponsorXYZ, IReferenceDependentXYZ {

        private static int CENTER_DEPENDENT      = 0;
        private static int RADIUS_DEPENDENT      = 1;
        private static int BASE_PLANE_DEPENDENT  = 2;

        public CircleSponsorXYZ( STEPConverter converter ) 
            : base( converter, java.lang.Class.FromType( typeof(CircleXYZ) ), "CircleXYZ" ) {
        }

        public void exportDependentIndex( OwnedValue holder, RoseObject referenceDependent ) {
            CircleXYZ circle = (CircleXYZ)holder.getOwner();

            // Stays -1 when the holder is none of the three, and addDependenceToReference then
            // attaches nothing.
            int index = -1;
            if(holder == circle.getCenterHolder())
                index = CENTER_DEPENDENT;
            else if(holder == circle.getRadiusHolder())
                index = RADIUS_DEPENDENT;
            else if(holder == circle.getBasePlaneHolder())
                index = BASE_PLANE_DEPENDENT;

            referenceDependent.putInteger( index, "dependentIndex" );
        }

        public void addDependenceToReference(Object dependent, RoseObject referenceDependent, IReferenceFigureXYZ re) {
            CircleXYZ circle = (CircleXYZ)dependent;
            int index = referenceDependent.getInteger("dependentIndex");
            if(index == CENTER_DEPENDENT) {
                IReferencePointXYZ rp = (IReferencePointXYZ)re;
                rp.addDependentPoint( circle.getCenterHolder() );
            }
            else if( index == RADIUS_DEPENDENT) {
                IReferenceCircleXYZ rc = (IReferenceCircleXYZ)re;
                rc.addDependentRadiusHolder( circle.getRadiusHolder() );
            }
            else if(index == BASE_PLANE_DEPENDENT) {
                IReferencePlaneXYZ plane = (IReferencePlaneXYZ)re;
                plane.addDependentPlaneHolder( circle.getBasePlaneHolder() );
            }
        }

        public override void exportObject( RoseObject entity, Object source ) {
            base.exportObject( entity, source );
        }

        public override CircularFigureXYZ newImportCircularFigure(RoseObject entity, PlaneXYZ basePlane, PointXYZ center, double radius ) {

            // The constructor takes only the plane and radius, so the center is applied afterward
            // with setCenter.
            CircleXYZ circle =  new CircleXYZ( basePlane, radius );
            circle.setCenter( center );
            return circle;
        }
    }

}
