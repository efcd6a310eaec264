/*
 * Base for sponsors that import three-dimensional reference figures. Subclasses create the figure
 * in importReferenceFigure; the sealed importObject applies the entity's isFixed flag and returns
 * the figure. Export is a no-op.
 */
using System;
using vjnet = com.ms.vjsharp;
using com.renvonix.rose;
using com.renvonix.dcm;

namespace com.renvonix.design.rose
{
	
	/// V11 : Server-side ReferenceFigure Importer
	
	public abstract class ReferenceFigureSponsorXYZV11 : com.renvonix.rose.ConversionSponsor
	{
		[vjnet.cor.JavaFlags(1028)]
		public abstract ApplicationGeometryXYZ importReferenceFigure(RoseObject entity);
		
		
		[vjnet.cor.JavaFlags(0)]
		public ReferenceFigureSponsorXYZV11(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName):base(converter, sponsorClass, entityName)
		{
		}
		
		
		[vjnet.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
		}
		
		
		/// <summary>
		/// A null figure from the subclass is returned as is, with no isFixed call.
		/// </summary>
		[vjnet.cor.JavaFlags(20)]
		public sealed override System.Object importObject(RoseObject entity)
		{
			ApplicationGeometryXYZ refFig = importReferenceFigure(entity);
			if (refFig != null)
			{
				refFig.preApplyFixed(entity.getBoolean("isFixed"));
			}
			return refFig;
		}
	}
}
