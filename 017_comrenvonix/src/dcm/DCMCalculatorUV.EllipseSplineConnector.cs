/*
 * Registered in splineRouter under EllipseUV. It casts to EllipseUV and SplineUV for the spline
 * search, which allows an ellipse 20 refinement passes instead of 200.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class EllipseSplineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedSpline)
			{
				calculator.addIntersectionPoints((EllipseUV)@object, (SplineUV)assumedSpline);
			}

			public EllipseSplineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
