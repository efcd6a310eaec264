/*
 * Imports a distance mate operation. The mate flags and both target proxies arrive already decoded
 * from the base sponsor. This class adds the stored distance parameter and creates the operation
 * in the workspace the DesignWorkspace sponsor marks as current.
 */
namespace com.renvonix.design.rose.v10_1
{
	using com.ms.vjsharp.cor;

	using java.lang;

	using com.renvonix.design.ops;
	using com.renvonix.design.server;
	using com.renvonix.parametrics.server;
	using com.renvonix.rose;
	using com.renvonix.utils;


	public class DistanceMateOperationSponsorV10SP1 : DesignMateOperationSponsor
	{
		public DistanceMateOperationSponsorV10SP1(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.DistanceMateOperation)), "DistanceMateOperation")
		{
		}

		[JavaFlags(0x4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
		}
		[JavaFlags(0x4)]
		public override com.renvonix.design.ops.DesignMateOperation newImportDesignMateOperation(com.renvonix.rose.RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, com.renvonix.design.ops.OperationTargetProxy firstProxy, com.renvonix.design.ops.OperationTargetProxy secondProxy)
		{
			// The distance is decoded from its own entity and cast, so the stored object must
			// decode to a DoubleParameter.
			DoubleParameter distance = (DoubleParameter) getImportObject(entity.getObject("distance"));
			DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			// Besides the decoded mate flags, the last constructor argument is always true for
			// operations imported here.
			DistanceMateOperation op = new DistanceMateOperation(sponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, distance, aligned, oriented, unspecified, preferAxis, true);
			return op;
		}
	}
}
