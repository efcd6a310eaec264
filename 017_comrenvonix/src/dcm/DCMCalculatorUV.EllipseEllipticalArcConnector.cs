/*
 * Registered in ellipticalArcRouter under EllipseUV. It casts to EllipseUV and EllipticalArcUV;
 * the calculator intersects the two full ellipses and then filters the points by the arc.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class EllipseEllipticalArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipticalArc)
			{
				calculator.addIntersectionPoints((EllipseUV)@object, (EllipticalArcUV)assumedEllipticalArc);
			}

			public EllipseEllipticalArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
