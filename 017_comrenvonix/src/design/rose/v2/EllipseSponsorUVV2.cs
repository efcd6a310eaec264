/*
 * Imports an EllipseUV by creating an empty ellipse and letting the elliptical-figure base fill
 * its center and both radius holders; export is inherited from that base.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using com.fenvovio.jgl;
using System;
namespace com.renvonix.design.rose.v2
{
	public sealed class EllipseSponsorUVV2:EllipticalFigureSponsorUVV2
	{
		public EllipseSponsorUVV2(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(EllipseUV)), "EllipseUV")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			EllipseUV ellipse = new EllipseUV();
			base.importObject(entity, ellipse);
			return ellipse;
		}
	}
}
