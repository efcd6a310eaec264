/*
 * Registered in circleRouter under EllipseUV. It casts to EllipseUV and CircleUV, which the
 * calculator swaps into its circle–ellipse computation.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class EllipseCircleConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircle)
			{
				calculator.addIntersectionPoints((EllipseUV)@object, (CircleUV)assumedCircle);
			}

			public EllipseCircleConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
