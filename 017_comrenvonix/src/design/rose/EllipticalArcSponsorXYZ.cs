/*
 * Converts an EllipticalArcXYZ by way of the shared elliptical-figure XYZ sponsor. Export adds the
 * start point, the end point and the right-hand-rule flag to the base attributes. Import runs in
 * two steps: importEllipticalArcData reads those three values into instance fields, then
 * newImportEllipticalFigure builds the arc from them together with the plane and points supplied
 * by the base. The dependent-index methods number six holders, with index 5 for the base plane.
 * Unlike the UV arc, start and end are not swapped by handedness.
 */
using System;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.constraint;

namespace com.renvonix.design.rose
{
	public sealed class EllipticalArcSponsorXYZ : EllipticalFigureSponsorXYZ, IReferenceDependentXYZ
	{
		private static int CENTER_DEPENDENT       = 0;
		private static int MAJOR_RADIUS_DEPENDENT = 1;
		private static int MINOR_RADIUS_DEPENDENT = 2;
		private static int START_DEPENDENT        = 3;
		private static int END_DEPENDENT          = 4;
		/// <summary>
		/// Index 5 is the only plane holder. It is linked through IReferencePlaneXYZ; all the
		/// others go through IReferencePointXYZ.
		/// </summary>
		private static int BASE_PLANE_DEPENDENT	  = 5;

		public EllipticalArcSponsorXYZ(STEPConverter converter) 
			: base(converter, java.lang.Class.FromType(typeof(EllipticalArcXYZ)), "EllipticalArcXYZ")
		{
		}

		//IReferenceDependentXYZ
		public  void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
		{
			EllipticalArcXYZ arc = (EllipticalArcXYZ)holder.getOwner();
			// -1 remains when no holder matches, and addDependenceToReference then does nothing.
			int index = -1;
			if (holder == arc.getCenterHolder())
				index = CENTER_DEPENDENT;
			else if (holder == arc.getMajorRadiusHolder())
				index = MAJOR_RADIUS_DEPENDENT;
			else if (holder == arc.getMinorRadiusHolder())
				index = MINOR_RADIUS_DEPENDENT;
			else if (holder == arc.getStartHolder())
				index = START_DEPENDENT;
			else if (holder == arc.getEndHolder())
				index = END_DEPENDENT;
			else if (holder == arc.getBasePlaneHolder())
				index = BASE_PLANE_DEPENDENT;

			referenceDependent.putInteger(index,"dependentIndex");
		}

		public  void addDependenceToReference(Object dependent, RoseObject referenceDependent, IReferenceFigureXYZ component)
		{
			EllipticalArcXYZ arc = (EllipticalArcXYZ)dependent;
			int index = referenceDependent.getInteger("dependentIndex");

			// The component cast follows the index. A point component given for index 5, or a
			// plane component for indices 0 to 4, throws InvalidCastException.
			if (index == CENTER_DEPENDENT)
				((IReferencePointXYZ)component).addDependentPoint( arc.getCenterHolder() );				
			else if (index == MAJOR_RADIUS_DEPENDENT)
				((IReferencePointXYZ)component).addDependentPoint( arc.getMajorRadiusHolder() );	
			else if (index == MINOR_RADIUS_DEPENDENT)
				((IReferencePointXYZ)component).addDependentPoint( arc.getMinorRadiusHolder() );	
			else if (index == START_DEPENDENT)
				((IReferencePointXYZ)component).addDependentPoint( arc.getStartHolder() );	
			else if (index == END_DEPENDENT)
				((IReferencePointXYZ)component).addDependentPoint( arc.getEndHolder() );	
			else if (index == BASE_PLANE_DEPENDENT)
				((IReferencePlaneXYZ)component).addDependentPlaneHolder( arc.getBasePlaneHolder() );	
		}

        public override void exportObject(RoseObject entity, object source) 
        {
            base.exportObject(entity, source);
			EllipticalArcXYZ arc = (EllipticalArcXYZ)source;
			// The point values themselves are exported under keys named "startHolder" and
			// "endHolder". importEllipticalArcData reads the same keys back as PointXYZ.
			entity.putObject(getExportObject(arc.getStart()), "startHolder");
			entity.putObject(getExportObject(arc.getEnd()), "endHolder");
			entity.putBoolean(arc.isRightHandRule(), "rightHandRule");
            
        }

		public override EllipticalFigureXYZ newImportEllipticalFigure(RoseObject entity, 
			PlaneXYZ basePlane, PointXYZ center, PointXYZ majorRadiusPoint, PointXYZ minorRadiusPoint)
		{
			//import needed values before construction
			importEllipticalArcData(entity);

			// startPoint, endPoint and rightHandRule must already be filled by the call just
			// above, or this builds the arc from stale or default values.
			EllipticalArcXYZ arc = new EllipticalArcXYZ(center, majorRadiusPoint, minorRadiusPoint, startPoint, endPoint, rightHandRule);
			arc.setBasePlane(basePlane);
			return arc;
		}

		/// <summary>
		/// Stores its results in instance fields rather than returning them, so it must run
		/// immediately before construction on each import.
		/// </summary>
		private void importEllipticalArcData(RoseObject entity)
		{
			startPoint = (PointXYZ)getImportObject(entity.getObject("startHolder"));
			endPoint = (PointXYZ)getImportObject(entity.getObject("endHolder"));
			rightHandRule = entity.getBoolean("rightHandRule");
		}

		/// <summary>
		/// These fields hold the last imported arc's values and are shared by every import that
		/// goes through this sponsor instance.
		/// </summary>
		private PointXYZ startPoint;
		private PointXYZ endPoint;
		private bool rightHandRule;

	}
}
