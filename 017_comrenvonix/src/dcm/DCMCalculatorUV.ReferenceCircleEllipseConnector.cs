/*
 * Registered in ellipseRouter under IReferenceCircleUV. It unwraps the reference with getCircle()
 * and intersects that circle with the EllipseUV given as the second figure.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceCircleEllipseConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipse)
			{
				calculator.addIntersectionPoints(((IReferenceCircleUV)@object).getCircle(), (EllipseUV)assumedEllipse);
			}

			public ReferenceCircleEllipseConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
