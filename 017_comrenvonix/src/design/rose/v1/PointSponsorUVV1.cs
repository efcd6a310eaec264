/*
 * Imports a PointUV by reading the u and v doubles straight from the entity; the export override
 * writes nothing, so this sponsor only reads stored points.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using System;
namespace com.renvonix.design.rose.v1
{
	public sealed class PointSponsorUVV1:ConversionSponsor
	{
		public PointSponsorUVV1(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(PointUV)), "PointUV")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			double u = entity.getDouble("u");
			double v = entity.getDouble("v");
			return new PointUV(u, v);
		}
	}
}
