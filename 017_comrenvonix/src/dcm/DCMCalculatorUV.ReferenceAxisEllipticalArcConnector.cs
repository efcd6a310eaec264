/*
 * Registered in ellipticalArcRouter under IReferenceAxisUV. It unwraps the reference with
 * getAxis() and intersects that axis with the EllipticalArcUV given as the second figure.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		public class ReferenceAxisEllipticalArcConnector : IRouteConnector
		{
			private DCMCalculatorUV calculator;

			public virtual void execute(object @object, object assumedEllipticalArc)
			{
				calculator.addIntersectionPoints(((IReferenceAxisUV)@object).getAxis(), (EllipticalArcUV)assumedEllipticalArc);
			}

			public ReferenceAxisEllipticalArcConnector(DCMCalculatorUV calculator)
			{
				this.calculator = calculator;
			}
		}
	}
}
