/*
 * Converts an EllipseXYZ by way of the shared elliptical-figure XYZ sponsor. Export adds nothing
 * to the base. On import, the base passes the already-imported plane and three points to
 * newImportEllipticalFigure, which builds the ellipse. The IReferenceDependentXYZ methods number
 * the holders 0 to 3, with 3 for the base plane. Point holders are linked to a reference point and
 * the plane holder to a reference plane.
 */
using System;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.constraint;

namespace com.renvonix.design.rose
{
	public  sealed class EllipseSponsorXYZ : EllipticalFigureSponsorXYZ, IReferenceDependentXYZ
	{
		private static int CENTER_DEPENDENT       = 0;
		private static int MAJOR_RADIUS_DEPENDENT = 1;
		private static int MINOR_RADIUS_DEPENDENT = 2;
		/// <summary>
		/// Index 3 is the only one tied to a plane rather than a point, and it needs a different
		/// component type.
		/// </summary>
		private static int BASE_PLANE_DEPENDENT   = 3;

		public EllipseSponsorXYZ(STEPConverter converter) 
			:base(converter, java.lang.Class.FromType(typeof(EllipseXYZ)), "EllipseXYZ")
		{
		}

		//IReferenceDependentXYZ
		public  void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
		{
			EllipseXYZ ellipse = (EllipseXYZ)holder.getOwner();
			// If the holder matches none of the four, -1 is stored, and addDependenceToReference
			// ignores it.
			int index = -1;
			if (holder == ellipse.getCenterHolder())
				index = CENTER_DEPENDENT;
			else if (holder == ellipse.getMajorRadiusHolder())
				index = MAJOR_RADIUS_DEPENDENT;
			else if (holder == ellipse.getMinorRadiusHolder())
				index = MINOR_RADIUS_DEPENDENT;
			else if (holder == ellipse.getBasePlaneHolder())
				index = BASE_PLANE_DEPENDENT;

			referenceDependent.putInteger(index,"dependentIndex");
		}

		public  void addDependenceToReference(Object dependent, RoseObject referenceDependent, IReferenceFigureXYZ component)
		{
			EllipseXYZ ellipse = (EllipseXYZ)dependent;
			int index = referenceDependent.getInteger("dependentIndex");
			// The cast follows the index. Indices 0 to 2 need an IReferencePointXYZ and 3 needs an
			// IReferencePlaneXYZ; a mismatched component throws InvalidCastException.
			if (index == CENTER_DEPENDENT)
				((IReferencePointXYZ)component).addDependentPoint( ellipse.getCenterHolder() );				
			else if (index == MAJOR_RADIUS_DEPENDENT)
				((IReferencePointXYZ)component).addDependentPoint( ellipse.getMajorRadiusHolder() );	
			else if (index == MINOR_RADIUS_DEPENDENT)
				((IReferencePointXYZ)component).addDependentPoint( ellipse.getMinorRadiusHolder() );	
			else if (index == BASE_PLANE_DEPENDENT)
				((IReferencePlaneXYZ)component).addDependentPlaneHolder( ellipse.getBasePlaneHolder() );
		}

        public override void exportObject(RoseObject entity, object source) 
        {
			//export compontent itself
			base.exportObject( entity, source );
        }

		public override EllipticalFigureXYZ newImportEllipticalFigure(RoseObject entity, 
			PlaneXYZ basePlane, PointXYZ center, PointXYZ majorRadiusPoint, PointXYZ minorRadiusPoint)
		{
			// The constructor takes only the three points, so the base plane is set on the ellipse
			// afterwards.
			EllipseXYZ ellipse = new EllipseXYZ(center, majorRadiusPoint, minorRadiusPoint);
			ellipse.setBasePlane(basePlane);
			return ellipse;
		}
	}
}
