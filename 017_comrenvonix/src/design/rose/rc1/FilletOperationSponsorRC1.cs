/*
 * Imports RC1 fillet operations and refuses to export them. The shared base reads the target
 * proxies and the setBack parameter, and newImportMultipleEdgeOperation builds the FilletOperation
 * from them.
 */
namespace com.renvonix.design.rose.rc1
{
	using System;
	public sealed class FilletOperationSponsorRC1 : MultipleEdgeOperationSponsorRC1
	{
		public FilletOperationSponsorRC1(com.renvonix.rose.STEPConverter converter) :
				base(converter, java.lang.Class.FromType(typeof (com.renvonix.design.ops.FilletOperation)), "FilletOperation")
		{
		}
		sealed public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			throw new com.renvonix.rose.RoseException("" + "FilletOperation" + " not exported as RC1.", false);
		}

		sealed public override com.renvonix.design.ops.MultipleEdgeOperation newImportMultipleEdgeOperation(com.renvonix.rose.RoseObject entity, com.renvonix.parametrics.server.DoubleParameter setback, com.fenvovio.jgl.Sequence targetProxies)
		{
			// The fillet uses the base setback as its only size value and reads no further
			// attributes from the entity.
			System.Object op = new com.renvonix.design.ops.FilletOperation(((com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace(), targetProxies, setback, false);
			return ((com.renvonix.design.ops.MultipleEdgeOperation) op);
		}
	}
}
