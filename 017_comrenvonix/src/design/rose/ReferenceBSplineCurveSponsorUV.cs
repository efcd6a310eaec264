/*
 * Converts UV reference B-spline curves to and from ReferenceBSplineCurveUV STEP entities. The
 * curve geometry is added to the isFixed and constraintContext fields that
 * ReferenceFigureSponsorUV handles.
 */
namespace com.renvonix.design.rose
{
	using com.ms.vjsharp.cor;
	using com.renvonix.constraint.server;
	using com.renvonix.dcm;
	using com.renvonix.geometry;
	using com.renvonix.rose;
	using com.renvonix.constraint;
	using java.lang;
	using System;
	
	public sealed class ReferenceBSplineCurveSponsorUV : ReferenceFigureSponsorUV
	{
		[JavaFlags(0)]
		public ReferenceBSplineCurveSponsorUV(STEPConverter converter): base(converter, Class.FromType(typeof(com.renvonix.constraint.IReferenceBSplineCurveUV)), "ReferenceBSplineCurveUV")
		{
		}
		
		[JavaFlags(0x4)]
		override public void  exportObject(RoseObject entity, object source)
		{
			
			base.exportObject(entity, source);
			ReferenceBSplineCurveUV rc = (ReferenceBSplineCurveUV) source;
			
			// Only the curve is written here, because the base call has already stored isFixed and
			// the context.
			entity.putObject(getExportObject(rc.getBSpline()), "bsplineCurve");
		}
		
		[JavaFlags(0x4)]
		override public ReferenceFigureUV importReferenceFigure(RoseObject entity)
		{
			
			// The figure is built from the imported curve and context.
			// ReferenceFigureSponsorUV.importObject applies isFixed to it afterwards.
			BSplineCurveUV bspline = (BSplineCurveUV) getImportObject(entity.getObject("bsplineCurve"));
			DimensionSystemAdapterUV sa = (DimensionSystemAdapterUV) getImportObject(entity.getObject("constraintContext"));
			
			ReferenceFigureUV figure = new DCMReferenceBSplineCurveUV(sa, bspline);
			
			return figure;
		}
	}
}
