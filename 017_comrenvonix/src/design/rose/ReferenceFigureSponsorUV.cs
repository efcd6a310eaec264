/*
 * Base for UV reference figure sponsors. Export writes isFixed and the constraint context. The
 * sealed importObject delegates construction to importReferenceFigure and then applies the stored
 * fixed flag to the result's geometry.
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
	
	public abstract class ReferenceFigureSponsorUV : ConversionSponsor
	{
		[JavaFlags(0)]
		public ReferenceFigureSponsorUV(STEPConverter converter, Class sponsorClass, string entityName): base(converter, sponsorClass, entityName)
		{
		}
		
		[JavaFlags(0x4)]
		override public void  exportObject(RoseObject entity, object source)
		{
			
			ReferenceFigureUV refFigure = (ReferenceFigureUV) source;
			
			// Subclasses call this first and then add their own geometry attributes.
			entity.putBoolean(refFigure.isFixed(), "isFixed");
			entity.putObject(getExportObject(refFigure.getConstraintContext()), "constraintContext");
		}
		
		[JavaFlags(0x14)]
		sealed override public object importObject(RoseObject entity)
		{
			
			// No null check is made here, so the returned figure must be non-null and must
			// implement IApplicationGeometryHolderUV for the next line to succeed.
			ReferenceFigureUV refFigure = importReferenceFigure(entity);
			global::System.Object figure = refFigure;
			
			((IApplicationGeometryHolderUV) figure).getGeometry().preApplyFixed(entity.getBoolean("isFixed"));
			
			return figure;
		}
		
		/// <summary>
		/// Builds the figure from the entity; importObject applies isFixed afterwards.
		/// </summary>
		[JavaFlags(0x404)]
		abstract public ReferenceFigureUV importReferenceFigure(RoseObject entity);
	}
}
