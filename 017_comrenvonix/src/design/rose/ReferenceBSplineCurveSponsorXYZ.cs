/*
 * Shared export and import for XYZ reference B-spline curves, where subclasses pick the concrete
 * curve kind through importSpline. Export stores the curve and at most one dependent curve. Import
 * reads those back together with the constraint context and passes all three to importSpline,
 * which builds the application object.
 */
namespace com.renvonix.design.rose
{
	using com.ms.vjsharp.cor;
	using com.renvonix.dcm;
	using com.renvonix.geometry;
	using com.renvonix.rose;
	using com.fenvovio.jgl;
	using java.lang;
	using java.util;
	
	public abstract class ReferenceBSplineCurveSponsorXYZ : ReferenceFigureSponsorXYZ
	{
		[JavaFlags(0)]
		public ReferenceBSplineCurveSponsorXYZ(STEPConverter converter, Class sponsorClass, string entityName): base(converter, sponsorClass, entityName)
		{
		}
		
		[JavaFlags(0x4)]
		override public void  exportObject(RoseObject entity, object source)
		{
			
			base.exportObject(entity, source);
			ApplicationBSplineCurveXYZ app = (ApplicationBSplineCurveXYZ) source;
			
			entity.putObject(getExportObject(app.getBSpline()), "bsplineCurve");
			// Only the front element of the dependents sequence is written, and only when front
			// returns a non-null object.
			global::System.Object dependent = app.getDependents().front();
			if (dependent != null)
			{
				entity.putObject(getExportObject(dependent), "dependent");
			}
		}
		
		[JavaFlags(0x4)]
		override public ApplicationGeometryXYZ  importReferenceFigure(RoseObject entity)
		{
			
			BSplineCurveXYZ bspline = (BSplineCurveXYZ) getImportObject(entity.getObject("bsplineCurve"));
			DimensionSystemAdapterXYZ sa = (DimensionSystemAdapterXYZ) getImportObject(entity.getObject("constraintContext"));
			
			RoseObject dependentSpline = entity.getObject("dependent");
			BSplineCurveXYZ dependentCurve = null;
			// With no dependent attribute, dependentCurve stays null, and importSpline must accept
			// that.
			if (dependentSpline != null)
			{
				dependentCurve = (BSplineCurveXYZ) getImportObject(dependentSpline);
			}
			
			ApplicationGeometryXYZ figure = importSpline(entity, bspline, sa, dependentCurve);
			
			return figure;
		}
		
		/// <summary>
		/// Builds the concrete application curve. dependentSplineFigure is null when the entity had
		/// no dependent.
		/// </summary>
		[JavaFlags(0x404)]
		abstract public ApplicationBSplineCurveXYZ importSpline(RoseObject entity, BSplineCurveXYZ splineFigure, DimensionSystemAdapterXYZ context, BSplineCurveXYZ dependentSplineFigure);
	}
}
