/*
 * Represents a dimensionless number whose exponent getValue reports as 0.0, so combining it with a
 * distance carries that distance's exponent through, and its assertions never throw.
 */
using System;
namespace com.renvonix.parametrics.dimensionality
{
	
	public class NumberDimensionality:Dimensionality
	{
		/// <summary> Constructor.
		/// 
		/// 
		/// </summary>
		public NumberDimensionality()
		{
		}

		public override System.Double getValue()
		{
			return 0.0;
		}

		public override Dimensionality add(Dimensionality d1)
		{
			if (!(d1 is NumberDimensionality))
			{
				// Number plus a distance yields a copy of the distance, so the sum takes the other
				// operand's dimension.
				return d1.copy();
			}
			return new NumberDimensionality();
		}

		public override void  assertDimensionless()
		{
			
			// do nothing - number is dimensionless
		}

		public override void  assertEqual(Dimensionality that)
		{
			
			// do nothing - number is dimensionless
		}

		public override Dimensionality copy()
		{
			return new NumberDimensionality();
		}

		public override Dimensionality multiply(Dimensionality d2)
		{
			if (d2 is NumberDimensionality)
			{
				return new NumberDimensionality();
			}
			else
			{
				return new DistanceDimensionality(d2.getValue());
			}
		}

		public override Dimensionality divideBy(Dimensionality d2)
		{
			if (d2 is NumberDimensionality)
			{
				return new NumberDimensionality();
			}
			else
			{
				// Dividing a number by Distance(v) inverts it to Distance(-v); for example, 1 over
				// Distance(2) is Distance(-2).
				return new DistanceDimensionality(d2.getValue() * -1);
			}
		}

		public override Dimensionality sqrt()
		{
			return new NumberDimensionality();
		}

		/// <summary>
		/// Any power of a number stays dimensionless, so pow is ignored.
		/// </summary>
		public override Dimensionality power(System.Double pow)
		{
			return new NumberDimensionality();
		}
	}
}
