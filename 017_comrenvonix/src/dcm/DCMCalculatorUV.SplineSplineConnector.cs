/*
 * Registered in splineRouter under SplineUV. It casts both figures to SplineUV and hands them to
 * the calculator's addIntersectionPoints.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class SplineSplineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedSpline)
			{
				calculator.addIntersectionPoints((SplineUV)@object, (SplineUV)assumedSpline);
			}

			public SplineSplineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
