/*
 * Imports a VectorUV from the u and v doubles stored on the entity, reading the same attributes as
 * the PointUV sponsor but building a vector. Export writes nothing.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using System;
namespace com.renvonix.design.rose.v1
{
	public class VectorSponsorUVV1:ConversionSponsor
	{
		public VectorSponsorUVV1(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(VectorUV)), "VectorUV")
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
			return new VectorUV(u, v);
		}
	}
}
