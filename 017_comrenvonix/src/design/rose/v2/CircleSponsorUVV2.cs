/*
 * Imports a CircleUV by creating an empty circle and letting the circular-figure base set its
 * center and radius holders; export uses the base implementation.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using com.fenvovio.jgl;
using System;
namespace com.renvonix.design.rose.v2
{
	public sealed class CircleSponsorUVV2:CircularFigureSponsorUVV2
	{
		public CircleSponsorUVV2(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(CircleUV)), "CircleUV")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			CircleUV circle = new CircleUV();
			base.importObject(entity, circle);
			return circle;
		}
	}
}
