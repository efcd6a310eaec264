/*
 * Turns a numeric measurement into display text by picking a builder subclass from the format's
 * primary segment type and walking the format's segment list. For each segment, the subclass's
 * setFields computes value, remainder and, for fractions, numerator and denominator into this base
 * class's fields. getSegmentString then reads those fields, and the remainder becomes the input of
 * the next segment. Builders are shared instances, so these fields are per-call working state.
 * getDecimalString and getRoundedValue are standalone helpers that write doubles without exponent
 * notation and round half away from zero.
 */
using System;

namespace com.renvonix.engineering
{
    public abstract class FormattedStringBuilder
    {
        /// <summary>
        /// Codes returned by MeasurementFormat.getPrimarySegmentType(); getStringBuilder maps each
        /// one to its shared builder.
        /// </summary>
        public const int DECIMAL_SEGMENT = 0;
        public const int FRACTIONAL_SEGMENT = 1;
        public const int SCIENTIFIC_SEGMENT = 2;

        /// <summary>
        /// Working state for one segment at a time, written by setFields and read by
        /// getSegmentString; excluded from serialization.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(130)]
        [NonSerialized()]
        private double remainder;
        [com.ms.vjsharp.cor.JavaFlags(130)]
        [NonSerialized()]
        private double value;
        [com.ms.vjsharp.cor.JavaFlags(130)]
        [NonSerialized()]
        private long numerator;
        [com.ms.vjsharp.cor.JavaFlags(130)]
        [NonSerialized()]
        private long denominator;
        /// <summary>
        /// Subclasses implement this pair, and setFields must run first for each segment, since
        /// getSegmentString only reads what it stored.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(1028)]
        public abstract string getSegmentString(MeasurementSegmentFormat format, bool suppressUnits);
        [com.ms.vjsharp.cor.JavaFlags(1028)]
        public abstract void setFields(double value, MeasurementSegmentFormat format);

        /// <summary>
        /// The builder is chosen only by the primary segment type, and that one builder formats
        /// every segment in the list.
        /// </summary>
        public static string getFormattedString(MeasurementFormat mFormat, int unitMode, bool suppressUnits, bool hasTolerance, double value)
        {
            FormattedStringBuilder stringBuilder = com.renvonix.engineering.FormattedStringBuilder.getStringBuilder(mFormat.getPrimarySegmentType());
            return stringBuilder.createString(mFormat, unitMode, suppressUnits, hasTolerance, value);
        }

        private static FormattedStringBuilder getStringBuilder(int intSegmentType)
        {
            switch (intSegmentType)
            {
                case DECIMAL_SEGMENT:
                    {
                        return com.renvonix.engineering.DecimalStringBuilder.getInstance();
                    }
                case FRACTIONAL_SEGMENT:
                    {
                        return com.renvonix.engineering.FractionalStringBuilder.getInstance();
                    }
                case SCIENTIFIC_SEGMENT:
                    {
                        return com.renvonix.engineering.ScientificStringBuilder.getInstance();
                    }
                default:
                    {
                        // An unknown type is reported through the application's problem reporter
                        // and yields null instead of throwing.
                        com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("Invalid segment type"));
                        return null;
                    }
            }
        }

        /// <summary>
        /// Java's Double.toString switches to exponent form, such as 1.2345E7 or 1.5E-4, for large
        /// or small magnitudes; this rebuilds plain positional digits from the mantissa and
        /// exponent.
        /// </summary>
        public static string getDecimalString(double value)
        {
            string stringNumber = java.lang.Double.toString(value);
            // 69 is the character code of 'E'; without it the string is already plain and is
            // returned as is.
            int index = com.ms.vjsharp.lang.StringImpl.indexOf(stringNumber, 69);
            if (index < 0)
                return stringNumber;
            string retVal = null;
            string sign = "";
            string firstPart = com.ms.vjsharp.lang.StringImpl.substring(stringNumber, 0, index);
            if (value < 0)
            {
                sign = "-";
                // The minus sign is held apart so that only digits and the dot go into the
                // rebuild.
                firstPart = com.ms.vjsharp.lang.StringImpl.substring(stringNumber, 1, index);
            }
            string secondPart = com.ms.vjsharp.lang.StringImpl.substring(stringNumber, index + 1);
            int exp = java.lang.Integer.valueOf(secondPart).intValue();
            // 46 is the character code of '.'; sb1 gets the digit before it and sb2 the digits
            // after it.
            int dot = com.ms.vjsharp.lang.StringImpl.indexOf(firstPart, 46);
            System.Text.StringBuilder sb1 = new System.Text.StringBuilder(com.ms.vjsharp.lang.StringImpl.substring(firstPart, 0, dot));
            System.Text.StringBuilder sb2 = new System.Text.StringBuilder(com.ms.vjsharp.lang.StringImpl.substring(firstPart, dot + 1));
            int length = sb2.Length;
            // A positive exponent moves the dot right: 1.23456789E7 inserts a dot after 7 of the 8
            // digits in sb2, giving 12345678.9, while 1.2345E7 pads sb2 '2345' with three zeros,
            // giving 12345000; when exp equals the digit count, no dot remains.
            if (exp > 0)
            {
                if (exp < length)
                {
                    sb2.Insert(exp, '.');
                }
                else
                {
                    if (exp > length)
                    {
                        int diff = exp - length;
                        for (int i = 0; i < diff; ++i)
                        {
                            sb2.Append('0');
                        }
                    }
                }
            }
            else
            {
                // A negative exponent puts '0.' and -exp-1 zeros before the leading digit: for
                // 1.5E-4, sb1 '1' becomes '0.0001', and with sb2 the result is 0.00015.
                if (exp < 0)
                {
                    java.lang.StringBuffer zeros = new java.lang.StringBuffer();
                    for (int i = 0; i < (-exp) - 1; ++i)
                        zeros.append('0');
                    sb1.Insert(0, zeros).Insert(0, '.').Insert(0, '0');
                }
            }
            retVal = sign + sb1.ToString() + sb2.ToString();
            return retVal;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual double getRemainder()
        {
            return remainder;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual double getValue()
        {
            return value;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setRemainder(double remainder)
        {
            this.remainder = remainder;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setValue(double value)
        {
            this.value = value;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual long getDenominator()
        {
            return denominator;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual long getNumerator()
        {
            return numerator;
        }

        /// <summary>
        /// Rounds half away from zero at the given number of decimal places: 1.25 at precision 1
        /// shifts to 12.5, becomes 13 and returns 1.3, while -1.25 returns -1.3.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual double getRoundedValue(double inputValue, int precision)
        {
            // For small precisions the value is first rounded at 14 places to clear binary noise
            // in the low digits; the inner call has precision 14, so it does not recurse again.
            if (precision <= 6)
            {
                inputValue = getRoundedValue(inputValue, 14);
            }
            double shifted = inputValue * System.Math.Pow(10.0, precision);
            shifted = shifted >= 0 ? (shifted + 0.5) : (shifted - 0.5);
            shifted = shifted >= 0 ? System.Math.Floor(shifted) : System.Math.Ceiling(shifted);
            double result = shifted / System.Math.Pow(10.0, precision);
            return result;
        }
        /// <summary>
        /// Clears the shared working state; FractionalStringBuilder.getInstance calls it before
        /// handing out its instance.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void resetAllValues()
        {
            remainder = 0;
            value = 0;
            numerator = 0;
            denominator = 0;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setDenominator(long denominator)
        {
            this.denominator = denominator;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setNumerator(long numerator)
        {
            this.numerator = numerator;
        }
        /// <summary>
        /// Halves both terms while the numerator is even and not zero. With a power-of-two
        /// denominator and a numerator no larger than it, as FractionalStringBuilder supplies, this
        /// leaves lowest terms: 4/16 becomes 1/4 and 16/16 becomes 1/1. Results go to the fields,
        /// not back to the arguments.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void simplification(long in_numerator, long in_denominator)
        {
            while (in_numerator != 0 && in_numerator % 2 == 0)
            {
                in_numerator /= 2;
                in_denominator /= 2;
            }

            numerator = in_numerator;
            denominator = in_denominator;
        }

        /// <summary>
        /// The output is '(' + format prefix + each segment's text + ')' + format suffix, with the
        /// parentheses only when the format asks for them.
        /// </summary>
        private string createString(MeasurementFormat mFormat, int unitMode, bool suppressUnits, bool hasTolerance, double value)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(20);
            double inputValue = value;
            if (mFormat.getShowParenthesis())
            {
                sb.Append("(");
            }
            sb.Append(mFormat.getPrefixString());
            java.util.Enumeration e = mFormat.getSegmentFormats().elements();
            while (e.hasMoreElements())
            {
                MeasurementSegmentFormat iformat = (MeasurementSegmentFormat)e.nextElement();
                if (hasTolerance)
                {
                    // A tolerance forces trailing-zero status 1 on every segment; this is written
                    // into the format objects themselves and stays set after the call.
                    iformat.setTrailingZerosStatus(1);
                }
                // Tells the builder whether this is the last segment. That decides whether it
                // truncates and passes a remainder on, or rounds the final part.
                iformat.setHasFollowingSegments(e.hasMoreElements());
                this.setFields(inputValue, iformat);
                sb.Append(this.getSegmentString(iformat, suppressUnits));
                // The remainder, in the same units as the input, becomes the next segment's input.
                inputValue = this.getRemainder();
            }

            if (mFormat.getShowParenthesis())
            {
                sb.Append(")");
            }
            sb.Append(mFormat.getSuffixString());
            // In unit mode 0 an exact zero input discards the built text, including any
            // parentheses, prefix or suffix, and yields ' 0'.
            string retVal = (unitMode == 0 && value == 0.0) ? " 0" : sb.ToString();

            return retVal;
        }

        public FormattedStringBuilder()
        {
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
