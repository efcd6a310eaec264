/*
 * Imports a VectorXYZ from the entity's x, y and z doubles, the same attribute layout the PointXYZ
 * sponsor reads, but constructs a vector. Export writes nothing.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using System;
namespace com.renvonix.design.rose.v1
{
	public sealed class VectorSponsorXYZV1:ConversionSponsor
	{
		public VectorSponsorXYZV1(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(VectorXYZ)), "VectorXYZ")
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
			double x = entity.getDouble("x");
			double y = entity.getDouble("y");
			double z = entity.getDouble("z");
			return new VectorXYZ(x, y, z);
		}
	}
}
