/*
 * Registered in axisRouter under AxisUV. It casts both figures to AxisUV and calls the
 * calculator's axis–axis overload, which solves the two parametric lines directly.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class AxisAxisConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedAxis)
			{
				calculator.addIntersectionPoints((AxisUV)@object, (AxisUV)assumedAxis);
			}

			public AxisAxisConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
