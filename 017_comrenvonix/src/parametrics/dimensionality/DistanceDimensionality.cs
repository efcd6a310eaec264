/*
 * Tracks a distance dimension as one number that combines like an exponent: multiply adds,
 * divideBy subtracts and power scales it, so Distance(1) times Distance(1) gives Distance(2).
 */
using System;
using java.lang;
namespace com.renvonix.parametrics.dimensionality
{
	
	public class DistanceDimensionality:Dimensionality
	{
		private System.Double value;

		/// <summary> Constructor.
		/// 
		/// @param value
		/// </summary>
		public DistanceDimensionality(System.Double value)
		{
			this.value = value;
		}

		/// <summary> Constructor.
		/// 
		/// 
		/// </summary>
		public DistanceDimensionality()
			: this(0.0)
		{
		}

		public override Dimensionality add(Dimensionality d1)
		{
			// A plain number can be added to a distance freely; any other operand must match, or
			// assertEqual throws.
			if (!(d1 is NumberDimensionality))
			{
				this.assertEqual(d1);
			}
			return this.copy();
		}

		public override Dimensionality multiply(Dimensionality d2)
		{
			return new DistanceDimensionality(value + d2.getValue());
		}

		public override Dimensionality divideBy(Dimensionality d2)
		{
			return new DistanceDimensionality(value - d2.getValue());
		}

		public override Dimensionality sqrt()
		{
			// For example, Distance(2).sqrt() becomes power(0.5), giving Distance(1).
			return power(0.5);
		}

		public override Dimensionality power(System.Double pow)
		{
			return new DistanceDimensionality(value * pow);
		}

		public override System.Double getValue()
		{
			return value;
		}

		public override void  assertDimensionless()
		{
			// A distance whose exponent lies within ZERORESABS of zero counts as dimensionless.
			if (System.Math.Abs(value) > ZERORESABS)
			{
				throw new DimensionalityException();
			}
		}

		public override void  assertEqual(Dimensionality that)
		{
			// Only another distance is compared; operands of any other type pass without a check.
			if (that is DistanceDimensionality)
			{
				if (java.lang.Math.abs(that.getValue() - getValue()) > ZERORESABS)
				{
					throw new DimensionalityException();
				}
			}
		}

		public override Dimensionality copy()
		{
			return new DistanceDimensionality(value);
		}
		}
}
