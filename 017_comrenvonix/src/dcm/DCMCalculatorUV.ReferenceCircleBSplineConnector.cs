/*
 * Registered in bSplineRouter under IReferenceCircleUV. It unwraps the reference with getCircle()
 * and passes that circle with the BSplineCurveUV to addIntersectionPoints.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceCircleBSplineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedSpline)
			{
				calculator.addIntersectionPoints(((IReferenceCircleUV)@object).getCircle(), (BSplineCurveUV)assumedSpline);
			}

			public ReferenceCircleBSplineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
