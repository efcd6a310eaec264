/*
 * Imports RC1 distance mate operations and refuses to export them. newImportMateOperation is given
 * the mate type, the flags and both target proxies already decoded. It adds only the distance
 * attribute as a new double parameter in the import workspace's parameter table and passes
 * everything to the DistanceMateOperation constructor.
 */
namespace com.renvonix.design.rose.rc1
{
	using System;
	public sealed class DistanceMateOperationSponsorRC1 : com.renvonix.design.rose.v5_1.MateOperationSponsorV5_1
	{
		//~ Constructors ...............................................................................

		public DistanceMateOperationSponsorRC1(com.renvonix.rose.STEPConverter converter) :
				base(converter, java.lang.Class.FromType(typeof (com.renvonix.design.ops.DistanceMateOperation)), "DistanceMateOperation")
		{
		}

		//~ Methods ....................................................................................

		public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			throw new com.renvonix.rose.RoseException("" + "DistanceMateOperation" + " not exported as RC1.", false);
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
			com.renvonix.parametrics.server.ParameterTable parameters = ((com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace().getOwnedDesignLocal().getParameterTable();
			com.renvonix.parametrics.server.DoubleParameter distance = parameters.newDoubleParameter(newDoubleName(), null, new java.lang.Double(entity.getDouble("distance")), false);
			// Unlike in the angle mate, the aligned, oriented, unspecified and prefer-axis flags
			// go straight into the constructor, in that order. The workspace is looked up again
			// from the DesignWorkspace sponsor.
			return new com.renvonix.design.ops.DistanceMateOperation(((com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace(), type, firstProxy, secondProxy, distance, aligned, oriented, unspecified, preferAxis, false);
		}
	}
}
