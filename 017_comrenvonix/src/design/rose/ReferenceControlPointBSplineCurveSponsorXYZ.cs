/*
 * Imports and exports control-point XYZ reference B-spline curves. It relies on
 * ReferenceBSplineCurveSponsorXYZ for every field, and only picks
 * ApplicationControlPointBSplineCurveXYZ as the object built on import.
 */
namespace com.renvonix.design.rose
{
	using com.ms.vjsharp.cor;
	using com.renvonix.dcm;
	using com.renvonix.geometry;
	using com.renvonix.rose;
	using com.renvonix.constraint;
	using java.lang;
	
	public sealed class ReferenceControlPointBSplineCurveSponsorXYZ : ReferenceBSplineCurveSponsorXYZ
	{
		[JavaFlags(0)]
		public ReferenceControlPointBSplineCurveSponsorXYZ(STEPConverter converter): base(converter, Class.FromType(typeof(com.renvonix.constraint.IReferenceControlPointBSplineCurveXYZ)), "ReferenceControlPointBSplineCurveXYZ")
		{
		}
		
		[JavaFlags(0x4)]
		override public void  exportObject(RoseObject entity, object source)
		{
			
			// Adds nothing to the base export, which writes the curve, the first dependent,
			// isFixed and the context.
			base.exportObject(entity, source);
		}
		
		[JavaFlags(0x4)]
		override public ApplicationBSplineCurveXYZ importSpline(RoseObject entity, BSplineCurveXYZ splineFigure, DimensionSystemAdapterXYZ context, BSplineCurveXYZ dependentSplineFigure)
		{
			
			ApplicationBSplineCurveXYZ appBSpline = new ApplicationControlPointBSplineCurveXYZ(context, splineFigure);
			// A null dependent curve, meaning the entity had none, is simply not attached.
			if (dependentSplineFigure != null)
			{
				appBSpline.addDependentBSplineCurveXYZ(dependentSplineFigure);
			}
			return appBSpline;
		}
	}
}
