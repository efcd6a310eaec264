/*
 * Registered in bSplineRouter under FigureUV. It casts to FigureUV and BSplineCurveUV, and the
 * calculator takes the intersection points and parameters from the B-spline itself.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class FigureBSplineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedSpline)
			{
				calculator.addIntersectionPoints((FigureUV)@object, (BSplineCurveUV)assumedSpline);
			}

			public FigureBSplineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
