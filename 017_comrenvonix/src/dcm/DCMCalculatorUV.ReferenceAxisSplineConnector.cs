/*
 * Registered in splineRouter under IReferenceAxisUV. It unwraps the reference with getAxis() and
 * intersects that axis with the SplineUV given as the second figure.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceAxisSplineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedSpline)
			{
				calculator.addIntersectionPoints(((IReferenceAxisUV)@object).getAxis(), (SplineUV)assumedSpline);
			}

			public ReferenceAxisSplineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
