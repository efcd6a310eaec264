/*
 * Maps an EllipseUV to the STEP "ellipse" entity. Export writes a 2D axis placement at the
 * centroid, with ref_direction pointing from the center to the major-radius point, followed by
 * both semi-axes. Import walks the same path: position, then the chosen placement, then location
 * coordinates and ref_direction. It turns the direction into a rotation angle and builds a new
 * ellipse. The IReferenceDependent methods record which holder (center, major or minor radius
 * point) depends on a reference point as an integer, and link it back on import.
 */
using System;
using com.renvonix.rose;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.geometry;

namespace com.renvonix.design.rose
{
	public sealed class EllipseSponsorUV : ConversionSponsor , IReferenceDependent
	{
		/// <summary>
		/// The three indices are stored as "dependentIndex". exportDependentIndex and
		/// addDependenceToReference must use the same numbering.
		/// </summary>
		private static int CENTER_DEPENDENT       = 0;
		private static int MAJOR_RADIUS_DEPENDENT = 1;
		private static int MINOR_RADIUS_DEPENDENT = 2;
	
		public EllipseSponsorUV(STEPConverter converter) 
			: base( converter, java.lang.Class.FromType(typeof(EllipseUV)), "ellipse" )
		{
		}

		//IReferenceDependent
		public void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
		{
			EllipseUV ellipse = (EllipseUV)holder.getOwner();
			// If the holder matches none of the three, -1 is stored. addDependenceToReference then
			// matches no branch and adds nothing.
			int index = -1;
			if (holder == ellipse.getCenterHolder())
				index = CENTER_DEPENDENT;
			else if (holder == ellipse.getMajorRadiusHolder())
				index = MAJOR_RADIUS_DEPENDENT;
			else if (holder == ellipse.getMinorRadiusHolder())
				index = MINOR_RADIUS_DEPENDENT;

			referenceDependent.putInteger(index,"dependentIndex");
		}

		public void addDependenceToReference(Object dependent, RoseObject referenceDependent, IReferenceFigureUV component)
		{
			EllipseUV ellipse = (EllipseUV)dependent;
			// The component must be a ReferencePointUV, since all three dependents are points; any
			// other figure throws InvalidCastException.
			ReferencePointUV pt = (ReferencePointUV)component;
			int index = referenceDependent.getInteger("dependentIndex");
			if (index == CENTER_DEPENDENT)
				pt.addDependentPoint( ellipse.getCenterHolder() );				
			else if (index == MAJOR_RADIUS_DEPENDENT)
				pt.addDependentPoint( ellipse.getMajorRadiusHolder() );	
			else if (index == MINOR_RADIUS_DEPENDENT)
				pt.addDependentPoint( ellipse.getMinorRadiusHolder() );	
		}

        public override void exportObject(RoseObject entity, object source) 
        {
            EllipseUV e = (EllipseUV) source;
			RoseDesign roseDesign = getConverter().getRoseDesign();

			//center PointUV
			PointUV pt_c = e.getCentroid();
			RoseObject loc3_c = RoseUtility.newPlacement2D( roseDesign, pt_c );

			//ref_direction s_c, dir_c
			double dx = e.getMajorRadiusHolder().getPoint().u - e.getCenter().u;
			double dy = e.getMajorRadiusHolder().getPoint().v - e.getCenter().v;
			VectorUV vec = new VectorUV(dx,dy);
			RoseObject dir_c = RoseUtility.newDirection2D( roseDesign, vec );

			loc3_c.putObject( dir_c, "ref_direction" );
			// axis2_placement is a select. The 2D placement goes under the "_axis2_placement_2d"
			// attribute, and import finds it again through getAttribute.
			RoseObject axis3_c = roseDesign.newInstance("axis2_placement", null );
			axis3_c.putObject( loc3_c, "_" + "axis2_placement_2d" );
			entity.putObject( axis3_c, "position" );
			entity.putDouble( e.getMajorRadius(), "semi_axis_1" );
			entity.putDouble( e.getMinorRadius(), "semi_axis_2" );
        }

        public override Object importObject(RoseObject entity)
        {
            double r = entity.getDouble("radius");
            RoseObject axis2 = entity.getObject( "position" );
            // getAttribute returns whichever select member is set, so this step reaches the
            // axis2_placement_2d written by export.
            RoseObject cur = axis2.getObject( axis2.getAttribute() );
            RoseObject loc3 = cur.getObject( "location" );
            RoseAggregate pt_c = loc3.getAggregate( "coordinates" );
            // Coordinates 0 and 1 become the center's u and v.
            double dx_c = pt_c.getDouble( 0 );
            double dy_c = pt_c.getDouble( 1 );
            PointUV ap_u = new PointUV( dx_c, dy_c );
            double majR = entity.getDouble( "semi_axis_1" );
            double minR = entity.getDouble( "semi_axis_2" );
            RoseObject majDir = cur.getObject( "ref_direction" );
			VectorUV cvec = RoseUtility.makeVectorUVFromDirection( majDir );
            // The ellipse rotation is the angle of the stored major-axis direction, so the (3,4)
            // example above comes back as the same orientation.
            AngleUV rot = cvec.asAngle();
			Object newEllipse = new EllipseUV(ap_u, majR, minR, rot);

            return newEllipse;
        }
	}
}
