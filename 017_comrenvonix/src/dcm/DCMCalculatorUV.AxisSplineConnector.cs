/*
 * Registered in splineRouter under AxisUV. It casts to AxisUV and SplineUV, and the calculator
 * swaps them into its chord-sampling spline search.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class AxisSplineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedSpline)
			{
				calculator.addIntersectionPoints((AxisUV)@object, (SplineUV)assumedSpline);
			}

			public AxisSplineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
