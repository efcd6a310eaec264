/*
 * Converts offset-plane reference-geometry producers to and from STEP entities. Export writes the
 * plane proxy and the offset parameter under "planeProxy" and "offset". Import reads them back by
 * the same names, builds the producer and then attaches it to the workspace currently being
 * imported.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.rose;
using com.renvonix.parametrics.server;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
	[JavaFlags(32)]
	public class OffsetPlaneProducerSponsor:ConversionSponsor
	{
		[JavaFlags(0)]
		public OffsetPlaneProducerSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.OffsetPlaneProducer)), "OffsetPlaneProducer")
		{
		}
		
		[JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			OffsetPlaneProducer producer = (OffsetPlaneProducer) source;

			entity.putObject(this.getExportObject(producer.getPlaneProxy()),"planeProxy");
			entity.putObject(this.getExportObject(producer.getOffset()),"offset");
		}
		
		[JavaFlags(20)]
		public sealed override System.Object importObject(RoseObject entity)
		{
			DesignWorkspaceSponsor wsSponsor = (DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace");
			DesignWorkspace designWorkspace = wsSponsor.getCurrentImportWorkspace();
			
			// Both values come through getImportObject and must cast to the types shown, or the
			// import stops with a cast exception.
			OperationTargetProxy planeProxy = (OperationTargetProxy) this.getImportObject(entity.getObject("planeProxy"));
			DoubleParameter offset = (DoubleParameter) this.getImportObject(entity.getObject("offset"));
			
			ReferenceGeometryProducer producer = new OffsetPlaneProducer(planeProxy, offset);
			// The constructor takes no workspace, so it is set here before the producer is
			// returned.
			producer.setWorkspace(designWorkspace);
			return producer;
		}
	}
}
