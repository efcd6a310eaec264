/*
 * Sweep termination condition that carries no data of its own; it needs only its workspace.
 */
namespace com.renvonix.design.server
{
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.cor;
	using com.renvonix.geometry;
	
	[JavaInterfaces("1;com/renvonix/design/ISweepToNextCondition;")]
	public class SweepToNextCondition : SweepTerminationCondition, ISweepToNextCondition
	{
		public SweepToNextCondition(DesignWorkspace designWorkspace)
			: base(designWorkspace)
		{
		}

		public override ISweepTerminationCondition copyTransform(TransformXYZ transform, bool isGeometryPatternInstance)
		{
			// With no geometry to move, the copy ignores both the transform and the pattern flag
			// and is bound to the same owner.
			return new SweepToNextCondition((DesignWorkspace)this.getOwner());
		}
	}
}
