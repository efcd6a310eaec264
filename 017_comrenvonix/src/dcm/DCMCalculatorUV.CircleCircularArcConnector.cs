/*
 * Registered in circularArcRouter under CircleUV. It casts to CircleUV and CircularArcUV; the
 * calculator intersects two full circles and then filters the points by the arc.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class CircleCircularArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircularArc)
			{
				calculator.addIntersectionPoints((CircleUV)@object, (CircularArcUV)assumedCircularArc);
			}

			public CircleCircularArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
