/*
 * Tapered hole that also records a drill point angle. copyTransform rebuilds it with a transformed
 * boundary condition, the same diameters and angle, and a copied tapped thread. getHoleSteps adds
 * a drill-tip step for blind holes.
 */
namespace com.renvonix.design
{
	#region //Using List directives...

	using com.renvonix.geometry;
	
	#endregion
	public class TaperedDrilledHole:CommonTaperedHole
	{
		// compile-time: extends CommonTaperedHole
		
		public TaperedDrilledHole(double majorDiameter, double minorDiameter, AngleUV drillAngle, IBoundaryCondition boundaryCondition)
			: base(majorDiameter, minorDiameter, boundaryCondition)
		{
			this.drillAngle = drillAngle;
		}
		
		public override Hole copyTransform(TransformXYZ transform, bool isGeometryPatternInstance)
		{
			IBoundaryCondition boundaryCondition = getBoundaryCondition().copyTransform(transform, false, isGeometryPatternInstance);
			double majorDiameter = getMajorDiameter();
			double minorDiameter = getDiameter();
			// drillAngle is passed by reference, so the copy and the original share one AngleUV
			// object.
			TaperedDrilledHole t = new TaperedDrilledHole(majorDiameter, minorDiameter, drillAngle, boundaryCondition);
			t.setTappedThread((getTappedThread() != null)? getTappedThread().copy():null);
			t.setThreadDiameterSource(getThreadDiameterSource());
			return t;
		}
		
		// getter methods
		
		public virtual AngleUV getDrillAngle()
		{
			return drillAngle;
		}
		
		public override com.fenvovio.jgl.Sequence getHoleSteps()
		{
			com.fenvovio.jgl.Sequence steps = base.getHoleSteps();
			// The drill-tip step is added after the base steps, and only for a blind end. It is
			// built from the actual depth, the diameter and the drill angle.
			if (getBoundaryCondition() is IBlindEndCondition)
				steps.add(getDrillTipHoleStep(getBoundaryCondition().getActualDepth(), getDiameter(), drillAngle));
			return steps;
		}
		
		// setter methods
		
		public virtual void  setDrillAngle(AngleUV drillAngle)
		{
			this.drillAngle = drillAngle;
		}

		private AngleUV drillAngle;
	}
}
