/*
 * Abstract component base that only passes its workspace to DesignComponent.
 */
namespace com.renvonix.design.server
{
	using System;
	[Serializable]public abstract class DesignInhabitant : DesignComponent
	{
		[com.ms.vjsharp.cor.JavaFlags(4)]public DesignInhabitant(DesignWorkspace workspace) : base(workspace)
		{
		}
	}
}
