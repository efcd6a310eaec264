/*
 * Converts a 2D circle to and from a ROSE circle entity and records which part of a circle depends
 * on a reference figure. Export wraps the centroid in a 2D placement inside an axis2_placement
 * select and adds the radius, and import walks that path back to the coordinates.
 * exportDependentIndex saves a holder index that addDependenceToReference reads to reattach the
 * holder.
 */
using System;


using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.rose;

namespace com.renvonix.design.rose {

    public sealed class CircleSponsorUV : ConversionSponsor, IReferenceDependent {

        private static int CENTER_DEPENDENT = 0;
        private static int RADIUS_DEPENDENT = 1;

        public CircleSponsorUV( STEPConverter converter ) 
            : base( converter, java.lang.Class.FromType( typeof( CircleUV ) ), "circle" ) {
        }

        public void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent) {
            CircleUV circle = (CircleUV)holder.getOwner();
            // A holder that is neither center nor radius keeps -1; addDependenceToReference
            // matches no branch for it and attaches nothing.
            int index = -1;
            if(holder == circle.getCenterHolder())
                index = CENTER_DEPENDENT;
            else if(holder == circle.getRadiusHolder())
                index = RADIUS_DEPENDENT;

            referenceDependent.putInteger( index, "dependentIndex" );
        }

        public void addDependenceToReference(Object dependent, RoseObject referenceDependent, IReferenceFigureUV re) {
            CircleUV circle = (CircleUV)dependent;
            int index = referenceDependent.getInteger("dependentIndex");
            if(index == CENTER_DEPENDENT) {
                // The reference must be a point for a center dependence and a circle for a radius
                // one, or the cast throws.
                ReferencePointUV rp = (ReferencePointUV)re;
                rp.addDependentPoint( circle.getCenterHolder() );
            }
            else if( index == RADIUS_DEPENDENT ) {
                ReferenceCircleUV rc = (ReferenceCircleUV)re;
                rc.addDependentValue( circle.getRadiusHolder() );
            }
        }

        public override void exportObject( RoseObject entity, Object source ) {
            CircleUV circle = (CircleUV)source;

            com.renvonix.rose.RoseDesign design = getConverter().getRoseDesign();
            com.renvonix.rose.RoseObject placement2D = RoseUtility.newPlacement2D( design, circle.getCentroid() );
            com.renvonix.rose.RoseObject axis2 = design.newInstance( "axis2_placement", null );
            axis2.putObject( placement2D, "_axis2_placement_2d" );
            entity.putObject( axis2, "position" );
            entity.putDouble( circle.getRadius(), "radius" );
        }

        public override Object importObject( com.renvonix.rose.RoseObject entity ) {

            double            radius         = entity.getDouble ("radius");
            com.renvonix.rose.RoseObject    center         = entity.getObject ("position");
            // position is a select; reading the attribute it reports returns the 2D placement that
            // export stored under _axis2_placement_2d.
            com.renvonix.rose.RoseObject prplacement   = center.getObject( center.getAttribute() );
            com.renvonix.rose.RoseObject location      = prplacement.getObject ("location");
            com.renvonix.rose.RoseAggregate coords          = location.getAggregate ("coordinates");

            // Coordinates 0 and 1 are x and y, so a location of (2.5, -1) gives a center at
            // PointUV(2.5, -1).
            double            cx             = coords.getDouble(0);
            double            cy             = coords.getDouble(1);
            CircleUV result=   new CircleUV(new PointUV(cx,cy),radius);

            return result;
        }
    }
}
