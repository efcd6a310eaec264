/*
 * Registered in startRouter under IReferenceAxisUV. It unwraps getAxis() and enters axisRouter
 * directly with the other figure first, as ArgumentRouteConnector does for a plain axis.
 */
using com.renvonix.constraint;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceAxisConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object argument)
			{
				calculator.axisRouter.execute(argument, ((IReferenceAxisUV)@object).getAxis());
			}

			public ReferenceAxisConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
