/*
 * Registered in axisRouter under IReferenceCircleUV. It unwraps the reference with getCircle() and
 * intersects that circle with the AxisUV given as the second figure.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceCircleAxisConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedAxis)
			{
				calculator.addIntersectionPoints(((IReferenceCircleUV)@object).getCircle(), (AxisUV)assumedAxis);
			}

			public ReferenceCircleAxisConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
