/*
 * Imports and exports interpolated XYZ reference B-spline curves. It extends the base curve fields
 * with the list of reference points the curve passes through. On import, those points are gathered
 * into a sequence and handed, with the curve and context, to a new
 * ApplicationInterpolatedBSplineCurveXYZ.
 */
namespace com.renvonix.design.rose
{
	using com.ms.vjsharp.cor;
	using com.renvonix.dcm;
	using com.renvonix.geometry;
	using com.renvonix.rose;
	using com.renvonix.constraint;
	using com.fenvovio.jgl;
	using java.lang;
	
	public sealed class ReferenceInterpolatedBSplineCurveSponsorXYZ : ReferenceBSplineCurveSponsorXYZ
	{
		[JavaFlags(0)]
		public ReferenceInterpolatedBSplineCurveSponsorXYZ(STEPConverter converter): base(converter, Class.FromType(typeof(com.renvonix.constraint.IReferenceInterpolatedBSplineCurveXYZ)), "ReferenceInterpolatedBSplineCurveXYZ")
		{
		}
		[JavaFlags(0x4)]
		override public void  exportObject(RoseObject entity, object source)
		{
			
			base.exportObject(entity, source);
			ApplicationInterpolatedBSplineCurveXYZ apcshp = (ApplicationInterpolatedBSplineCurveXYZ) source;
			
			// The interpolated points are written as an aggregate of ReferencePointXYZ entities
			// under interpolatedPoints, and importSpline reads them back from there.
			entity.putAggregate(newExportAggregate("ReferencePointXYZ", apcshp.getInterpolatedAppGeometry()), "interpolatedPoints");
		}
		
		[JavaFlags(0x4)]
		override public ApplicationBSplineCurveXYZ importSpline(RoseObject entity, BSplineCurveXYZ splineFigure, DimensionSystemAdapterXYZ context, BSplineCurveXYZ dependentSplineFigure)
		{
			
			// getCount is called directly, so the interpolatedPoints aggregate must be present.
			RoseAggregate pPointsOnSpline = entity.getAggregate("interpolatedPoints");
			int nPointsOnSpline = pPointsOnSpline.getCount();
			Sequence pointsOnSpline = new Array();
			for (int i = 0; i < nPointsOnSpline; i++)
			{
				RoseObject pointOnSpline = pPointsOnSpline.getObject(i);
				IReferencePointXYZ refPoint = (IReferencePointXYZ) getImportObject(pointOnSpline);
				
				// Points that import as null are dropped, so the sequence can be shorter than the
				// aggregate. For example, 4 entries with one null give 3 points.
				if (refPoint != null)
				{
					pointsOnSpline.add(refPoint);
				}
			}
			ApplicationBSplineCurveXYZ appBSpline = new ApplicationInterpolatedBSplineCurveXYZ(context, splineFigure, pointsOnSpline);
			// A null dependent curve, meaning the entity had none, is simply not attached.
			if (dependentSplineFigure != null)
			{
				appBSpline.addDependentBSplineCurveXYZ(dependentSplineFigure);
			}
			return appBSpline;
		}
	}
}
