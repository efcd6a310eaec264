/*
 * Abstract base for the conditions that end a sweep. Each is bound to a design workspace, and each
 * subclass implements copyTransform to build a copy of itself for a given transform.
 */
namespace com.renvonix.design.server
{
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.cor;
	using com.renvonix.geometry;
	
	[JavaInterfaces("1;com/renvonix/design/ISweepTerminationCondition;")]
	public abstract class SweepTerminationCondition : DesignComponent, ISweepTerminationCondition
	{
		public abstract ISweepTerminationCondition copyTransform(TransformXYZ transform, bool isGeometryPatternInstance);

		public SweepTerminationCondition(DesignWorkspace designWorkspace)
			: base(designWorkspace)
		{
		}
	}
}
