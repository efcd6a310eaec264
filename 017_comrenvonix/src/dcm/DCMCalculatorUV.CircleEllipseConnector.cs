/*
 * Registered in ellipseRouter under CircleUV. It casts to CircleUV and EllipseUV for the
 * calculator's circle–ellipse intersection, which the solver computes.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class CircleEllipseConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipse)
			{
				calculator.addIntersectionPoints((CircleUV)@object, (EllipseUV)assumedEllipse);
			}

			public CircleEllipseConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
