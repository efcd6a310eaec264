/*
 * A countersunk hole that adds a drill angle for the shaft bottom. copyTransform rebuilds it
 * around a transformed boundary condition, and getHoleSteps appends a tip step for blind holes.
 */
using com.fenvovio.jgl;

namespace com.renvonix.design
{
	public class CounterSunkDrilledHole : CommonCounterSunkHole
	{
		private com.renvonix.geometry.AngleUV drillAngle;
		
		/// <summary>
		/// The drill angle comes before the countersink angle here, which is the reverse of the
		/// order used by the base constructor. Swapping the two angle arguments would still
		/// compile.
		/// </summary>
		public CounterSunkDrilledHole(double cSinkDiameter, double diameter, com.renvonix.geometry.AngleUV drillAngle, com.renvonix.geometry.AngleUV cSunkAngle, IBoundaryCondition boundaryCondition)
			: base(cSinkDiameter, diameter, cSunkAngle, boundaryCondition)
		{
			this.drillAngle = drillAngle;
		}
		
		public override Hole copyTransform(com.renvonix.geometry.TransformXYZ transform, bool isGeometryPatternInstance)
		{
			IBoundaryCondition boundaryCondition = getBoundaryCondition().copyTransform(transform, false, isGeometryPatternInstance);
			double counterSinkDiameter = getCounterSinkDiameter();
			double diameter = getDiameter();
			com.renvonix.geometry.AngleUV counterSinkAngle = getCounterSinkAngle();
			// The drill angle goes third and the countersink angle fourth, to match this
			// constructor's order.
			CounterSunkDrilledHole hole = new CounterSunkDrilledHole(counterSinkDiameter, diameter, drillAngle, counterSinkAngle, boundaryCondition);
			hole.setTappedThread(getTappedThread() != null ? getTappedThread().copy() : null);
			hole.setThreadDiameterSource(getThreadDiameterSource());
			return hole;
		}
		
		public virtual com.renvonix.geometry.AngleUV getAngle()
		{
			return drillAngle;
		}
		
		public override Sequence getHoleSteps()
		{
			Sequence steps = base.getHoleSteps();
			// Only blind ends get the tip step. It follows the countersink and shaft steps and
			// uses the actual depth and shaft diameter.
			if (getBoundaryCondition() is IBlindEndCondition)
			{
				steps.add(getDrillTipHoleStep(getBoundaryCondition().getActualDepth(), getDiameter(), drillAngle));
			}
			return steps;
		}
		
		public virtual void setAngle(com.renvonix.geometry.AngleUV drillAngle)
		{
			this.drillAngle = drillAngle;
		}
	}
}
