/*
 * Registered in circleRouter under CircularArcUV. It casts to CircularArcUV and CircleUV, which
 * the calculator swaps into the circle–arc case: full circles first, then the arc filter.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class CircularArcCircleConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircle)
			{
				calculator.addIntersectionPoints((CircularArcUV)@object, (CircleUV)assumedCircle);
			}

			public CircularArcCircleConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
