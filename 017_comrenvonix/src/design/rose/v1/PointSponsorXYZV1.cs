/*
 * Imports a PointXYZ by reading the x, y and z doubles directly from the entity and passing them
 * to the constructor in that order; export writes nothing.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using System;
namespace com.renvonix.design.rose.v1
{
	public sealed class PointSponsorXYZV1:ConversionSponsor
	{
		public PointSponsorXYZV1(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(PointXYZ)), "PointXYZ")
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
			return new PointXYZ(x, y, z);
		}
	}
}
