/*
 * Formats one measurement segment as decimal text. setFields turns a physical input into the
 * displayed value plus a remainder in physical units, by truncating to whole units when later
 * segments follow, by rounding through getRoundedValue, or by cutting to the trailing precision.
 * getSegmentString then reads that stored value and builds the text from the prefix, an optional
 * parenthesis, leading-zero and trailing-zero handling, the unit string and the suffix, then
 * localizes it. getInstance returns one shared instance after clearing its values.
 */
using System.Runtime;
namespace com.renvonix.engineering
{
	public class DecimalStringBuilder : FormattedStringBuilder
	{
		/// <summary>
		/// One object for every getInstance caller; the values set by setFields stay until the next
		/// getInstance resets them.
		/// </summary>
		private static DecimalStringBuilder instance = new com.renvonix.engineering.DecimalStringBuilder();

		public override string getSegmentString(MeasurementSegmentFormat format, bool suppressUnits)
		{
			string segmentText = format.getPrefixString();
			if (format.hasParenthesis())
			{
				segmentText = new java.lang.StringBuffer().append(segmentText).append(" (").ToString();
			}
			// Index where the number begins, after the prefix and " ("; the leading-zero cut below
			// counts from here.
			int start = com.ms.vjsharp.lang.StringImpl.length(segmentText);
			if (format.getTrailingPrecision() == 0)
			{
				// With zero precision the value is nudged 1e-6 away from zero before conversion to
				// int, e.g. 2.9999995 prints as 3 and -2.9999995 as -3.
				segmentText = new java.lang.StringBuffer().append(segmentText).append(com.ms.vjsharp.util.Utilities.doubleToInt(getValue() >= 0D ? getValue() + 1E-06D : getValue() - 1E-06D)).ToString();
			}
			else
			{
				segmentText = new java.lang.StringBuffer().append(segmentText).append(getDecimalString(getValue())).ToString();
			}
			string decimalDigits;
			if (com.ms.vjsharp.lang.StringImpl.indexOf(segmentText, ".") != -1)
			{
				decimalDigits = com.ms.vjsharp.lang.StringImpl.substring(segmentText, com.ms.vjsharp.lang.StringImpl.indexOf(segmentText, ".") + 1);
			}
			else
			{
				decimalDigits = "";
			}
			// A negative missingDigits means the decimal string has more digits than the precision, and the
			// extra characters are cut off; a positive missingDigits is how many zeros may be padded later.
			// E.g. precision 2, "1.2345" gives missingDigits -2 and "1.23".
			int missingDigits = format.getTrailingPrecision() - com.ms.vjsharp.lang.StringImpl.length(decimalDigits);
			segmentText = missingDigits >= 0 ? segmentText : com.ms.vjsharp.lang.StringImpl.substring(segmentText, 0, com.ms.vjsharp.lang.StringImpl.length(segmentText) + missingDigits);
			double value = getValue();
			if (!format.getShowLeadingZero())
			{
				// Dropping the leading zero: "-0.5" becomes "-.5" by skipping "-0", and "0.5"
				// becomes ".5". The cut is made where the number starts, after any prefix and parenthesis.
				if (value < 0D && System.Math.Abs(value) < 1D)
				{
					segmentText = new java.lang.StringBuffer().append(com.ms.vjsharp.lang.StringImpl.substring(segmentText, 0, start)).append("-").append(com.ms.vjsharp.lang.StringImpl.substring(segmentText, start + 2)).ToString();
				}
				else if (value < 1D && value >= 0D)
				{
					segmentText = new java.lang.StringBuffer().append(com.ms.vjsharp.lang.StringImpl.substring(segmentText, 0, start)).append(com.ms.vjsharp.lang.StringImpl.substring(segmentText, start + 1)).ToString();
				}
			}
			// Status 1 always pads, e.g. precision 3 and "1.5" give missingDigits 2 and "1.500";
			// status 0 pads only fractional values and strips the decimals of whole ones; status 2
			// never pads but also strips whole numbers.
			if (format.getTrailingZerosStatus() == 1)
			{
				segmentText = new java.lang.StringBuffer().append(segmentText).append(appendTrailingZeros(missingDigits)).ToString();
			}
			else if (format.getTrailingZerosStatus() == 0)
			{
				if (!isWholeNumber(getValue()))
				{
					segmentText = new java.lang.StringBuffer().append(segmentText).append(appendTrailingZeros(missingDigits)).ToString();
				}
				else if (com.ms.vjsharp.lang.StringImpl.indexOf(segmentText, ".") != -1)
				{
					segmentText = com.ms.vjsharp.lang.StringImpl.substring(segmentText, 0, com.ms.vjsharp.lang.StringImpl.indexOf(segmentText, "."));
				}
			}
			else if (format.getTrailingZerosStatus() == 2)
			{
				if (isWholeNumber(getValue()) && com.ms.vjsharp.lang.StringImpl.indexOf(segmentText, ".") != -1)
				{
					segmentText = com.ms.vjsharp.lang.StringImpl.substring(segmentText, 0, com.ms.vjsharp.lang.StringImpl.indexOf(segmentText, "."));
				}
			}
			// E.g. value 0 with no prefix, zero precision and no leading zero: "0" loses its zero
			// and is empty, so "0" is put back here.
			if (com.ms.vjsharp.lang.StringImpl.length(segmentText) == 0)
			{
				segmentText = "0";
			}
			// The unit follows a space and comes inside the closing parenthesis, which comes
			// before the suffix.
			if (!suppressUnits && format.getUnitString() != null)
			{
				segmentText = new java.lang.StringBuffer().append(segmentText).append(" ").ToString();
				segmentText = new java.lang.StringBuffer().append(segmentText).append(format.getUnitString()).ToString();
			}
			if (format.hasParenthesis())
			{
				segmentText = new java.lang.StringBuffer().append(segmentText).append(")").ToString();
			}
			segmentText = new java.lang.StringBuffer().append(segmentText).append(format.getSuffixString()).ToString();
			// Localizes the whole built string, prefix and unit included.
			return com.renvonix.executive.locale.Localizer.localizeNumber(segmentText);
		}

		public static DecimalStringBuilder getInstance()
		{
			instance.resetAllValues();
			return instance;
		}

		public override void setFields(double inputValue, MeasurementSegmentFormat format)
		{
			setValue(inputValue);
			setRemainder(inputValue - getValue()/format.getPhysicalToDisplayUnitConversionFactor());
			int trailingPrecision = format.getTrailingPrecision();
			double displayValue = inputValue * format.getPhysicalToDisplayUnitConversionFactor();
			// With later segments this one keeps only whole display units and passes the rest on
			// as a physical remainder, e.g. factor 1 and input 2.75 give value 2 and remainder
			// 0.75.
			if (format.hasFollowingSegments())
			{
				setValue(com.ms.vjsharp.util.Utilities.doubleToLong(displayValue >= 0D ? displayValue + 1E-06D : displayValue - 1E-06D));
				setRemainder(inputValue - getValue()/format.getPhysicalToDisplayUnitConversionFactor());
			}
			else if (format.isRounding())
			{
				// Rounding leaves no remainder; getRoundedValue decides the digits.
				setRemainder(0D);
				setValue(getRoundedValue(displayValue, trailingPrecision));
			}
			else
			{
				// Otherwise the scaled value gets a tiny nudge of 0.5/10^(p+1) and is then cut,
				// not rounded: precision 2 turns 1.237 into 123.7005, then 123, giving 1.23, while
				// 1.2399999 becomes 1.24; zero takes the second branch and still gives 0.
				double roundingFactor = System.Math.Pow(10D, trailingPrecision);
				if (displayValue > 0D)
				{
					setValue(com.ms.vjsharp.util.Utilities.doubleToLong(displayValue * roundingFactor + 0.5D/(roundingFactor * 10D))/roundingFactor);
				}
				else
				{
					setValue(com.ms.vjsharp.util.Utilities.doubleToLong(displayValue * roundingFactor - 0.5D/(roundingFactor * 10D))/roundingFactor);
				}
				// The remainder is the physical amount that the cut dropped.
				setRemainder(inputValue - getValue()/format.getPhysicalToDisplayUnitConversionFactor());
			}
		}

		private string appendTrailingZeros(int trailingZeros)
		{
			// Gives an empty string for a zero or negative count, so a negative missingDigits adds
			// nothing.
			string zeros = "";
			for (int i = 0; i < trailingZeros; i++)
			{
				zeros = new java.lang.StringBuffer().append(zeros).append("0").ToString();
			}
			return zeros;
		}

		private bool isWholeNumber(double number)
		{
			// Counts a value as whole when it is within 1e-6 of its int conversion, e.g. 3.0000004
			// is whole and 3.001 is not.
			return System.Math.Abs(number - com.ms.vjsharp.util.Utilities.doubleToInt(number)) < 1E-06D;
		}
	}
}
