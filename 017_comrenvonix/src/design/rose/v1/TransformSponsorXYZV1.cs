/*
 * Imports a TransformXYZ from twelve doubles named m00 through m32, four rows of three columns,
 * and passes them to the constructor row by row in that same order. Export writes nothing.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using System;
namespace com.renvonix.design.rose.v1
{
	public sealed class TransformSponsorXYZV1:ConversionSponsor
	{
		public TransformSponsorXYZV1(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(TransformXYZ)), "TransformXYZ")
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
			double m00 = entity.getDouble("m00");
			double m01 = entity.getDouble("m01");
			double m02 = entity.getDouble("m02");
			double m10 = entity.getDouble("m10");
			double m11 = entity.getDouble("m11");
			double m12 = entity.getDouble("m12");
			double m20 = entity.getDouble("m20");
			double m21 = entity.getDouble("m21");
			double m22 = entity.getDouble("m22");
			double m30 = entity.getDouble("m30");
			double m31 = entity.getDouble("m31");
			double m32 = entity.getDouble("m32");
			// Argument order matters here: swapping a pair such as m01 and m10 would silently
			// transpose part of the matrix.
			return new TransformXYZ(m00, m01, m02, m10, m11, m12, m20, m21, m22, m30, m31, m32);
		}
	}
}
