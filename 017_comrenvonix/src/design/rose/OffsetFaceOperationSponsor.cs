/*
 * Maps offset-face operations to and from STEP entities through the Rose object layer. Export lets
 * the base topology-operation sponsor write its shared fields first, then adds the target proxies
 * as an aggregate under "offsetProxies" and the offset parameter under "offset". Import reads
 * those same two attributes back and builds a new operation in the workspace currently being
 * imported, so the attribute names on both sides must stay identical.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.rose;
using com.fenvovio.jgl;
using com.renvonix.parametrics.server;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.utils;

namespace com.renvonix.design.rose
{
	[JavaFlags(32)]
	public sealed class OffsetFaceOperationSponsor:TopologyOperationSponsor
	{
		[JavaFlags(0)]
		public OffsetFaceOperationSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.OffsetFaceOperation)), "OffsetFaceOperation")
		{
		}

		[JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			base.exportObject(entity, source);
			
			OffsetFaceOperation op = (OffsetFaceOperation) source;
			
			entity.putAggregate(this.newExportAggregate("OperationTargetProxy", op.getTargetProxies()), "offsetProxies");
			entity.putObject(this.getExportObject(op.getOffset()), "offset");
		}

		[JavaFlags(4)]
		public override com.renvonix.design.ops.TopologyOperation newImportTopologyOperation(RoseObject entity)
		{
			DesignWorkspaceSponsor wsSponsor = (DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace");
			DesignWorkspace workspace = wsSponsor.getCurrentImportWorkspace();

			// getImportAggregate collects the proxies into this array-backed sequence, which then
			// goes unchanged to the operation constructor.
			Sequence proxies = new com.fenvovio.jgl.Array();

			this.getImportAggregate(entity.getAggregate("offsetProxies"), proxies);			
			DoubleParameter offset = (DoubleParameter) this.getImportObject(entity.getObject("offset"));

			return new OffsetFaceOperation(workspace, proxies, offset);
		}
	}
}
