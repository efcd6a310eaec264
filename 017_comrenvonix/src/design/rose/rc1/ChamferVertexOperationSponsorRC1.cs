/*
 * Imports RC1 vertex chamfer operations and refuses to export them. The import gathers the proxies
 * aggregate into a new array and turns the three setbacks into separate double parameters in the
 * import workspace's parameter table. It then builds the ChamferVertexOperation from the
 * workspace, the proxies and the setbacks.
 */
namespace com.renvonix.design.rose.rc1
{
	using System;
	public sealed class ChamferVertexOperationSponsorRC1 : com.renvonix.design.rose.TopologyOperationSponsor
	{
		public ChamferVertexOperationSponsorRC1(com.renvonix.rose.STEPConverter converter) :
				base(converter, java.lang.Class.FromType(typeof (com.renvonix.design.ops.ChamferVertexOperation)), "ChamferVertexOperation")
		{
		}
		public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			throw new com.renvonix.rose.RoseException("" + "ChamferVertexOperation" + " not exported as RC1.", false);
		}

		public override com.renvonix.design.ops.TopologyOperation newImportTopologyOperation(com.renvonix.rose.RoseObject entity)
		{
			com.renvonix.design.rose.DesignWorkspaceSponsor wsp = (com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			com.renvonix.design.server.DesignWorkspace ws = wsp.getCurrentImportWorkspace();
			com.fenvovio.jgl.Sequence pxrl = new com.fenvovio.jgl.Array();
			// getImportAggregate fills pxrl in place with the converted proxies, so the array must
			// be created before this call.
			getImportAggregate(entity.getAggregate("proxies"), pxrl);
			com.renvonix.parametrics.server.ParameterTable parameters = ((com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace().getOwnedDesignLocal().getParameterTable();
			// The three setbacks are created one after another and passed to the constructor in
			// the same order, setback1, setback2, setback3, so each keeps its position.
			com.renvonix.parametrics.server.DoubleParameter setback1 = parameters.newDoubleParameter(newDoubleName(), null, new java.lang.Double(entity.getDouble("setback1")), false);
			com.renvonix.parametrics.server.DoubleParameter setback2 = parameters.newDoubleParameter(newDoubleName(), null, new java.lang.Double(entity.getDouble("setback2")), false);
			com.renvonix.parametrics.server.DoubleParameter setback3 = parameters.newDoubleParameter(newDoubleName(), null, new java.lang.Double(entity.getDouble("setback3")), false);

			System.Object op = new com.renvonix.design.ops.ChamferVertexOperation(ws, pxrl, setback1, setback2, setback3);
			return ((com.renvonix.design.ops.TopologyOperation) op);
		}
	}
}
