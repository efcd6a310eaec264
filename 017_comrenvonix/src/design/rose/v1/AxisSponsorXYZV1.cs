/*
 * Imports an AxisXYZ entity as a new AxisXYZ built from its imported origin point and direction
 * vector; export is a no-op.
 */
using System;
using vjnet = com.ms.vjsharp;
using com.renvonix.rose;
using com.renvonix.dcm;

namespace com.renvonix.design.rose.v1
{	
	/// <summary> V1 : AxisXYZ Importer</summary>
	
	public sealed class AxisSponsorXYZV1: ConversionSponsor
	{
		public AxisSponsorXYZV1(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.geometry.AxisXYZ)), "AxisXYZ")
		{
		}
		
		[vjnet.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
		}
		
		[vjnet.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{					
			// The origin must import as a PointXYZ and the direction as a VectorXYZ, or the casts
			// throw.
			com.renvonix.geometry.PointXYZ origin = (com.renvonix.geometry.PointXYZ) getImportObject(entity.getObject("origin"));
			com.renvonix.geometry.VectorXYZ direction = (com.renvonix.geometry.VectorXYZ) getImportObject(entity.getObject("direction"));
			System.Object aAxis = new com.renvonix.geometry.AxisXYZ(origin, direction);
			
			return aAxis;
		}
	}
}
