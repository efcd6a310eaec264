/*
 * Registered in circularArcRouter under AxisUV. It casts to AxisUV and CircularArcUV; the
 * calculator intersects the axis with the full circle and then filters the points by the arc.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class AxisCircularArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircularArc)
			{
				calculator.addIntersectionPoints((AxisUV)@object, (CircularArcUV)assumedCircularArc);
			}

			public AxisCircularArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
