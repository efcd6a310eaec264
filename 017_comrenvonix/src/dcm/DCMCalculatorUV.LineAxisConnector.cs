/*
 * Registered in axisRouter under LineUV. It casts to LineUV and AxisUV, which the calculator swaps
 * into the axis–line case: two axes intersected, then the line filter.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class LineAxisConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedAxis)
			{
				calculator.addIntersectionPoints((LineUV)@object, (AxisUV)assumedAxis);
			}

			public LineAxisConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
