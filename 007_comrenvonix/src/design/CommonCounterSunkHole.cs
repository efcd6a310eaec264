/*
 * Models a hole with a countersink above a straight shaft, and leaves copyTransform to concrete
 * subclasses. It stores the countersink diameter and angle and turns them into an ordered step
 * list: the countersink step, then the shaft step. It works out the depth where the shaft starts
 * from that geometry and scales the diameter when the part is scaled. It also adds countersink
 * entries to the callout layouts built by the base class, and isValid checks both values against
 * the base diameter.
 */
using System;
using com.fenvovio.jgl;

namespace com.renvonix.design
{
	public abstract class CommonCounterSunkHole : SteppedHole
	{
		private double counterSinkDiameter;
		private com.renvonix.geometry.AngleUV counterSinkAngle;
		
		public CommonCounterSunkHole(double counterSinkDiameter, double diameter, com.renvonix.geometry.AngleUV counterSinkAngle, IBoundaryCondition boundaryCondition)
			: base(diameter, boundaryCondition)
		{
			this.counterSinkAngle = counterSinkAngle;
			this.counterSinkDiameter = counterSinkDiameter;
		}
		
		public override Sequence getAvailableCalloutStructure()
		{
			Sequence structure = base.getAvailableCalloutStructure();
			// Two more codes are offered after those the base class allows. The same two values
			// also appear in the default layout built by addCSinkDataToStructure.
			structure.add(new java.lang.Integer(5));
			structure.add(new java.lang.Integer(10));
			return structure;
		}
		
		public override com.renvonix.geometry.AngleUV getCounterSinkAngle()
		{
			return counterSinkAngle;
		}
		
		public virtual double getCounterSinkDiameter()
		{
			return counterSinkDiameter;
		}
		
		public override double getCounterDiameter()
		{
			return getCounterSinkDiameter();
		}
		
		public override Sequence getDefaultCalloutStructure(int numberOfHoles)
		{
			Sequence structure = base.getDefaultCalloutStructure(numberOfHoles);
			// The carriage-return entry goes in first, so the countersink codes follow it in the
			// sequence.
			addCarriageReturnToStructure(structure);
			addCSinkDataToStructure(structure);
			return structure;
		}
		
		public override Sequence getHoleSteps()
		{
			Sequence steps = new com.fenvovio.jgl.Array();
			// The countersink reuses the drill-tip step builder at depth 0 with the countersink
			// diameter and angle, and the shaft step is appended after it.
			steps.add(getDrillTipHoleStep(0.0, counterSinkDiameter, counterSinkAngle));
			steps.add(getShaftHoleStep());
			return steps;
		}
		
		public override double getShaftStartDepth()
		{
			// Example: countersink 10, diameter 6, angle 90 degrees gives a radial step of 2 and
			// tan(45°) = 1, so this returns -2. Equal diameters give a start depth of zero.
			double radialStep = (counterSinkDiameter - getDiameter()) / 2.0;
			return -radialStep / System.Math.Tan(counterSinkAngle.getRadians() / 2.0);
		}
		
		public virtual void setCounterSinkAngle(com.renvonix.geometry.AngleUV counterSinkAngle)
		{
			this.counterSinkAngle = counterSinkAngle;
		}
		
		public virtual void setCounterSinkDiameter(double counterSinkDiameter)
		{
			this.counterSinkDiameter = counterSinkDiameter;
		}
		
		public override void updateHoleSteps(com.renvonix.geometry.ScaleFactor scaleFactor)
		{
			// Only the countersink diameter is scaled. The angle keeps its value.
			setCounterSinkDiameter(counterSinkDiameter * scaleFactor.magnitude);
		}
		
		public override bool isValid()
		{
			// At an angle of 180 degrees the tangent of the half angle in getShaftStartDepth grows
			// without bound, so 180 or more is rejected. The countersink also may not be narrower
			// than the shaft.
			return counterSinkAngle.getDegrees() < 180.0 && counterSinkDiameter >= getDiameter();
		}
		
		private void addCSinkDataToStructure(Sequence structureArray)
		{
			structureArray.add(new java.lang.Integer(2004));
			structureArray.add(new java.lang.Integer(2008));
			structureArray.add(new java.lang.Integer(5));
			structureArray.add(new java.lang.Integer(2011));
			structureArray.add(new java.lang.Integer(2012));
			structureArray.add(new java.lang.Integer(2011));
			structureArray.add(new java.lang.Integer(10));
		}
	}
}
