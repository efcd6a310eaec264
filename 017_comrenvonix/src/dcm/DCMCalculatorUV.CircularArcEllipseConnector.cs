/*
 * Registered in ellipseRouter under CircularArcUV. It casts to CircularArcUV and EllipseUV; the
 * calculator intersects the arc's full circle with the ellipse and then filters the points by the
 * arc.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class CircularArcEllipseConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipse)
			{
				calculator.addIntersectionPoints((CircularArcUV)@object, (EllipseUV)assumedEllipse);
			}

			public CircularArcEllipseConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
