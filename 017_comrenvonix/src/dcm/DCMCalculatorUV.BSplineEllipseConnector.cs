/*
 * Registered in ellipseRouter under BSplineCurveUV. It casts the first figure to BSplineCurveUV
 * and calls addIntersectionPoints with the ellipse first and the B-spline second.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class BSplineEllipseConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipse)
			{
				calculator.addIntersectionPoints((EllipseUV)assumedEllipse, (BSplineCurveUV)@object);
			}

			public BSplineEllipseConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
