/*
 * Registered in circleRouter under CircleUV. It casts both figures to CircleUV, and the calculator
 * hands the pair to the solver's circle intersection.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class CircleCircleConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircle)
			{
				calculator.addIntersectionPoints((CircleUV)@object, (CircleUV)assumedCircle);
			}

			public CircleCircleConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
