/*
 * Maps a rebend operation to and from a STEP entity named RebendOperation. Export adds the
 * operation's target proxies as an aggregate on top of what the topology-operation base writes.
 * Import rebuilds the operation from those proxies inside the workspace currently being imported,
 * so it needs the DesignWorkspace sponsor to already hold a current import workspace.
 */
using System;
namespace com.renvonix.design.rose
{
	using com.renvonix.design.server;
	using com.renvonix.design.ops;
	using com.renvonix.geometry;
	using com.renvonix.dcm;
	using com.renvonix.constraint;
	using com.renvonix.constraint.server;
	using com.renvonix.design;
	using com.renvonix.design.StepPDM;
	using com.renvonix.rose;
	using com.renvonix.parametrics;
	using com.renvonix.parametrics.server;
	using com.renvonix.utils;
	using com.renvonix.topology;
	using com.fenvovio.jgl;

	public class RebendOperationSponsor:TopologyOperationSponsor
	{

		public RebendOperationSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.RebendOperation)), "RebendOperation")
		{
		}

		public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			// The base writes the shared topology-operation attributes first, so this method only
			// adds the proxy list.
			base.exportObject(entity, source);
			com.renvonix.design.ops.RebendOperation rebend = (com.renvonix.design.ops.RebendOperation) source;

            entity.putAggregate(this.newExportAggregate("OperationTargetProxy", rebend.getTargetProxies()), "targetProxies"); //$NON-NLS-1$ //$NON-NLS-2$
		}

		public override com.renvonix.design.ops.TopologyOperation newImportTopologyOperation(RoseObject entity)
		{
			DesignWorkspaceSponsor dwSponsor = (DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace");
			com.renvonix.design.server.DesignWorkspace dw = dwSponsor.getCurrentImportWorkspace();

            // getImportAggregate fills this array with each imported proxy from the targetProxies
            // aggregate, in file order.
            Sequence roseProxies = new com.fenvovio.jgl.Array();
            getImportAggregate(entity.getAggregate("targetProxies"), roseProxies); //$NON-NLS-1$
			
			com.renvonix.design.ops.TopologyOperation rebendOperation = new com.renvonix.design.ops.RebendOperation(dw, roseProxies);
            
			return rebendOperation;
		}
    }
}
