/*
 * A counterbored hole that also has a drill angle. copyTransform rebuilds it with a transformed
 * boundary condition, and getHoleSteps adds a drill-tip step at the bottom of blind holes.
 */
using com.fenvovio.jgl;

namespace com.renvonix.design
{
	public class CounterBoredDrilledHole : CommonCounterBoredHole
	{
		private com.renvonix.geometry.AngleUV drillAngle;
		
		public CounterBoredDrilledHole(double counterBoreDiameter, double counterBoreDepth, double diameter, com.renvonix.geometry.AngleUV drillAngle, IBoundaryCondition boundaryCondition)
			: base(counterBoreDiameter, counterBoreDepth, diameter, boundaryCondition)
		{
			this.drillAngle = drillAngle;
		}
		
		public override Hole copyTransform(com.renvonix.geometry.TransformXYZ transform, bool isGeometryPatternInstance)
		{
			// The boundary condition is transformed first, so the new hole is built around the
			// transformed copy rather than the original.
			IBoundaryCondition boundaryCondition = getBoundaryCondition().copyTransform(transform, false, isGeometryPatternInstance);
			CounterBoredDrilledHole hole = new CounterBoredDrilledHole(getCBoreDiameter(), getCBoreDepth(), getDiameter(), drillAngle, boundaryCondition);
			// When a tapped thread is present it goes through copy(); a null thread stays null.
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
			// Only blind ends get the tip step. It uses the actual depth and the shaft diameter
			// and goes after the counterbore steps. Through holes keep the base list unchanged.
			if (getBoundaryCondition() is IBlindEndCondition)
			{
				steps.add(getDrillTipHoleStep(getBoundaryCondition().getActualDepth(), getDiameter(), drillAngle));
			}
			return steps;
		}
		
		public virtual void setAngle(com.renvonix.geometry.AngleUV angle)
		{
			drillAngle = angle;
		}
	}
}
