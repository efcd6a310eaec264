/*
 * Registered in bSplineRouter under IReferenceAxisUV. It unwraps the reference with getAxis() and
 * passes that axis with the B-spline to addIntersectionPoints.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceAxisBSplineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedSpline)
			{
				calculator.addIntersectionPoints(((IReferenceAxisUV)@object).getAxis(), (BSplineCurveUV)assumedSpline);
			}

			public ReferenceAxisBSplineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
