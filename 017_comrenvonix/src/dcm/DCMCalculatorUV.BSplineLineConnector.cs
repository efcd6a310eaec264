/*
 * Registered in lineRouter under BSplineCurveUV. It casts the first figure to BSplineCurveUV and
 * calls addIntersectionPoints with the line first and the B-spline second.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class BSplineLineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedLine)
			{
				calculator.addIntersectionPoints((LineUV)assumedLine, (BSplineCurveUV)@object);
			}

			public BSplineLineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
