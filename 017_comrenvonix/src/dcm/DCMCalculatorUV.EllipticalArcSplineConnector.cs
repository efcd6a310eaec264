/*
 * Registered in splineRouter under EllipticalArcUV. It casts to EllipticalArcUV and SplineUV for
 * the spline search, which caps an elliptical arc at 20 refinement passes.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class EllipticalArcSplineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedSpline)
			{
				calculator.addIntersectionPoints((EllipticalArcUV)@object, (SplineUV)assumedSpline);
			}

			public EllipticalArcSplineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
