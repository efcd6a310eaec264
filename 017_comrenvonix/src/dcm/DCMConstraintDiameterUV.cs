/*
 * Expresses a 2D diameter constraint on top of the circular base, which is built with half the
 * diameter (10.0 becomes radius 5.0), while getValue, setValue and copy all work in diameter
 * terms.
 */
using System;

using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.executive;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.utils;


namespace com.renvonix.dcm
{

	public class DCMConstraintDiameterUV : DCMConstraintCircularUV,
		IConstraintDiameterUV
	{
		public DCMConstraintDiameterUV(DimensionSystemAdapterUV context,
			double diameter) : base(context, diameter / 2.0)
		{
		}

		public override double getValue()
		{
			return getDiameter();
		}

		public override bool isDiameter()
		{
			return true;
		}

		public override ConstraintUV copy(ConstraintContextUV target)
		{
			return target.newDiameterConstraint(getDiameter());
		}

		public override void setValue(Object value)
		{
			// Only a boxed java.lang.Double is accepted, and the assert runs before the cast.
			ErrorHandling.assert(value is java.lang.Double);

			setDiameter(((java.lang.Double)value).doubleValue());
		}
	}
}
