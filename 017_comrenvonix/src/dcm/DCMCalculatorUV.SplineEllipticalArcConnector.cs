/*
 * Registered in ellipticalArcRouter under SplineUV. It casts to SplineUV and EllipticalArcUV for
 * the spline search, which caps an elliptical arc at 20 refinement passes.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class SplineEllipticalArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipticalArc)
			{
				calculator.addIntersectionPoints((SplineUV)@object, (EllipticalArcUV)assumedEllipticalArc);
			}

			public SplineEllipticalArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
