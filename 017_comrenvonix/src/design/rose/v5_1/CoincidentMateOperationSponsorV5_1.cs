/*
 * Creates a coincident mate during import from values the base mate sponsor has already decoded,
 * bound to the workspace the DesignWorkspace sponsor is currently importing.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;
namespace com.renvonix.design.rose.v5_1
{
	public sealed class CoincidentMateOperationSponsorV5_1 : MateOperationSponsorV5_1
	{
		public CoincidentMateOperationSponsorV5_1(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.CoincidentMateOperation)), "CoincidentMateOperation")
		{
		}
		
		public override MateOperation newImportMateOperation(RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy)
		{
            DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            CoincidentMateOperation operation = new CoincidentMateOperation(designWorkspaceSponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, aligned, oriented, unspecified, preferAxis);
			// preferAxis goes both into the constructor and through setPreferTargetAxis
			// afterwards.
			operation.setPreferTargetAxis(preferAxis);
			return operation;
		}
	}
}
