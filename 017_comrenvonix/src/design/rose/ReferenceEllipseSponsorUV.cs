/*
 * Converts UV reference ellipses to and from ReferenceEllipseUV STEP entities. It adds the ellipse
 * geometry to the isFixed and constraintContext fields written by ReferenceFigureSponsorUV.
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
	
	public sealed class ReferenceEllipseSponsorUV : ReferenceFigureSponsorUV
	{
		[JavaFlags(0)]
		public ReferenceEllipseSponsorUV(STEPConverter converter): base(converter, Class.FromType(typeof(com.renvonix.constraint.IReferenceEllipseUV)), "ReferenceEllipseUV")
		{
		}
		
		[JavaFlags(0x4)]
		override public void  exportObject(RoseObject entity, object source)
		{
			
			base.exportObject(entity, source);
			ReferenceEllipseUV er = (ReferenceEllipseUV) source;
			
			// Only the ellipse is added here, because the base call has already stored isFixed and
			// the context.
			entity.putObject(getExportObject(er.getEllipse()), "ellipse");
		}
		
		[JavaFlags(0x4)]
		override public ReferenceFigureUV importReferenceFigure(RoseObject entity)
		{
			
			// The figure is built from the imported ellipse and context.
			// ReferenceFigureSponsorUV.importObject applies isFixed afterwards.
			EllipseUV ellipse = (EllipseUV) getImportObject(entity.getObject("ellipse"));
			DimensionSystemAdapterUV sa = (DimensionSystemAdapterUV) getImportObject(entity.getObject("constraintContext"));
			
			ReferenceFigureUV figure = new DCMReferenceEllipseUV(sa, ellipse);
			
			return figure;
		}
	}
}
