/*
 * Formats a measurement in display units, either as a whole number or, for the last segment, as a
 * whole part plus a binary fraction such as 3 5/16. setFields converts the physical input by the
 * segment's conversion factor. It truncates non-final segments, carrying the leftover on as the
 * remainder, and turns the final segment's fractional part into a power-of-two fraction.
 * getSegmentString then writes those fields out, using one shared instance that getInstance
 * resets.
 */
using System;

namespace com.renvonix.engineering
{
    public class FractionalStringBuilder : FormattedStringBuilder
    {
        /// <summary>
        /// Single shared builder created by the static constructor; each use overwrites its working
        /// fields.
        /// </summary>
        private static FractionalStringBuilder instance;

        [com.ms.vjsharp.cor.JavaFlags(12)]
        public static FractionalStringBuilder getInstance()
        {
            com.renvonix.engineering.FractionalStringBuilder.instance.resetAllValues();
            return com.renvonix.engineering.FractionalStringBuilder.instance;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void setFields(double inputValue, MeasurementSegmentFormat format)
        {
            double conversionFactor = format.getPhysicalToDisplayUnitConversionFactor();
            setValue(inputValue);
            double temp = inputValue * conversionFactor;
            if (format.hasFollowingSegments())
            {
                // A non-final segment keeps whole display units, nudged by 0.000001 so that a
                // product like 2.9999995 still counts as 3. With factor 1/12 and input 30, temp is
                // 2.5, value 2 and remainder 30 - 24 = 6.
                setValue(com.ms.vjsharp.util.Utilities.doubleToLong(temp + 0.000001));
                setRemainder(inputValue - (getValue() / conversionFactor));
            }
            else
            {
                if (format.isRounding())
                {
                    setRemainder(0);
                }
                else
                {
                    setRemainder(inputValue - (getValue() / conversionFactor));
                }
                long tempValue = com.ms.vjsharp.util.Utilities.doubleToLong(temp);
                double fractionalPart = temp - tempValue;
                // The denominator is 2 to the trailing precision, e.g. 16 for precision 4, and the
                // fractional part is scaled by it and rounded half away from zero. For temp 3.3,
                // 0.3 * 16 = 4.8 rounds to 5, giving 5/16 and value 3.3125.
                setDenominator(com.ms.vjsharp.util.Utilities.doubleToLong(System.Math.Pow(2.0, format.getTrailingPrecision())));
                setNumerator(fractionalPart >= 0 ? com.ms.vjsharp.util.Utilities.doubleToLong(((fractionalPart * getDenominator()) + 0.5)) : com.ms.vjsharp.util.Utilities.doubleToLong(((fractionalPart * getDenominator()) - 0.5)));
                simplification(getNumerator(), getDenominator());
                double displayValue = (getNumerator() / (double)getDenominator());
                // A fraction that rounded up to a whole is folded into the whole part: temp 2.97
                // gives 16/16, then 1/1, so value becomes 3 and numerator 0, and only 3 is
                // printed.
                if (System.Math.Abs((double)getNumerator()) == System.Math.Abs((double)getDenominator()))
                {
                    setNumerator(0);
                }
                setValue(tempValue + displayValue);
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override string getSegmentString(MeasurementSegmentFormat format, bool suppressUnits)
        {
            string value = format.getPrefixString();
            if (format.hasParenthesis())
            {
                value = value + " (";
            }
            // With a fraction, the whole part is printed truncated, so value -3.3125 with
            // numerator -5 prints '-3 5/16'. Units follow the number with no added space.
            if (getNumerator() != 0)
            {
                // Values below one in size show only the fraction; a negative one gets its sign
                // written before it, since the numerator is printed as its absolute value.
                if (getValue() >= 1.0 || getValue() <= -1.0)
                {
                    value = value + com.ms.vjsharp.util.Utilities.doubleToInt(getValue());
                }
                value = value + " ";
                if (getValue() < 0.0 && getValue() > -1.0)
                {
                    value = value + "-";
                }
                value = value + System.Math.Abs(getNumerator());
                value = value + "/";
                value = value + getDenominator();
            }
            else
            {
                value = value + com.ms.vjsharp.util.Utilities.doubleToInt(getValue());
            }
            if (!suppressUnits && format.getUnitString() != null)
            {
                value = value + format.getUnitString();
            }
            if (format.hasParenthesis())
            {
                value = value + ")";
            }
            value = value + format.getSuffixString();
            return value;
        }

        static FractionalStringBuilder()
        {
            com.renvonix.engineering.FractionalStringBuilder.instance = new FractionalStringBuilder();
        }
    }
}
