/*
 * Registered in circularArcRouter under EllipticalArcUV. It casts to EllipticalArcUV and
 * CircularArcUV, which the calculator swaps into the case that applies both arcs' filters.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class EllipticalArcCircularArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircularArc)
			{
				calculator.addIntersectionPoints((EllipticalArcUV)@object, (CircularArcUV)assumedCircularArc);
			}

			public EllipticalArcCircularArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
