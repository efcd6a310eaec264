/*
 * Converts CircularArcUV in both directions. Export writes the base center and radius holders,
 * then the end and start holders and the right-hand-rule flag. Import reads the same attribute
 * names back after the base has filled center and radius.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using com.fenvovio.jgl;
using System;
namespace com.renvonix.design.rose.v2
{
	public sealed class CircularArcSponsorUVV2:CircularFigureSponsorUVV2
	{
		public CircularArcSponsorUVV2(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(CircularArcUV)), "CircularArcUV")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			CircularArcUV circularArc = (CircularArcUV) source;
			entity.putObject(getExportObject(circularArc.getEndHolder()), "endHolder");
			entity.putObject(getExportObject(circularArc.getStartHolder()), "startHolder");
			// Import reads exactly these attribute names, so renaming one on either side breaks
			// the round trip.
			entity.putBoolean(circularArc.isRightHandRule(), "rightHandRule");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			CircularArcUV circularArc = new CircularArcUV();
			base.importObject(entity, circularArc);
			circularArc.setEndHolder((OwnedPointHolderUV) getImportObject(entity.getObject("endHolder")));
			circularArc.setStartHolder((OwnedPointHolderUV) getImportObject(entity.getObject("startHolder")));
			circularArc.setRightHandRule(entity.getBoolean("rightHandRule"));
			return circularArc;
		}
	}
}
