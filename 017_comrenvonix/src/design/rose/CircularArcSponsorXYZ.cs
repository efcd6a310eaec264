/*
 * Handles 3D circular arcs on top of the circular figure sponsor, adding start point, end point
 * and direction to what the base writes. Export forces the arc to counterclockwise before storing
 * its endpoints. newImportCircularFigure reads them back through importCircularArcData into
 * sponsor fields before building the arc. The IReferenceDependentXYZ pair stores and restores a
 * holder index, so an imported arc's center, radius, endpoints or base plane can be reattached to
 * a reference figure.
 */
using System;


using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.constraint;

namespace com.renvonix.design.rose {

    public sealed class CircularArcSponsorXYZ : CircularFigureSponsorXYZ, IReferenceDependentXYZ {

        private static int CENTER_DEPENDENT      = 0;
        private static int RADIUS_DEPENDENT      = 1;
        private static int START_DEPENDENT       = 2;
        private static int END_DEPENDENT         = 3;
        private static int BASE_PLANE_DEPENDENT  = 4;

        /// <summary>
        /// Scratch state filled by importCircularArcData and read right after by
        /// newImportCircularFigure; it holds meaningful values only between those two calls and is
        /// overwritten on each import.
        /// </summary>
        private PointXYZ startPoint;
        private PointXYZ endPoint;
        private bool rightHandRule;

        public CircularArcSponsorXYZ( STEPConverter converter ) 
            : base( converter, java.lang.Class.FromType( typeof( CircularArcXYZ ) ), "CircularArcXYZ" ) {
        }

        public void exportDependentIndex( OwnedValue holder, RoseObject referenceDependent ) {
            CircularArcXYZ arc = (CircularArcXYZ)holder.getOwner();
            // Center, radius and base plane are tried first; an endpoint match then overwrites the
            // index, and -1 remains when nothing matches.
            int index = -1;
            if ( holder == arc.getCenterHolder() )
                index = CENTER_DEPENDENT;
            else if(holder == arc.getRadiusHolder())
                index = RADIUS_DEPENDENT;
            else if(holder == arc.getBasePlaneHolder())
                index = BASE_PLANE_DEPENDENT;

            if( arc.isRightHandRule() ) {
              if(holder == arc.getStartHolder())
                  index = START_DEPENDENT;
              if(holder == arc.getEndHolder())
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

        public void addDependenceToReference(Object dependent, RoseObject referenceDependent, IReferenceFigureXYZ re) {
            CircularArcXYZ arc = (CircularArcXYZ)dependent;
            int index = referenceDependent.getInteger("dependentIndex");
            if(index == CENTER_DEPENDENT) {
                IReferencePointXYZ rp = (IReferencePointXYZ)re;
                rp.addDependentPoint( arc.getCenterHolder() );
            }
            else if( index == RADIUS_DEPENDENT ) {
                IReferenceCircleXYZ rc = (IReferenceCircleXYZ)re;
                rc.addDependentRadiusHolder( arc.getRadiusHolder() );
            }
            else if( index == START_DEPENDENT ) {
                IReferencePointXYZ rp = (IReferencePointXYZ)re;
                rp.addDependentPoint( arc.getStartHolder() );
            }
            else if( index == END_DEPENDENT ) {
                IReferencePointXYZ rp = (IReferencePointXYZ)re;
                rp.addDependentPoint( arc.getEndHolder() );
            }
            else if(index == BASE_PLANE_DEPENDENT) {
                IReferencePlaneXYZ plane = (IReferencePlaneXYZ)re;
                plane.addDependentPlaneHolder( arc.getBasePlaneHolder() );
            }
        }

        public override void exportObject( RoseObject entity, Object source ) {
            base.exportObject( entity, source );

            CircularArcXYZ arc = (CircularArcXYZ)source;

            // force points to be counterclockwise, for export.
            if( !arc.isRightHandRule() )
                arc = new CircularArcXYZ( arc.getCenter(), arc.getEnd(), arc.getStart(), true );

            entity.putObject( getExportObject( arc.getStart() ), "startHolder" );
            entity.putObject( getExportObject( arc.getEnd() ), "endHolder" );
            // Written after the swap, so it describes the arc whose start and end were just
            // stored.
            entity.putBoolean( arc.isRightHandRule(), "rightHandRule" );
        }

        public override CircularFigureXYZ newImportCircularFigure( RoseObject entity, PlaneXYZ basePlane, PointXYZ center, double radius ) {

            // Must run before the constructor below, which reads the fields this call sets.
            importCircularArcData(entity);

            CircularArcXYZ arc = new CircularArcXYZ( center, startPoint, endPoint, basePlane, rightHandRule );

            // setRadius then applies the radius the base read for the entity.
            arc.setRadius( radius );

            return arc;
        }

        private void importCircularArcData( RoseObject entity ) {
            startPoint = (PointXYZ)getImportObject( entity.getObject("startHolder") );
            endPoint = (PointXYZ)getImportObject( entity.getObject("endHolder") );
            rightHandRule = entity.getBoolean("rightHandRule");
        }
    }
}
