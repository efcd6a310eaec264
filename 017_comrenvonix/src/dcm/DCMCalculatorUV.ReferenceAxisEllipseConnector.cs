/*
 * Registered in ellipseRouter under IReferenceAxisUV. It unwraps the reference with getAxis() and
 * intersects that axis with the EllipseUV given as the second figure.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceAxisEllipseConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipse)
			{
				calculator.addIntersectionPoints(((IReferenceAxisUV)@object).getAxis(), (EllipseUV)assumedEllipse);
			}

			public ReferenceAxisEllipseConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
