/*
 * A counterdrilled hole that also has a drill angle for the bottom of the shaft. copyTransform
 * rebuilds it with every dimension and a transformed boundary condition. Blind holes get an extra
 * tip step.
 */
using com.fenvovio.jgl;

namespace com.renvonix.design
{
	public class CounterDrilledDrilledHole : CommonCounterDrilledHole
	{
		private com.renvonix.geometry.AngleUV drillAngle;
		
		/// <summary>
		/// The arguments run counterdrill diameter, depth, angle, then shaft diameter, then drill
		/// angle. Two angle arguments sit here, so mixing up their order goes unnoticed by the
		/// compiler.
		/// </summary>
		public CounterDrilledDrilledHole(double counterDrillDiameter, double counterDrillDepth, com.renvonix.geometry.AngleUV counterDrillAngle, double diameter, com.renvonix.geometry.AngleUV drillAngle, IBoundaryCondition boundaryCondition)
			: base(counterDrillDiameter, counterDrillDepth, counterDrillAngle, diameter, boundaryCondition)
		{
			this.drillAngle = drillAngle;
		}
		
		public override Hole copyTransform(com.renvonix.geometry.TransformXYZ transform, bool isGeometryPatternInstance)
		{
			IBoundaryCondition boundaryCondition = getBoundaryCondition().copyTransform(transform, false, isGeometryPatternInstance);
			// The counterdrill values come from the base getters, and the drill angle comes from
			// this class's own field.
			CounterDrilledDrilledHole hole = new CounterDrilledDrilledHole(getCounterDrillDiameter(), getCounterDrillDepth(), getCounterDrillAngle(), getDiameter(), drillAngle, boundaryCondition);
			hole.setTappedThread(getTappedThread() != null ? getTappedThread().copy() : null);
			hole.setThreadDiameterSource(getThreadDiameterSource());
			return hole;
		}
		
		public virtual com.renvonix.geometry.AngleUV getDrillAngle()
		{
			return drillAngle;
		}
		
		public override Sequence getHoleSteps()
		{
			Sequence steps = base.getHoleSteps();
			// The drill-tip step is added only for blind ends, after the counterdrill steps, at
			// the actual depth with the shaft diameter.
			if (getBoundaryCondition() is IBlindEndCondition)
			{
				steps.add(getDrillTipHoleStep(getBoundaryCondition().getActualDepth(), getDiameter(), drillAngle));
			}
			return steps;
		}
		
		public virtual void setDrillAngle(com.renvonix.geometry.AngleUV drillAngle)
		{
			this.drillAngle = drillAngle;
		}
	}
}
