/*
 * Registered in ellipseRouter under LineUV. It casts to LineUV and EllipseUV, which the calculator
 * swaps into the ellipse–line case and its line filter.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class LineEllipseConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipse)
			{
				calculator.addIntersectionPoints((LineUV)@object, (EllipseUV)assumedEllipse);
			}

			public LineEllipseConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
