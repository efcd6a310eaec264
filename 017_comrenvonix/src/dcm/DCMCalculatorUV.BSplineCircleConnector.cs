/*
 * Registered in circleRouter under BSplineCurveUV. It casts the first figure to BSplineCurveUV and
 * calls addIntersectionPoints with the circle first and the B-spline second.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class BSplineCircleConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircle)
			{
				calculator.addIntersectionPoints((CircleUV)assumedCircle, (BSplineCurveUV)@object);
			}

			public BSplineCircleConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
