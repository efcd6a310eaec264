/*
 * Registered in lineRouter under SplineUV. It casts to SplineUV and LineUV and calls the spline
 * search, which intersects the line with sampled spline chords.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class SplineLineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedLine)
			{
				calculator.addIntersectionPoints((SplineUV)@object, (LineUV)assumedLine);
			}

			public SplineLineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
