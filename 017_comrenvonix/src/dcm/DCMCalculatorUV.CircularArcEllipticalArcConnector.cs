/*
 * Registered in ellipticalArcRouter under CircularArcUV. It casts to CircularArcUV and
 * EllipticalArcUV, and the calculator applies both arcs' filters to the circle–ellipse points.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class CircularArcEllipticalArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipticalArc)
			{
				calculator.addIntersectionPoints((CircularArcUV)@object, (EllipticalArcUV)assumedEllipticalArc);
			}

			public CircularArcEllipticalArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
