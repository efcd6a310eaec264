/*
 * Registered in axisRouter under EllipseUV. It casts to EllipseUV and AxisUV, which the calculator
 * swaps into its axis–ellipse computation.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class EllipseAxisConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedAxis)
			{
				calculator.addIntersectionPoints((EllipseUV)@object, (AxisUV)assumedAxis);
			}

			public EllipseAxisConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
