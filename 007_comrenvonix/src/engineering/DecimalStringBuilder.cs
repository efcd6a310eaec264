using System.Runtime;
namespace com.renvonix.engineering
{
	public class DecimalStringBuilder : FormattedStringBuilder
	{
		private static DecimalStringBuilder instance = new com.renvonix.engineering.DecimalStringBuilder();

		public override string getSegmentString(MeasurementSegmentFormat format, bool suppressUnits)
		{
			string text = format.getPrefixString();
			if (format.hasParenthesis())
			{
				text = new java.lang.StringBuffer().append(text).append(" (").ToString();
			}
			int start = com.ms.vjsharp.lang.StringImpl.length(text);
			if (format.getTrailingPrecision() == 0)
			{
				// With no decimals the value is truncated to an int; the 1E-06 nudge keeps values
				// such as 2.9999999 from showing as 2.
				text = new java.lang.StringBuffer().append(text).append(com.ms.vjsharp.util.Utilities.doubleToInt(getValue() >= 0D ? getValue() + 1E-06D : getValue() - 1E-06D)).ToString();
			}
			else
			{
				text = new java.lang.StringBuffer().append(text).append(getDecimalString(getValue())).ToString();
			}
			string text2;
			if (com.ms.vjsharp.lang.StringImpl.indexOf(text, ".") != -1)
			{
				text2 = com.ms.vjsharp.lang.StringImpl.substring(text, com.ms.vjsharp.lang.StringImpl.indexOf(text, ".") + 1);
			}
			else
			{
				text2 = "";
			}
			// A negative num means the decimal string has more digits than the precision, and the
			// extra characters are cut off; a positive num is how many zeros may be padded later.
			// E.g. precision 2, "1.2345" gives num -2 and "1.23".
			int num = format.getTrailingPrecision() - com.ms.vjsharp.lang.StringImpl.length(text2);
			text = num >= 0 ? text : com.ms.vjsharp.lang.StringImpl.substring(text, 0, com.ms.vjsharp.lang.StringImpl.length(text) + num);
			double value = getValue();
			if (!format.getShowLeadingZero())
			{
				// Dropping the leading zero: "-0.5" becomes "-.5" by skipping "-0", and "0.5"
				// becomes ".5". The cut is made where the number starts, after any prefix and parenthesis.
				if (value < 0D && System.Math.Abs(value) < 1D)
				{
					text = new java.lang.StringBuffer().append(com.ms.vjsharp.lang.StringImpl.substring(text, 0, start)).append("-").append(com.ms.vjsharp.lang.StringImpl.substring(text, start + 2)).ToString();
				}
				else if (value < 1D && value >= 0D)
				{
					text = new java.lang.StringBuffer().append(com.ms.vjsharp.lang.StringImpl.substring(text, 0, start)).append(com.ms.vjsharp.lang.StringImpl.substring(text, start + 1)).ToString();
				}
			}
			// Trailing zero status 1 always pads; 0 pads fractions but strips the point from whole
			// numbers; 2 never pads and only strips the point from whole numbers.
			if (format.getTrailingZerosStatus() == 1)
			{
				text = new java.lang.StringBuffer().append(text).append(appendTrailingZeros(num)).ToString();
			}
			else if (format.getTrailingZerosStatus() == 0)
			{
				if (!isWholeNumber(getValue()))
				{
					text = new java.lang.StringBuffer().append(text).append(appendTrailingZeros(num)).ToString();
				}
				else if (com.ms.vjsharp.lang.StringImpl.indexOf(text, ".") != -1)
				{
					text = com.ms.vjsharp.lang.StringImpl.substring(text, 0, com.ms.vjsharp.lang.StringImpl.indexOf(text, "."));
				}
			}
			else if (format.getTrailingZerosStatus() == 2)
			{
				if (isWholeNumber(getValue()) && com.ms.vjsharp.lang.StringImpl.indexOf(text, ".") != -1)
				{
					text = com.ms.vjsharp.lang.StringImpl.substring(text, 0, com.ms.vjsharp.lang.StringImpl.indexOf(text, "."));
				}
			}
			// Stripping the leading zero from a value of 0 with no decimals leaves an empty
			// string, so "0" is put back.
			if (com.ms.vjsharp.lang.StringImpl.length(text) == 0)
			{
				text = "0";
			}
			if (!suppressUnits && format.getUnitString() != null)
			{
				text = new java.lang.StringBuffer().append(text).append(" ").ToString();
				text = new java.lang.StringBuffer().append(text).append(format.getUnitString()).ToString();
			}
			if (format.hasParenthesis())
			{
				text = new java.lang.StringBuffer().append(text).append(")").ToString();
			}
			text = new java.lang.StringBuffer().append(text).append(format.getSuffixString()).ToString();
			return com.renvonix.executive.locale.Localizer.localizeNumber(text);
		}

		/// <summary>
		/// The instance is shared, and every call resets its values, so a result must be used
		/// before getInstance is called again.
		/// </summary>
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
			double num = inputValue * format.getPhysicalToDisplayUnitConversionFactor();
			// A segment followed by others, such as feet before inches, shows only the whole part,
			// and the rest is carried as a remainder for the next segment.
			if (format.hasFollowingSegments())
			{
				setValue(com.ms.vjsharp.util.Utilities.doubleToLong(num >= 0D ? num + 1E-06D : num - 1E-06D));
				setRemainder(inputValue - getValue()/format.getPhysicalToDisplayUnitConversionFactor());
			}
			else if (format.isRounding())
			{
				setRemainder(0D);
				setValue(getRoundedValue(num, trailingPrecision));
			}
			else
			{
				double num2 = System.Math.Pow(10D, (double)trailingPrecision);
				// Truncation toward zero, with the nudge of half a unit one digit below the
				// precision given the value's sign, so that binary error such as 1.2299999 still
				// gives 1.23 at two decimals.
				if (num > 0D)
				{
					setValue(com.ms.vjsharp.util.Utilities.doubleToLong(num * num2 + 0.5D/(num2 * 10D))/num2);
				}
				else
				{
					setValue(com.ms.vjsharp.util.Utilities.doubleToLong(num * num2 - 0.5D/(num2 * 10D))/num2);
				}
				setRemainder(inputValue - getValue()/format.getPhysicalToDisplayUnitConversionFactor());
			}
		}

		private string appendTrailingZeros(int trailingZeros)
		{
			string text = "";
			for (int i = 0; i < trailingZeros; i++)
			{
				text = new java.lang.StringBuffer().append(text).append("0").ToString();
			}
			return text;
		}

		private bool isWholeNumber(double number)
		{
			return System.Math.Abs(number - com.ms.vjsharp.util.Utilities.doubleToInt(number)) < 1E-06D;
		}
	}
}
