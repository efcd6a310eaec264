/*
 * Registered in axisRouter under BSplineCurveUV. It casts the first figure to BSplineCurveUV and
 * passes it after the axis, to the overload that clips the axis to the curve's extent.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class BSplineAxisConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedAxis)
			{
				calculator.addIntersectionPoints((AxisUV)assumedAxis, (BSplineCurveUV)@object);
			}

			public BSplineAxisConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
