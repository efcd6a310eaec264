/*
 * A sweep termination condition with no data of its own. copyTransform ignores the transform and
 * returns a fresh instance on the same owning workspace.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.net;

namespace com.renvonix.design.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ISweepEntirePathCondition;")]
	[System.Serializable]
	public class SweepEntirePathCondition : SweepTerminationCondition, ISweepEntirePathCondition
	{
		
		public SweepEntirePathCondition(DesignWorkspace designWorkspace):base(designWorkspace)
		{
		}
		public override ISweepTerminationCondition copyTransform(TransformXYZ transform, bool isGeometryPatternInstance)
		{
			return new SweepEntirePathCondition((DesignWorkspace) getOwner());
		}
	}
}
