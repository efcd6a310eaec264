/*
 * Registered in ellipticalArcRouter under IReferenceCircleUV. It unwraps the reference with
 * getCircle() and intersects that circle with the EllipticalArcUV given as the second figure.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceCircleEllipticalArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipticalArc)
			{
				calculator.addIntersectionPoints(((IReferenceCircleUV)@object).getCircle(), (EllipticalArcUV)assumedEllipticalArc);
			}

			public ReferenceCircleEllipticalArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
