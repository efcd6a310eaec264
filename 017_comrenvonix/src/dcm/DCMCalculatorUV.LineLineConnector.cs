/*
 * Registered in lineRouter under LineUV. It casts both figures to LineUV, and the calculator keeps
 * only the axis intersection that passes both lines' filters.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class LineLineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedLine)
			{
				calculator.addIntersectionPoints((LineUV)@object, (LineUV)assumedLine);
			}

			public LineLineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
