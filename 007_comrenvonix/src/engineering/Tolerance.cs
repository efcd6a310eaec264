/*
 * Holds a tolerance as an upper bound, a lower bound, an integer type code and a text bundle. It
 * can be built from dimension options, from a dimension style, or through the newTolerance
 * factory, and only the factory sets the text bundle. The other two constructors leave textBundle
 * at null. newToleranceScaled derives a new instance with both bounds multiplied and the type and
 * bundle carried over. debugDump prints the fields as an indented block.
 */
using System;

namespace  com.renvonix.engineering
{
	using ApplicationContext = com.renvonix.utils.ApplicationContext;

	[Serializable]
	public class Tolerance
	{
		public Tolerance(DimensionOptions dimensionOptions)
		{
			toleranceLower = dimensionOptions.toleranceLowerValue;
			toleranceType = dimensionOptions.toleranceType;
			toleranceUpper = dimensionOptions.toleranceUpperValue;
		}

		/// <summary>
		/// isAngleValue goes to both of the style's getters, so the style decides which upper and
		/// lower values apply for an angle or a non-angle dimension; the type code is read from the
		/// style unchanged.
		/// </summary>
		public Tolerance(DimensionStyle dimStyle, bool isAngleValue)
		{
			toleranceLower = dimStyle.getToleranceLowerValue(isAngleValue);
			toleranceType = dimStyle.toleranceType;
			toleranceUpper = dimStyle.getToleranceUpperValue(isAngleValue);
		}

		private double toleranceUpper;
		private double toleranceLower;
		private int toleranceType;
		private com.renvonix.utils.TextBundle textBundle;
		/// <summary>
		/// Used only by newTolerance, which fills every field through the public setters right
		/// after construction.
		/// </summary>
		private Tolerance(){}


		/// <summary>
		/// Because the values go through the virtual setters rather than straight into the fields,
		/// a subclass that overrides a setter also sees the values this factory passes in.
		/// </summary>
		public static Tolerance newTolerance(double toleranceUpper, double toleranceLower, int toleranceType, com.renvonix.utils.TextBundle textBundle)
		{
			Tolerance tolerance = new Tolerance();

			tolerance.setToleranceUpper(toleranceUpper);
			tolerance.setToleranceLower(toleranceLower);
			tolerance.setToleranceType(toleranceType);
			tolerance.setTextBundle(textBundle);

			return tolerance;

		}


		public virtual com.renvonix.utils.TextBundle getTextBundle()
		{
			return textBundle;
		}


		public virtual double getToleranceLower()
		{
			return toleranceLower;
		}


		public virtual int getToleranceType()
		{
			return toleranceType;
		}


		public virtual double getToleranceUpper()
		{
			return toleranceUpper;
		}


		/// <summary>
		/// Both bounds are multiplied by the factor, so upper 0.1 and lower 0.05 with factor 2 give
		/// 0.2 and 0.1. The new instance receives the same textBundle reference, not a copy of it.
		/// </summary>
		public virtual Tolerance newToleranceScaled(double scaleFactor)
		{
			return (newTolerance(toleranceUpper * scaleFactor, toleranceLower * scaleFactor, toleranceType, textBundle));
		}


		public virtual void setTextBundle(com.renvonix.utils.TextBundle textBundle)
		{
			this.textBundle = textBundle;
		}


		public virtual void setToleranceLower(double toleranceLower)
		{
			this.toleranceLower = toleranceLower;
		}


		public virtual void setToleranceType(int toleranceType)
		{
			this.toleranceType = toleranceType;
		}


		public virtual void setToleranceUpper(double toleranceUpper)
		{
			this.toleranceUpper = toleranceUpper;
		}






		/// <summary>
		/// Prints object structure to the standard output.
		/// </summary>
		/// <param name="prefix"> the prefix used for indenting </param>
		public virtual void debugDump(string prefix)
		{
			// A null prefix is treated as no indentation.
			if (prefix == null)
			{
				prefix = "";
			}
			System.Console.Out.WriteLine(prefix + ApplicationContext.getShortClassNameAndHash(this));
			// The field lines print three spaces deeper than the class-and-hash header line, so
			// nested dumps stay readable.
			prefix = prefix + "   ";
			System.Console.Out.WriteLine(prefix + "toleranceUpper = " + ApplicationContext.formatNumber(toleranceUpper, 6, 12));
			System.Console.Out.WriteLine(prefix + "toleranceLower = " + ApplicationContext.formatNumber(toleranceLower, 6, 12));
			System.Console.Out.WriteLine(prefix + "toleranceType  = " + toleranceType);
		}

	}
}
