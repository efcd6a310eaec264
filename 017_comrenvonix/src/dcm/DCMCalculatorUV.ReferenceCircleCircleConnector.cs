/*
 * Registered in circleRouter under IReferenceCircleUV. It unwraps the reference with getCircle()
 * and intersects that circle with the CircleUV given as the second figure.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceCircleCircleConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircle)
			{
				calculator.addIntersectionPoints(((IReferenceCircleUV)@object).getCircle(), (CircleUV)assumedCircle);
			}

			public ReferenceCircleCircleConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
