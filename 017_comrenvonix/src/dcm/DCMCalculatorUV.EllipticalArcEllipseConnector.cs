/*
 * Registered in ellipseRouter under EllipticalArcUV. It casts to EllipticalArcUV and EllipseUV,
 * which the calculator swaps into the ellipse–arc case: full ellipses first, then the arc filter.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class EllipticalArcEllipseConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipse)
			{
				calculator.addIntersectionPoints((EllipticalArcUV)@object, (EllipseUV)assumedEllipse);
			}

			public EllipticalArcEllipseConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
