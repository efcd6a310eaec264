/*
 * Registered in ellipseRouter under AxisUV. It casts to AxisUV and EllipseUV, and the calculator
 * passes the pair to the solver's axis–ellipse intersection.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class AxisEllipseConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipse)
			{
				calculator.addIntersectionPoints((AxisUV)@object, (EllipseUV)assumedEllipse);
			}

			public AxisEllipseConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
