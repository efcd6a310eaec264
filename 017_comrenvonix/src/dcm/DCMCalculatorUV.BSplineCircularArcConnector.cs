/*
 * Registered in circularArcRouter under BSplineCurveUV. It casts the first figure to
 * BSplineCurveUV and calls addIntersectionPoints with the circular arc first and the B-spline
 * second.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class BSplineCircularArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircularArc)
			{
				calculator.addIntersectionPoints((CircularArcUV)assumedCircularArc, (BSplineCurveUV)@object);
			}

			public BSplineCircularArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
