/*
 * Rebuilds a PlaneXYZ from three referenced entities, origin, normal and uVector, each converted
 * by its own sponsor through getImportObject. Export writes nothing.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using System;
namespace com.renvonix.design.rose.v1
{
	public sealed class PlaneSponsorXYZV1:ConversionSponsor
	{
		public PlaneSponsorXYZV1(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(PlaneXYZ)), "PlaneXYZ")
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
			// The casts require the referenced entities to import as PointXYZ and VectorXYZ.
			PointXYZ origin = (PointXYZ) getImportObject(entity.getObject("origin"));
			VectorXYZ normal = (VectorXYZ) getImportObject(entity.getObject("normal"));
			VectorXYZ uVector = (VectorXYZ) getImportObject(entity.getObject("uVector"));
			return new PlaneXYZ(origin, normal, uVector);
		}
	}
}
