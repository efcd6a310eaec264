/*
 * Registered in splineRouter under CircleUV. It casts to CircleUV and SplineUV, and the calculator
 * reorders them into its chord-sampling spline search.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class CircleSplineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedSpline)
			{
				calculator.addIntersectionPoints((CircleUV)@object, (SplineUV)assumedSpline);
			}

			public CircleSplineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
