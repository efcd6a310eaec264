/*
 * Registered in circularArcRouter under IReferenceAxisUV. It unwraps the reference with getAxis()
 * and intersects that axis with the CircularArcUV given as the second figure.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceAxisCircularArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedCircularArc)
			{
				calculator.addIntersectionPoints(((IReferenceAxisUV)@object).getAxis(), (CircularArcUV)assumedCircularArc);
			}

			public ReferenceAxisCircularArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
