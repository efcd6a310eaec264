/*
 * A constraint mating inside a single assembly. isInterDesignMating always reports false, and
 * whether a given inclusion is used is decided by the mating's local MateOperation.
 */
namespace com.renvonix.design.server
{
	using IDesignMating = com.renvonix.design.IDesignMating;
	using MateOperation = com.renvonix.design.ops.MateOperation;
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignMating;")]public class DesignMating : ConstraintMating, IDesignMating
	{
		public DesignMating(DesignAssembly assembly, MateOperation operation) : base(assembly, operation)
		{
		}
		public override bool isInterDesignMating()
		{
			bool result;
			result = false;
			return result;
		}
		public override bool usesInclusion(DesignInclusion inclusion)
		{
			bool result;
			result = getOperationLocal().usesInclusion(inclusion);
			return result;
		}
	}
}
