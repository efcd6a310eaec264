/*
 * Registered in lineRouter under EllipseUV. It casts to EllipseUV and LineUV; the calculator
 * intersects the line's axis with the ellipse and then filters the points by the line.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class EllipseLineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedLine)
			{
				calculator.addIntersectionPoints((EllipseUV)@object, (LineUV)assumedLine);
			}

			public EllipseLineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
