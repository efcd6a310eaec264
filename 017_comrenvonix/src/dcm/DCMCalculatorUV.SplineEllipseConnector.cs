/*
 * Registered in ellipseRouter under SplineUV. It casts to SplineUV and EllipseUV for the spline
 * search, which gives an ellipse 20 refinement passes instead of 200.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class SplineEllipseConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipse)
			{
				calculator.addIntersectionPoints((SplineUV)@object, (EllipseUV)assumedEllipse);
			}

			public SplineEllipseConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
