/*
 * Registered in circularArcRouter under CircularArcUV. It casts both figures to CircularArcUV, and
 * the calculator keeps only the circle–circle points that pass both arcs' filters.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class CircularArcCircularArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircularArc)
			{
				calculator.addIntersectionPoints((CircularArcUV)@object, (CircularArcUV)assumedCircularArc);
			}

			public CircularArcCircularArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
