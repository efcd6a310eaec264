/*
 * Base class for plain holes with no counter feature. Its step list holds only the shaft step.
 */
using System;
using com.fenvovio.jgl;

namespace com.renvonix.design
{
	public abstract class CommonSimpleHole : Hole
	{
		public CommonSimpleHole(double diameter, IBoundaryCondition boundaryCondition)
			: base(diameter, boundaryCondition)
		{
		}
		
		public override Sequence getHoleSteps()
		{
			Sequence steps = new com.fenvovio.jgl.Array();
			steps.add(getShaftHoleStep());
			return steps;
		}
	}
}
