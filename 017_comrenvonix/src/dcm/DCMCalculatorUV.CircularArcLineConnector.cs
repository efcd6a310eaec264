/*
 * Registered in lineRouter under CircularArcUV. It casts to CircularArcUV and LineUV; the
 * calculator intersects the full circle with the line and filters by the line, then by the arc.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class CircularArcLineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedLine)
			{
				calculator.addIntersectionPoints((CircularArcUV)@object, (LineUV)assumedLine);
			}

			public CircularArcLineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
