/*
 * Registered in splineRouter under LineUV. It casts to LineUV and SplineUV, and the calculator
 * reorders them into its chord-sampling spline search.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class LineSplineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedSpline)
			{
				calculator.addIntersectionPoints((LineUV)@object, (SplineUV)assumedSpline);
			}

			public LineSplineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
