/*
 * Registered in ellipticalArcRouter under EllipticalArcUV. It casts both figures to
 * EllipticalArcUV, and the calculator keeps only the ellipse–ellipse points that pass both arcs'
 * filters.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class EllipticalArcEllipticalArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipticalArc)
			{
				calculator.addIntersectionPoints((EllipticalArcUV)@object, (EllipticalArcUV)assumedEllipticalArc);
			}

			public EllipticalArcEllipticalArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
