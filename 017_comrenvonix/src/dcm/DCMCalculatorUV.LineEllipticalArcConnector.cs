/*
 * Registered in ellipticalArcRouter under LineUV. It casts to LineUV and EllipticalArcUV, which
 * the calculator swaps into the case that applies both the line and the arc filter.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class LineEllipticalArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipticalArc)
			{
				calculator.addIntersectionPoints((LineUV)@object, (EllipticalArcUV)assumedEllipticalArc);
			}

			public LineEllipticalArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
