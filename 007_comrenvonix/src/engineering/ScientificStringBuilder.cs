using System;
using java.lang.reflect;
using java.text;
using java.util;
using com.renvonix.utils;

namespace com.renvonix.engineering
{
	/// <summary>
	/// Shared single instance: getInstance resets its values, so callers must not hold results
	/// across calls.
	/// </summary>
	public class ScientificStringBuilder
		: FormattedStringBuilder
	{
		private static ScientificStringBuilder
			instance = new ScientificStringBuilder();
		
		public static ScientificStringBuilder getInstance()
		{
			instance.resetAllValues();
			return instance;
		}
		
		public override void setFields(double inputValue, MeasurementSegmentFormat format)
		{
			// Convert the "standard" units into display units
			double convertedValue = inputValue * format.getPhysicalToDisplayUnitConversionFactor();
			// Pass the converted value on up to BaseClass, for decimal conversion
			setValue(convertedValue);
		}
		
		public override string getSegmentString(MeasurementSegmentFormat format, bool suppressUnits)
		{
			// Retrieve the already converted value
			double adjustedValue = getValue();
			// This code adjusts the decimal to the next higher power of ten
			// and determines the corresponding power-of-ten multiple
			int powerOfTen = 0;
			// Normalizes the mantissa into [1,10). Example: 1234.5 becomes 1.2345 with exponent 3,
			// and 0.05 becomes 5 with exponent -2. Zero skips both loops and stays at 0; NaN also
			// skips them, but an infinite value never stops dividing.
			while (java.lang.Math.abs(adjustedValue) >= 10)
			{
				adjustedValue /= 10;
				powerOfTen++;
			}
			while (java.lang.Math.abs(adjustedValue) < 1 && java.lang.Math.abs(adjustedValue) > 0)
			{
				adjustedValue *= 10;
				powerOfTen--;
			}
			
			// Contruct a "temporary" normal decimal segment of the converted value
			// without units.  This code was borrowed from DecimalStringBuilder
			MeasurementSegmentFormat decimalFormat = new MeasurementSegmentFormat(false, true, false, 1.0, 1.0, 0, 1, 0, format.getTrailingPrecision(), 0, "", "", "");
			DecimalStringBuilder decimalString = DecimalStringBuilder.getInstance();
			decimalString.setFields(adjustedValue, decimalFormat);
			
			string result = format.getPrefixString();
			if (format.hasParenthesis())
			{
				result = result + " (";
			}
			// Rounding can turn a mantissa such as 9.996 into "10.00", because the exponent is
			// fixed before rounding.
			result = result + decimalString.getSegmentString(decimalFormat, true);
			// An exponent of zero prints no "E" part, so values from 1 to 10 look like plain
			// decimals.
			if (powerOfTen != 0)
			{
				result = result + "E";
				result = result + java.lang.Integer.toString(powerOfTen);
			}
			if (!suppressUnits)
			{
				result = result + " " + format.getUnitString();
			}
			if (format.hasParenthesis())
			{
				result = result + ")";
			}
			result = result + format.getSuffixString();
			return result;
		}
	}
}
