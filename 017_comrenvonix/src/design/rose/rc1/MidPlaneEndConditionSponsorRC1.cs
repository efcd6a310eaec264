/*
 * Imports RC1 mid-plane end conditions and refuses to export them. Like the blind end condition,
 * it reads the point producer and direction through the base helpers and turns the depth into a
 * new double parameter. It builds a MidPlaneCondition, looking up the import workspace from the
 * DesignWorkspace sponsor.
 */
namespace com.renvonix.design.rose.rc1
{
	using System;
	public class MidPlaneEndConditionSponsorRC1 : com.renvonix.design.rose.BoundaryConditionSponsor
	{
		//~ Constructors ...............................................................................

		public MidPlaneEndConditionSponsorRC1(com.renvonix.rose.STEPConverter converter) :
				base(converter, java.lang.Class.FromType(typeof (com.renvonix.design.server.MidPlaneCondition)), "MidPlaneEndCondition")
		{
		}

		//~ Methods ....................................................................................

		public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			throw new com.renvonix.rose.RoseException("" + "MidPlaneEndCondition" + " not exported as RC1.", false);
		}

		public override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			com.renvonix.geometry.IPointProducerXYZ pt = importPointProducer(entity);
			com.renvonix.geometry.VectorXYZ dir = importDirection(entity);
			com.renvonix.parametrics.server.ParameterTable parms = ((com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace().getOwnedDesignLocal().getParameterTable();
			// The depth attribute becomes a freshly named parameter in the import workspace's
			// table. The trailing false is the same flag the blind end condition passes.
			com.renvonix.parametrics.server.DoubleParameter dep = parms.newDoubleParameter(newDoubleName(), null, new java.lang.Double(entity.getDouble("depth")), false);
			return new com.renvonix.design.server.MidPlaneCondition(((com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace(), pt, new com.renvonix.geometry.VectorHolderXYZ(dir), dep, false);
		}
	}
}
