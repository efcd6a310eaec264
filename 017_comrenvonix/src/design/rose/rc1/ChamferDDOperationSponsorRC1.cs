/*
 * Imports RC1 chamfer operations that carry two setbacks and refuses to export them.
 * MultipleEdgeOperationSponsorRC1 first reads the target proxies and the setBack parameter. It
 * then calls newImportMultipleEdgeOperation here, which adds the second, right setback.
 */
namespace com.renvonix.design.rose.rc1
{
	using System;

	public sealed class ChamferDDOperationSponsorRC1 : MultipleEdgeOperationSponsorRC1
	{
		public ChamferDDOperationSponsorRC1(com.renvonix.rose.STEPConverter converter) :
				base(converter, java.lang.Class.FromType(typeof (com.renvonix.design.ops.ChamferDDOperation)), "ChamferDDOperation")
		{
		}
		sealed public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			throw new com.renvonix.rose.RoseException("" + "ChamferDDOperation" + " not exported as RC1.", false);
		}

		sealed public override com.renvonix.design.ops.MultipleEdgeOperation newImportMultipleEdgeOperation(com.renvonix.rose.RoseObject entity, com.renvonix.parametrics.server.DoubleParameter setback, com.fenvovio.jgl.Sequence targetProxies)
		{
			com.renvonix.parametrics.server.ParameterTable parameters = ((com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace().getOwnedDesignLocal().getParameterTable();
			// The rightSetback attribute becomes its own parameter in the same table as the first
			// setback. The two distances therefore stay independent parameters after import.
			com.renvonix.parametrics.server.DoubleParameter rightSetback = parameters.newDoubleParameter(newDoubleName(), null, new java.lang.Double(entity.getDouble("rightSetback")), false);

			System.Object op = new com.renvonix.design.ops.ChamferDDOperation(((com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace(), targetProxies, setback, rightSetback, false);
			return ((com.renvonix.design.ops.MultipleEdgeOperation) op);
		}
	}
}
