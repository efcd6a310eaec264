/*
 * Registered in circleRouter under AxisUV. It casts the first figure to AxisUV and the second to
 * CircleUV for the calculator's direct quadratic axis–circle computation.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class AxisCircleConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircle)
			{
				calculator.addIntersectionPoints((AxisUV)@object, (CircleUV)assumedCircle);
			}

			public AxisCircleConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
