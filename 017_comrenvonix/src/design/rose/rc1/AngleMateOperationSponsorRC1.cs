/*
 * Reads angle mate operations from RC1 files and refuses to write them in that form.
 * newImportMateOperation receives the shared mate fields already decoded. It adds the angle as a
 * new parameter in the import workspace's parameter table, builds the AngleMateOperation and then
 * applies the flags.
 */
namespace com.renvonix.design.rose.rc1
{
	using System;
	public sealed class AngleMateOperationSponsorRC1 : com.renvonix.design.rose.v5_1.MateOperationSponsorV5_1
	{
		//~ Constructors ...............................................................................

		public AngleMateOperationSponsorRC1(com.renvonix.rose.STEPConverter converter) :
				base(converter, java.lang.Class.FromType(typeof (com.renvonix.design.ops.AngleMateOperation)), "AngleMateOperation")
		{
		}

		//~ Methods ....................................................................................

		public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			throw new com.renvonix.rose.RoseException("" + "AngleMateOperation" + " not exported as RC1.", false);
		}

		public override com.renvonix.design.ops.MateOperation newImportMateOperation(com.renvonix.rose.RoseObject entity,
				int type,
				bool aligned,
				bool oriented,
				bool unspecified,
				bool preferAxis,
				com.renvonix.design.ops.OperationTargetProxy firstProxy,
				com.renvonix.design.ops.OperationTargetProxy secondProxy)
		{
			com.renvonix.parametrics.server.ParameterTable parameters = ((DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace().getOwnedDesignLocal().getParameterTable();
			// The angle comes from the angle attribute as an AngleUV object. It is stored as a new
			// parameter named by newAngleName, with true passed as the final argument, where the
			// other RC1 parameters here pass false.
			com.renvonix.parametrics.server.AngleParameter angleParm = parameters.newAngleParameter(newAngleName(), null, (com.renvonix.geometry.AngleUV) getImportObject(entity.getObject("angle")), true);
			com.renvonix.design.ops.DesignMateOperation mate = new com.renvonix.design.ops.AngleMateOperation(((DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace(), type, firstProxy, secondProxy, angleParm, null);
			// The aligned, oriented, unspecified and axis-preference flags are set after
			// construction rather than passed to the constructor.
			mate.setAligned(aligned);
			mate.setOriented(oriented);
			mate.setNonspecified(unspecified);
			mate.setPreferTargetAxis(preferAxis);
			return mate;
		}
	}
}
