/*
 * Registered in axisRouter under CircleUV. It casts to CircleUV and AxisUV, and the calculator
 * only swaps them into the axis–circle computation.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class CircleAxisConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedAxis)
			{
				calculator.addIntersectionPoints((CircleUV)@object, (AxisUV)assumedAxis);
			}

			public CircleAxisConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
