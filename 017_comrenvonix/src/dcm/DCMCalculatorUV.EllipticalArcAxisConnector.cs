/*
 * Registered in axisRouter under EllipticalArcUV. It casts to EllipticalArcUV and AxisUV, which
 * the calculator swaps into the axis–arc case and its arc filter.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class EllipticalArcAxisConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedAxis)
			{
				calculator.addIntersectionPoints((EllipticalArcUV)@object, (AxisUV)assumedAxis);
			}

			public EllipticalArcAxisConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
