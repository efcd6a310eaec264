/*
 * Registered in ellipticalArcRouter under CircleUV. It casts to CircleUV and EllipticalArcUV; the
 * calculator intersects the circle with the full ellipse and then filters the points by the arc.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class CircleEllipticalArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipticalArc)
			{
				calculator.addIntersectionPoints((CircleUV)@object, (EllipticalArcUV)assumedEllipticalArc);
			}

			public CircleEllipticalArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
