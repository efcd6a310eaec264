/*
 * Registered in axisRouter under CircularArcUV. It casts to CircularArcUV and AxisUV, which the
 * calculator swaps into the axis–arc computation and its arc filter.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class CircularArcAxisConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedAxis)
			{
				calculator.addIntersectionPoints((CircularArcUV)@object, (AxisUV)assumedAxis);
			}

			public CircularArcAxisConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
