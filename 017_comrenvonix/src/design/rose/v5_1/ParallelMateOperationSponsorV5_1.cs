/*
 * Builds a ParallelMateOperation from the values MateOperationSponsorV5_1 has already read,
 * placing it in the workspace the DesignWorkspace sponsor is currently importing. Unlike the
 * inter-design constraint sponsors, it reads no inclusions or GUIDs and sets nothing after
 * construction.
 */
using com.ms.vjsharp.cor;
using com.renvonix.rose;
using com.renvonix.design.server;
using com.renvonix.design.ops;

namespace com.renvonix.design.rose.v5_1
{
	public sealed class ParallelMateOperationSponsorV5_1 : com.renvonix.design.rose.v5_1.MateOperationSponsorV5_1
	{
		public ParallelMateOperationSponsorV5_1(com.renvonix.rose.STEPConverter converter):
			base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.ParallelMateOperation)), "ParallelMateOperation")
		{
		}
		[JavaFlags(4)]
		override public com.renvonix.design.ops.MateOperation newImportMateOperation(com.renvonix.rose.RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, com.renvonix.design.ops.OperationTargetProxy firstProxy, com.renvonix.design.ops.OperationTargetProxy secondProxy)
		{
			com.renvonix.design.rose.DesignWorkspaceSponsor workspaceSponsor = (com.renvonix.design.rose.DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace");
			
			// The four flags go straight into the constructor in the order the base class read
			// them.
			return new com.renvonix.design.ops.ParallelMateOperation(workspaceSponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, aligned, oriented, unspecified, preferAxis);
		} //newImportMateOperation
	} //ParallelMateOperationSponsorV5_1
}
