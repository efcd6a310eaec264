/*
 * Converts EllipticalArcUV in both directions on top of the elliptical-figure base. Export adds
 * the start and end holders and the right-hand-rule flag after the center and radius holders.
 * Import reads the same names back after the base has filled center and radii.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using com.fenvovio.jgl;
using System;
namespace com.renvonix.design.rose.v2
{
	public sealed class EllipticalArcSponsorUVV2:EllipticalFigureSponsorUVV2
	{
		public EllipticalArcSponsorUVV2(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(EllipticalArcUV)), "EllipticalArcUV")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			EllipticalArcUV ellipticalArc = (EllipticalArcUV) source;
			entity.putObject(getExportObject(ellipticalArc.getStartHolder()), "startHolder");
			entity.putObject(getExportObject(ellipticalArc.getEndHolder()), "endHolder");
			// Import reads these values by attribute name, not by position, so export may write
			// them in any order as long as the names match.
			entity.putBoolean(ellipticalArc.isRightHandRule(), "rightHandRule");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			EllipticalArcUV ellipticalArc = new EllipticalArcUV();
			base.importObject(entity, ellipticalArc);
			ellipticalArc.setStartHolder((OwnedPointHolderUV) getImportObject(entity.getObject("startHolder")));
			ellipticalArc.setEndHolder((OwnedPointHolderUV) getImportObject(entity.getObject("endHolder")));
			ellipticalArc.setRightHandRule(entity.getBoolean("rightHandRule"));
			return ellipticalArc;
		}
	}
}
