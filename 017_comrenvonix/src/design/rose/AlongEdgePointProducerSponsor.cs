/*
 * Converts along-edge point producers. The edge proxy is written as a nested object under
 * "edgeProxy1" and the ratio as a double, and import reads both back into a new producer.
 */
namespace com.renvonix.design.rose {
	public class AlongEdgePointProducerSponsor : com.renvonix.design.rose.ReferenceGeometryProducerSponsor {
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public AlongEdgePointProducerSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.AlongEdgePointProducer)), "AlongEdgePointProducer") {
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
			com.renvonix.design.server.AlongEdgePointProducer producer = ((com.renvonix.design.server.AlongEdgePointProducer)(source));
			com.renvonix.design.ops.OperationTargetProxy edgeProxy = producer.getEdgeProxy();
			entity.putObject(getExportObject(edgeProxy), "edgeProxy1");
			entity.putDouble(producer.getRatio(), "ratio");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override object importObject(com.renvonix.rose.RoseObject entity) {
			// Import needs the DesignWorkspace sponsor's current import workspace. The producer is
			// bound to that workspace after construction, because the constructor takes only the
			// proxy and the ratio.
			com.renvonix.design.rose.DesignWorkspaceSponsor workspaceSponsor = ((com.renvonix.design.rose.DesignWorkspaceSponsor)(getConversionSponsor("DesignWorkspace")));
			com.renvonix.design.server.DesignWorkspace workspace = workspaceSponsor.getCurrentImportWorkspace();
			com.renvonix.design.ops.OperationTargetProxy edgeProxy = ((com.renvonix.design.ops.OperationTargetProxy)(getImportObject(entity.getObject("edgeProxy1"))));
			double ratio = entity.getDouble("ratio");
			com.renvonix.design.server.ReferenceGeometryProducer producer = new com.renvonix.design.server.AlongEdgePointProducer(edgeProxy, ratio);
			producer.setWorkspace(workspace);
			return producer;
		}
	}
}
