/*
 * Registered in circularArcRouter under IReferenceCircleUV. It unwraps the reference with
 * getCircle() and intersects that circle with the CircularArcUV given as the second figure.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceCircleCircularArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircularArc)
			{
				calculator.addIntersectionPoints(((IReferenceCircleUV)@object).getCircle(), (CircularArcUV)assumedCircularArc);
			}

			public ReferenceCircleCircularArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
