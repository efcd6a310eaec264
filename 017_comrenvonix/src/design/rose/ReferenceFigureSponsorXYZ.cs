/*
 * Base for XYZ reference figure sponsors. Export writes isFixed and the constraint context. The
 * sealed importObject delegates construction to importReferenceFigure and applies the stored fixed
 * flag to whatever figure it returns.
 */
namespace com.renvonix.design.rose
{
	using com.ms.vjsharp.cor;
	using com.renvonix.dcm;
	using com.renvonix.geometry;
	using com.renvonix.rose;
	using com.renvonix.constraint;
	using java.lang;
	using System;
	
	public abstract class ReferenceFigureSponsorXYZ : ConversionSponsor
	{
		[JavaFlags(0)]
		public ReferenceFigureSponsorXYZ(STEPConverter converter, Class sponsorClass, string entityName): base(converter, sponsorClass, entityName)
		{
		}
		
		[JavaFlags(0x4)]
		override public void  exportObject(RoseObject entity, object source)
		{
			
			ApplicationGeometryXYZ refFigure = (ApplicationGeometryXYZ) source;
			
			// Subclasses call this first and then add their own geometry attributes.
			entity.putBoolean(refFigure.isFixed(), "isFixed");
			entity.putObject(getExportObject(refFigure.getConstraintContext()), "constraintContext");
		}
		
		[JavaFlags(0x14)]
		sealed override public object importObject(RoseObject entity)
		{
			
			ApplicationGeometryXYZ refFigure = importReferenceFigure(entity);
			
			// A null figure is returned as it is, without applying isFixed.
			if (refFigure != null)
			{
				refFigure.preApplyFixed(entity.getBoolean("isFixed"));
			}
			return refFigure;
		}
		
		/// <summary>
		/// Builds the figure from the entity, or returns null.
		/// </summary>
		[JavaFlags(0x404)]
		abstract public ApplicationGeometryXYZ importReferenceFigure(RoseObject entity);
	}
}
