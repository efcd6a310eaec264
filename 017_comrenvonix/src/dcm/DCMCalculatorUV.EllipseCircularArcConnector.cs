/*
 * Registered in circularArcRouter under EllipseUV. It casts to EllipseUV and CircularArcUV, which
 * the calculator swaps into the arc–ellipse case and its arc filter.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class EllipseCircularArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircularArc)
			{
				calculator.addIntersectionPoints((EllipseUV)@object, (CircularArcUV)assumedCircularArc);
			}

			public EllipseCircularArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
