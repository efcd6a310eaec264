/*
 * Registered in lineRouter under EllipticalArcUV. It casts to EllipticalArcUV and LineUV; the
 * calculator intersects the full ellipse with the line and filters by the line, then by the arc.
 */
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class EllipticalArcLineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedLine)
			{
				calculator.addIntersectionPoints((EllipticalArcUV)@object, (LineUV)assumedLine);
			}

			public EllipticalArcLineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
