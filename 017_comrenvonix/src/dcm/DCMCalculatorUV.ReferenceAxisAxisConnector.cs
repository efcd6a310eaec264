/*
 * Registered in axisRouter under IReferenceAxisUV. It unwraps the reference with getAxis() and
 * intersects that axis with the AxisUV given as the second figure.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceAxisAxisConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedAxis)
			{
				calculator.addIntersectionPoints(((IReferenceAxisUV)@object).getAxis(), (AxisUV)assumedAxis);
			}

			public ReferenceAxisAxisConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
