/*
 * Converts an unbend operation to and from an entity. Export first lets the topology-operation
 * base write its fields, then adds the aggregate of target proxies and the fixed topology under
 * referenceFaceProxy. Import reads both back and builds the operation in the current import
 * workspace.
 */
namespace com.renvonix.design.rose
{
	using System;
	using com.ms.vjsharp.cor;

	using com.fenvovio.jgl;
	using java.lang;

	using Array = com.fenvovio.jgl.Array;

	using com.renvonix.design.ops;
	using com.renvonix.design.server;
	using com.renvonix.rose;
	using com.renvonix.utils;


	public class UnbendOperationSponsor : TopologyOperationSponsor
	{
		[JavaFlags(0)]
		public UnbendOperationSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.UnbendOperation)), "UnbendOperation")
		{
		}
		[JavaFlags(0x4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			base.exportObject(entity, source);

			UnbendOperation op = (UnbendOperation) source;
			// The fixed topology is stored under the key referenceFaceProxy, which import reads
			// back as the fixed face.
			entity.putAggregate(newExportAggregate("OperationTargetProxy", op.getTargetProxies()), "targetProxies");
			entity.putObject(getExportObject(op.getFixedTopology()), "referenceFaceProxy");
		}
		[JavaFlags(0x4)]
		public override com.renvonix.design.ops.TopologyOperation newImportTopologyOperation(com.renvonix.rose.RoseObject entity)
		{
			DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			DesignWorkspace currentImportWorkspace = sponsor.getCurrentImportWorkspace();
			Sequence targetProxies = new Array();
			// Fills targetProxies in place from the stored aggregate.
			getImportAggregate(entity.getAggregate("targetProxies"), targetProxies);
			com.renvonix.design.ops.OperationTargetProxy fixedFaceProxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("referenceFaceProxy"));
			// The constructor takes the fixed face before the target list, the reverse of the
			// order in which export writes them.
			return new UnbendOperation(currentImportWorkspace, fixedFaceProxy, targetProxies);
		}
	}
}
