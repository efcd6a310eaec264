/*
 * Stores a Tolerance as three plain attributes: the upper and lower bounds as doubles and the
 * tolerance type as an integer. Import reads the same keys and rebuilds the value through
 * Tolerance.newTolerance.
 */
using com.renvonix.engineering;
using com.renvonix.rose;
using com.renvonix.utils;

namespace com.renvonix.design.rose
{
	public sealed class ToleranceSponsor : ConversionSponsor
	{
		public ToleranceSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(Tolerance)), "Tolerance")
		{
		}

		public override void exportObject(RoseObject entity, object source)
		{
			Tolerance tol = (Tolerance)source;

			entity.putDouble(tol.getToleranceUpper(), "toleranceUpper");
			entity.putDouble(tol.getToleranceLower(), "toleranceLower");
			entity.putInteger(tol.getToleranceType(), "toleranceType");
		}

		public override object importObject(RoseObject entity)
		{
			double upper = entity.getDouble("toleranceUpper");
			double lower = entity.getDouble("toleranceLower");

			int type = entity.getInteger("toleranceType");

			// The fourth argument is always passed as null, so nothing beyond upper, lower and
			// type survives a round trip through this sponsor.
			return Tolerance.newTolerance(upper, lower, type, null);
		}
	}
}
