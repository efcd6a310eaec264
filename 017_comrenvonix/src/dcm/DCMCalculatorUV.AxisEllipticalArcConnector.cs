/*
 * Registered in ellipticalArcRouter under AxisUV. It casts to AxisUV and EllipticalArcUV; the
 * calculator intersects the axis with the whole ellipse and then filters the points by the arc.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class AxisEllipticalArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipticalArc)
			{
				calculator.addIntersectionPoints((AxisUV)@object, (EllipticalArcUV)assumedEllipticalArc);
			}

			public AxisEllipticalArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
