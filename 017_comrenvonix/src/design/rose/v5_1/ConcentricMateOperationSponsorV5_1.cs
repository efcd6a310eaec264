/*
 * Creates a concentric mate during import from values already decoded by the base mate sponsor, in
 * the workspace the DesignWorkspace sponsor is currently importing.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;
namespace com.renvonix.design.rose.v5_1
{
	public sealed class ConcentricMateOperationSponsorV5_1 : MateOperationSponsorV5_1
	{
		public ConcentricMateOperationSponsorV5_1(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.ConcentricMateOperation)), "ConcentricMateOperation")
		{
		}
		
		public override MateOperation newImportMateOperation(RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy)
		{
            DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            // Unlike the coincident sponsor, preferAxis reaches the operation only through the
            // constructor; no setPreferTargetAxis call follows.
            MateOperation operation = new ConcentricMateOperation(designWorkspaceSponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, aligned, oriented, unspecified, preferAxis);
			return operation;
		}
	}
}
