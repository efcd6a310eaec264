/*
 * A 2D radius constraint: the circular base class holds the number, and this class exposes it as
 * the constraint value and copies it into another context.
 */
using System;

namespace com.renvonix.dcm
{
	using com.renvonix.constraint;
	using com.renvonix.constraint.server;
	using com.ms.vjsharp.cor;

	[JavaInterfaces("1;com/renvonix/constraint/IConstraintRadiusUV;")]
	public class DCMConstraintRadiusUV : DCMConstraintCircularUV, com.renvonix.constraint.IConstraintRadiusUV
	{
		public DCMConstraintRadiusUV(DimensionSystemAdapterUV context, double radius) : base(context,radius)
		{
		}

		public override double getValue()
		{
			return getRadius();
		}

		public override bool isRadius()
		{
			return true;
		}

		public override com.renvonix.constraint.server.ConstraintUV copy(com.renvonix.constraint.server.ConstraintContextUV target)
		{
			return target.newRadiusConstraint(getRadius());
		}

		public override void setValue(System.Object value)
		{
			{
				// Only a boxed java.lang.Double is accepted; the cast applies the value as the new
				// radius.
				com.renvonix.utils.ErrorHandling.assert(value is java.lang.Double );
				setRadius(((java.lang.Double)value).doubleValue());
			}
		}
	}
}
