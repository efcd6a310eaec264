/*
 * Registered in circleRouter under LineUV. It casts to LineUV and CircleUV, which the calculator
 * swaps into the circle–line case and its line filter.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class LineCircleConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircle)
			{
				calculator.addIntersectionPoints((LineUV)@object, (CircleUV)assumedCircle);
			}

			public LineCircleConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
