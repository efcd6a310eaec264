/*
 * Registered in lineRouter under CircleUV. It casts to CircleUV and LineUV; the calculator
 * intersects the line's axis with the circle and then filters the points by the line.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class CircleLineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedLine)
			{
				calculator.addIntersectionPoints((CircleUV)@object, (LineUV)assumedLine);
			}

			public CircleLineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
