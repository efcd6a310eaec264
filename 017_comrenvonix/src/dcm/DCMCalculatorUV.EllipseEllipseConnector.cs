/*
 * Registered in ellipseRouter under EllipseUV. It casts both figures to EllipseUV, and the
 * calculator adds every point that the solver's ellipse intersection returns.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class EllipseEllipseConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipse)
			{
				calculator.addIntersectionPoints((EllipseUV)@object, (EllipseUV)assumedEllipse);
			}

			public EllipseEllipseConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
