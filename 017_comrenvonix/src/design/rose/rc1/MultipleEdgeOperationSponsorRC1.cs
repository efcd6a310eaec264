/*
 * Provides the shared import for RC1 operations that act on several edges. The sealed
 * newImportTopologyOperation reads the targetProxies aggregate and the setBack value and creates
 * the setback as a double parameter in the import workspace's parameter table. It then hands both,
 * with the entity, to newImportMultipleEdgeOperation, which each subclass implements to build its
 * concrete operation.
 */
namespace com.renvonix.design.rose.rc1
{
	using System;
	public abstract class MultipleEdgeOperationSponsorRC1 : com.renvonix.design.rose.TopologyOperationSponsor
	{
		public abstract com.renvonix.design.ops.MultipleEdgeOperation newImportMultipleEdgeOperation(com.renvonix.rose.RoseObject entity, com.renvonix.parametrics.server.DoubleParameter setback, com.fenvovio.jgl.Sequence targetProxies);
		public MultipleEdgeOperationSponsorRC1(com.renvonix.rose.STEPConverter converter, java.lang.Class SponsorClass, System.String entityName) :
				base(converter, SponsorClass, entityName)
		{
		}
		public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
		}
		sealed public override com.renvonix.design.ops.TopologyOperation newImportTopologyOperation(com.renvonix.rose.RoseObject entity)
		{
			com.fenvovio.jgl.Sequence targetProxies = new com.fenvovio.jgl.Array();
			getImportAggregate(entity.getAggregate("targetProxies"), targetProxies);
			com.renvonix.parametrics.server.ParameterTable parameters = ((com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace().getOwnedDesignLocal().getParameterTable();
			com.renvonix.parametrics.server.DoubleParameter setback = parameters.newDoubleParameter(newDoubleName(), null, new java.lang.Double(entity.getDouble("setBack")), false);
			// Subclasses also receive the entity, so they can read extra attributes such as a
			// second setback.
			System.Object op = newImportMultipleEdgeOperation(entity, setback, targetProxies);
			return ((com.renvonix.design.ops.TopologyOperation) op);
		}
	}
}
