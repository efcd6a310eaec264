/*
 * A countersunk hole with no extra data. copyTransform builds a new instance with the same
 * countersink diameter, angle and shaft diameter around a transformed boundary condition.
 */
using com.fenvovio.jgl;

namespace com.renvonix.design
{
	public class CounterSunkHole : CommonCounterSunkHole
	{
		public CounterSunkHole(double cSinkDiameter, double diameter, com.renvonix.geometry.AngleUV cSinkAngle, IBoundaryCondition boundaryCondition)
			: base(cSinkDiameter, diameter, cSinkAngle, boundaryCondition)
		{
		}
		
		public override Hole copyTransform(com.renvonix.geometry.TransformXYZ transform, bool isGeometryPatternInstance)
		{
			IBoundaryCondition boundaryCondition = getBoundaryCondition().copyTransform(transform, false, isGeometryPatternInstance);
			// The thread is passed through copy() when present, and the thread diameter source is
			// carried over.
			CounterSunkHole hole = new CounterSunkHole(getCounterSinkDiameter(), getDiameter(), getCounterSinkAngle(), boundaryCondition);
			hole.setTappedThread(getTappedThread() != null ? getTappedThread().copy() : null);
			hole.setThreadDiameterSource(getThreadDiameterSource());
			return hole;
		}
	}
}
