/*
 * Base class for tapered holes. It keeps a major diameter and describes the hole as a single
 * tapered step: the major diameter at depth 0 narrows to the base diameter at the boundary
 * condition's actual depth.
 */
using System;
using com.fenvovio.jgl;

namespace com.renvonix.design
{
	public abstract class CommonTaperedHole : SteppedHole
	{
		private double majorDiameter;
		
		public CommonTaperedHole(double majorDiameter, double diameter, IBoundaryCondition boundaryCondition)
			: base(diameter, boundaryCondition)
		{
			this.majorDiameter = majorDiameter;
		}
		
		public override Sequence getHoleSteps()
		{
			Sequence steps = new com.fenvovio.jgl.Array();
			steps.add(getTaperedHoleStep(0.0, majorDiameter, getBoundaryCondition().getActualDepth(), getDiameter()));
			return steps;
		}
		
		public virtual double getMajorDiameter()
		{
			return majorDiameter;
		}
		
		public virtual void setMajorDiameter(double radius)
		{
			majorDiameter = radius;
		}
		
		public override void updateHoleSteps(com.renvonix.geometry.ScaleFactor scaleFactor)
		{
			// Scaling changes only the major diameter here.
			setMajorDiameter(majorDiameter * scaleFactor.magnitude);
		}
	}
}
