/*
 * Shared base for the circle and arc sponsors. Export writes the figure's center and radius
 * holders as referenced entities. The two-argument import fills those holders on a figure the
 * subclass has already constructed. Subclasses supply the one-argument importObject that creates
 * the concrete figure.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.lang;
using System;
namespace com.renvonix.design.rose.v2
{
	public abstract class CircularFigureSponsorUVV2:ConversionSponsor
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public CircularFigureSponsorUVV2(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName):base(converter, sponsorClass, entityName)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			CircularFigureUV circularFigure = (CircularFigureUV) source;
			entity.putObject(getExportObject(circularFigure.getCenterHolder()), "centerHolder");
			entity.putObject(getExportObject(circularFigure.getRadiusHolder()), "radiusHolder");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  importObject(RoseObject entity, CircularFigureUV circularFigure)
		{
			circularFigure.setCenterHolder((OwnedPointHolderUV) getImportObject(entity.getObject("centerHolder")));
			// The radius is imported as an OwnedDoubleValueHolder, so the stored radius entity
			// must convert to that type or the cast fails.
			circularFigure.setRadiusHolder((OwnedDoubleValueHolder) getImportObject(entity.getObject("radiusHolder")));
		}
	}
}
