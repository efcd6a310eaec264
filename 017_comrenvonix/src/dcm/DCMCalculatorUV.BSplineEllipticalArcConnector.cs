/*
 * Registered in ellipticalArcRouter under BSplineCurveUV. It casts the first figure to
 * BSplineCurveUV and calls addIntersectionPoints with the elliptical arc first and the B-spline
 * second.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class BSplineEllipticalArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipticalArc)
			{
				calculator.addIntersectionPoints((EllipticalArcUV)assumedEllipticalArc, (BSplineCurveUV)@object);
			}

			public BSplineEllipticalArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
