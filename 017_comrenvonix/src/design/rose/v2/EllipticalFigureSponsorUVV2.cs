/*
 * Shared base for the ellipse and elliptical-arc sponsors. Export writes the center and the major
 * and minor radius holders as referenced entities. The two-argument import sets those three
 * holders on a figure the subclass has already constructed.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.lang;
using System;
namespace com.renvonix.design.rose.v2
{
	public abstract class EllipticalFigureSponsorUVV2:ConversionSponsor
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public EllipticalFigureSponsorUVV2(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName):base(converter, sponsorClass, entityName)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			EllipticalFigureUV ellipticalFigure = (EllipticalFigureUV) source;
			entity.putObject(getExportObject(ellipticalFigure.getCenterHolder()), "centerHolder");
			entity.putObject(getExportObject(ellipticalFigure.getMajorRadiusHolder()), "majorRadiusHolder");
			entity.putObject(getExportObject(ellipticalFigure.getMinorRadiusHolder()), "minorRadiusHolder");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  importObject(RoseObject entity, EllipticalFigureUV figure)
		{
			figure.setCenterHolder((OwnedPointHolderUV) getImportObject(entity.getObject("centerHolder")));
			// Both radii are imported as OwnedPointHolderUV, not as a double holder like the
			// circular radius. The stored radius entities must therefore convert to point holders,
			// or the cast fails.
			figure.setMajorRadiusHolder((OwnedPointHolderUV) getImportObject(entity.getObject("majorRadiusHolder")));
			figure.setMinorRadiusHolder((OwnedPointHolderUV) getImportObject(entity.getObject("minorRadiusHolder")));
		}
	}
}
