/*
 * Converts offset-point producers, which hold a point proxy plus three coordinate parameters, to
 * and from STEP entities. Export writes the coordinates as separate "x", "y" and "z" attributes
 * and the proxy as "point1Proxy". Import rebuilds a three-element array in that same order,
 * constructs the producer with the proxy first and the coordinates second, and attaches it to the
 * workspace being imported.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.rose;
using com.renvonix.parametrics.server;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
	[JavaFlags(32)]
	public class OffsetPointProducerSponsor:ReferenceGeometryProducerSponsor
	{
		[JavaFlags(0)]
		public OffsetPointProducerSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.OffsetPointProducer)), "OffsetPointProducer")
		{
		}
		
		[JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			OffsetPointProducer producer = (OffsetPointProducer) source;

			// The array is read at fixed indices 0, 1 and 2, so it must hold at least three
			// entries; index 0 becomes "x", 1 becomes "y" and 2 becomes "z".
			DoubleParameter[] coords = (DoubleParameter[]) producer.getCoordinates();
			entity.putObject(this.getExportObject(coords[0]), "x");
			entity.putObject(this.getExportObject(coords[1]), "y");
			entity.putObject(this.getExportObject(coords[2]), "z");
			
			OperationTargetProxy pointProxy = producer.getPointProxy();
			entity.putObject(this.getExportObject(pointProxy), "point1Proxy");
		}	
	
		[JavaFlags(20)]
		public sealed override System.Object importObject(RoseObject entity)
		{
			DesignWorkspaceSponsor wsSponsor = (DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace");
			DesignWorkspace workspace = wsSponsor.getCurrentImportWorkspace();

			// Filling the slots in x, y, z order makes index 0 on import match index 0 on export.
			DoubleParameter[] coordinates = new DoubleParameter[3];
			coordinates[0] = (DoubleParameter) this.getImportObject(entity.getObject("x"));
			coordinates[1] = (DoubleParameter) this.getImportObject(entity.getObject("y"));
			coordinates[2] = (DoubleParameter) this.getImportObject(entity.getObject("z"));

			OperationTargetProxy pointProxy = (OperationTargetProxy) this.getImportObject(entity.getObject("point1Proxy"));
			
			ReferenceGeometryProducer producer = new OffsetPointProducer(pointProxy, coordinates);
			producer.setWorkspace(workspace);
			return producer;
		}
	}
}
