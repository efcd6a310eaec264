/*
 * Registered in lineRouter under IReferenceCircleUV. It unwraps the reference with getCircle() and
 * intersects that circle with the LineUV given as the second figure.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceCircleLineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedLine)
			{
				calculator.addIntersectionPoints(((IReferenceCircleUV)@object).getCircle(), (LineUV)assumedLine);
			}

			public ReferenceCircleLineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
