/*
 * Registered in lineRouter under IReferenceAxisUV. It unwraps the reference with getAxis() and
 * intersects that axis with the LineUV given as the second figure.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceAxisLineConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedLine)
			{
				calculator.addIntersectionPoints(((IReferenceAxisUV)@object).getAxis(), (LineUV)assumedLine);
			}

			public ReferenceAxisLineConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
