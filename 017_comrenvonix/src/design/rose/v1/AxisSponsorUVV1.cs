/*
 * Imports an AxisUV entity by combining its imported origin point and direction vector into a new
 * AxisUV; export is a no-op.
 */
using System;
using vjnet = com.ms.vjsharp;
using com.renvonix.rose;
using com.renvonix.dcm;

namespace com.renvonix.design.rose.v1
{	
	/// <summary> V1 : AxisUV Importer</summary>
	
	public sealed class AxisSponsorUVV1:ConversionSponsor
	{
		public AxisSponsorUVV1(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.geometry.AxisUV)),"AxisUV")
		{
		}
		
		[vjnet.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
		}
		
		[vjnet.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{					
			// Both casts throw if the referenced entities import as other types.
			com.renvonix.geometry.PointUV origin = (com.renvonix.geometry.PointUV) getImportObject(entity.getObject("origin"));
			com.renvonix.geometry.VectorUV direction = (com.renvonix.geometry.VectorUV) getImportObject(entity.getObject("direction"));
			System.Object aAxis = new com.renvonix.geometry.AxisUV(origin, direction);
			
			return aAxis;
		}
	}
}
