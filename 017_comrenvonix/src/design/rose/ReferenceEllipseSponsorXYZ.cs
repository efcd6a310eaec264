/*
 * Converts XYZ reference ellipses to and from ReferenceEllipseXYZ STEP entities. It adds the
 * ellipse to the isFixed and constraintContext fields that ReferenceFigureSponsorXYZ handles.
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
	
	public sealed class ReferenceEllipseSponsorXYZ : ReferenceFigureSponsorXYZ
	{
		[JavaFlags(0)]
		public ReferenceEllipseSponsorXYZ(STEPConverter converter): base(converter, Class.FromType(typeof(com.renvonix.constraint.IReferenceEllipseXYZ)), "ReferenceEllipseXYZ")
		{
		}
		
		[JavaFlags(0x4)]
		override public void  exportObject(RoseObject entity, object source)
		{
			
			base.exportObject(entity, source);
			// Export casts only to the IReferenceEllipseXYZ interface, so any object implementing
			// it is accepted.
			IReferenceEllipseXYZ er = (IReferenceEllipseXYZ) source;
			
			entity.putObject(getExportObject(er.getEllipse()), "ellipse");
		}
		
		[JavaFlags(0x4)]
		override public ApplicationGeometryXYZ importReferenceFigure(RoseObject entity)
		{
			
			EllipseXYZ ellipse = (EllipseXYZ) getImportObject(entity.getObject("ellipse"));
			DimensionSystemAdapterXYZ sa = (DimensionSystemAdapterXYZ) getImportObject(entity.getObject("constraintContext"));
			
			// The figure is built from the imported ellipse and context.
			// ReferenceFigureSponsorXYZ.importObject applies isFixed afterwards.
			ApplicationGeometryXYZ figure = new ApplicationEllipseXYZ(sa, ellipse);
			
			return figure;
		}
	}
}
