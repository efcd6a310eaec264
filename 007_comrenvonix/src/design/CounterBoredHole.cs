/*
 * A counterbored hole with no extra data. copyTransform builds a new instance with the same
 * counterbore and shaft sizes around a transformed boundary condition.
 */
using com.fenvovio.jgl;

namespace com.renvonix.design
{
	public class CounterBoredHole : CommonCounterBoredHole
	{
		public CounterBoredHole(double counterBoreDiameter, double counterBoreDepth, double diameter, IBoundaryCondition boundaryCondition)
			: base(counterBoreDiameter, counterBoreDepth, diameter, boundaryCondition)
		{
		}
		
		public override Hole copyTransform(com.renvonix.geometry.TransformXYZ transform, bool isGeometryPatternInstance)
		{
			IBoundaryCondition boundaryCondition = getBoundaryCondition().copyTransform(transform, false, isGeometryPatternInstance);
			CounterBoredHole hole = new CounterBoredHole(getCBoreDiameter(), getCBoreDepth(), getDiameter(), boundaryCondition);
			// The thread is passed through copy() when present and stays null otherwise. The
			// thread diameter source is carried over as is.
			hole.setTappedThread(getTappedThread() != null ? getTappedThread().copy() : null);
			hole.setThreadDiameterSource(getThreadDiameterSource());
			return hole;
		}
	}
}
