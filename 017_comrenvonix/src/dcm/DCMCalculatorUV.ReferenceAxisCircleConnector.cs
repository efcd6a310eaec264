/*
 * Registered in circleRouter under IReferenceAxisUV. It unwraps the reference with getAxis() and
 * intersects that axis with the CircleUV given as the second figure.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceAxisCircleConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircle)
			{
				calculator.addIntersectionPoints(((IReferenceAxisUV)@object).getAxis(), (CircleUV)assumedCircle);
			}

			public ReferenceAxisCircleConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
