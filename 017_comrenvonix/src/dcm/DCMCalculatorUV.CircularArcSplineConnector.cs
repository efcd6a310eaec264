/*
 * Registered in splineRouter under CircularArcUV. It casts to CircularArcUV and SplineUV, and the
 * calculator reorders them into its chord-sampling spline search.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class CircularArcSplineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedSpline)
			{
				calculator.addIntersectionPoints((CircularArcUV)@object, (SplineUV)assumedSpline);
			}

			public CircularArcSplineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
