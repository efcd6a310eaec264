/*
 * Abstract arithmetic over dimensions: each operation yields a new Dimensionality, and the assert
 * methods report a mismatch, which both subclasses do by throwing DimensionalityException.
 */
using System;
namespace com.renvonix.parametrics.dimensionality
{
	
	public abstract class Dimensionality
	{
		
		/// <summary>
		/// Tolerance below which two distance exponents count as equal, or one counts as zero.
		/// </summary>
		public const System.Double  ZERORESABS = 0.000000001;
		
		public abstract System.Double getValue();
		
		public abstract Dimensionality add(com.renvonix.parametrics.dimensionality.Dimensionality d1);
		public abstract Dimensionality multiply(com.renvonix.parametrics.dimensionality.Dimensionality d2);
		public abstract Dimensionality divideBy(com.renvonix.parametrics.dimensionality.Dimensionality d2);
		public abstract Dimensionality sqrt();
		public abstract Dimensionality power(System.Double pow);
		public abstract void  assertDimensionless();
		public abstract Dimensionality copy();

		public abstract void  assertEqual(Dimensionality that);
	}
}
