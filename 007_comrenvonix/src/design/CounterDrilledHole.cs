/*
 * A counterdrilled hole with no extra data. copyTransform builds a new instance with the same
 * counterdrill and shaft values around a transformed boundary condition.
 */
using com.fenvovio.jgl;

namespace com.renvonix.design
{
	public class CounterDrilledHole : CommonCounterDrilledHole
	{
		/// <summary>
		/// Here the counterdrill angle comes after the shaft diameter. It is reordered into the
		/// base constructor's diameter, depth, angle, diameter order.
		/// </summary>
		public CounterDrilledHole(double cDrillDiameter, double cDrillDepth, double diameter, com.renvonix.geometry.AngleUV cDrillAngle, IBoundaryCondition boundaryCondition)
			: base(cDrillDiameter, cDrillDepth, cDrillAngle, diameter, boundaryCondition)
		{
		}
		
		public override Hole copyTransform(com.renvonix.geometry.TransformXYZ transform, bool isGeometryPatternInstance)
		{
			IBoundaryCondition boundaryCondition = getBoundaryCondition().copyTransform(transform, false, isGeometryPatternInstance);
			double counterDrillDiameter = getCounterDrillDiameter();
			double counterDrillDepth = getCounterDrillDepth();
			com.renvonix.geometry.AngleUV counterDrillAngle = getCounterDrillAngle();
			// The local values go in this constructor's own order, with the shaft diameter before
			// the angle.
			CounterDrilledHole hole = new CounterDrilledHole(counterDrillDiameter, counterDrillDepth, getDiameter(), counterDrillAngle, boundaryCondition);
			hole.setTappedThread(getTappedThread() != null ? getTappedThread().copy() : null);
			hole.setThreadDiameterSource(getThreadDiameterSource());
			return hole;
		}
	}
}
