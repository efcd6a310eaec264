/*
 * Registered in splineRouter under IReferenceCircleUV. It unwraps the reference with getCircle()
 * and intersects that circle with the SplineUV given as the second figure.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceCircleSplineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedSpline)
			{
				calculator.addIntersectionPoints(((IReferenceCircleUV)@object).getCircle(), (SplineUV)assumedSpline);
			}

			public ReferenceCircleSplineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
