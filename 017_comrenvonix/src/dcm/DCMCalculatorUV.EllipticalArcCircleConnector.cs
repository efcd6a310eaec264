/*
 * Registered in circleRouter under EllipticalArcUV. It casts to EllipticalArcUV and CircleUV,
 * which the calculator swaps into the circle–arc case: full ellipse first, then the arc filter.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class EllipticalArcCircleConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircle)
			{
				calculator.addIntersectionPoints((EllipticalArcUV)@object, (CircleUV)assumedCircle);
			}

			public EllipticalArcCircleConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
