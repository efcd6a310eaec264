/*
 * Registered in circularArcRouter under LineUV. It casts to LineUV and CircularArcUV, which the
 * calculator swaps into the arc–line case with both the line and the arc filter.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class LineCircularArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircularArc)
			{
				calculator.addIntersectionPoints((LineUV)@object, (CircularArcUV)assumedCircularArc);
			}

			public LineCircularArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
