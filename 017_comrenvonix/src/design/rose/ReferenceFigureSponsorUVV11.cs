/*
 * Base for sponsors that import two-dimensional reference figures. Subclasses build the figure in
 * importReferenceFigure, and the sealed importObject then applies the entity's isFixed flag to the
 * figure's geometry before returning it. Export is a no-op.
 */
using System;
using vjnet = com.ms.vjsharp;
using com.renvonix.rose;
using com.renvonix.dcm;

namespace com.renvonix.design.rose
{
	
	/// V11 : Server-side ReferenceFigure Importer
	
	public abstract class ReferenceFigureSponsorUVV11 : com.renvonix.rose.ConversionSponsor
	{
		[vjnet.cor.JavaFlags(1028)]
		public abstract com.renvonix.constraint.server.ReferenceFigureUV importReferenceFigure(RoseObject entity);
		
		
		[vjnet.cor.JavaFlags(0)]
		public ReferenceFigureSponsorUVV11(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName):base(converter, sponsorClass, entityName)
		{
		}
		
		
		[vjnet.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
		}
		
		
		/// <summary>
		/// The subclass's figure is cast to IApplicationGeometryHolderUV to reach its geometry, so
		/// every figure it returns must implement that interface.
		/// </summary>
		[vjnet.cor.JavaFlags(20)]
		public sealed override System.Object importObject(RoseObject entity)
		{
			com.renvonix.constraint.server.ReferenceFigureUV refFig = importReferenceFigure(entity);
			((IApplicationGeometryHolderUV) refFig).getGeometry().preApplyFixed(entity.getBoolean("isFixed"));
			return refFig;
		}
	}
}
