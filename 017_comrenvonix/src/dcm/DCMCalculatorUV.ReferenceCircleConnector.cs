/*
 * Registered in startRouter under IReferenceCircleUV. It unwraps getCircle() and enters
 * circleRouter directly with the other figure first, as ArgumentRouteConnector does for a plain
 * circle.
 */
using com.renvonix.constraint;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceCircleConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object argument)
			{
				calculator.circleRouter.execute(argument, ((IReferenceCircleUV)@object).getCircle());
			}

			public ReferenceCircleConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
