/*
 * Registered in lineRouter under AxisUV. It casts to AxisUV and LineUV, so the calculator
 * intersects two axes and then filters the points by the line.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class AxisLineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedLine)
			{
				calculator.addIntersectionPoints((AxisUV)@object, (LineUV)assumedLine);
			}

			public AxisLineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
