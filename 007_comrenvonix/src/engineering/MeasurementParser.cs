/*
 * Parses one typed measurement into a single double: a whole number, a fraction such as 3/4 or a
 * mixed number such as 1 1/2, optionally followed by a unit word. The parse runs a small state
 * machine kept in previousToken. processNumber and processWord move it forward, and parsedLength
 * tracks how much of inputString has been consumed. After a slash, space or unit, the
 * StreamTokenizer is rebuilt over the remaining text. Subclasses supply the factory whose
 * DelimiterSet lists unit strings and conversion factors. Callers use setInputString and then read
 * isInputStringValid and getOutputValue, and static helpers rewrite +, - and = expressions between
 * display and model units.
 */
using System;
using System.Text.RegularExpressions;

using com.ms.vjsharp.cor;

using java.io;
using java.lang;
using java.util;
using com.ms.vjsharp.lang;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable 1591

namespace com.renvonix.engineering
{
    public abstract class MeasurementParser
	{
	    /// <summary>
	    /// When true, a matched unit resets the state to 0, so a further number-and-unit group can
	    /// follow and be added to outputValue.
	    /// </summary>
	    [JavaFlags(0xC)]
		public static bool ALLOW_MULTI_SEGMENT_USER_INPUT = false;
		
		/// <summary>
		/// These are the parser states stored in previousToken and returned by processNumber and
		/// processWord. The switches compare against the bare numbers, so 8, 9 and 10 below are
		/// NUMBER_SPACE_NUMBER, NUMBER_SLASH and NUMBER_SPACE_NUMBER_SLASH.
		/// </summary>
		[JavaFlags(0x1C)]
		public const int ERROR = -1;
		
		[JavaFlags(0x1C)]
		public const int NONE = 0;
		
		[JavaFlags(0x1C)]
		public const int NUMBER = 1;
		
		[JavaFlags(0x1C)]
		public const int SLASH = 2;
		
		[JavaFlags(0x1C)]
		public const int FRACTIONAL_NUMBER = 3;
		
		[JavaFlags(0x1C)]
		public const int NORMAL = 4;
		
		[JavaFlags(0x1C)]
		public const int CONTINUE = 5;
		
		[JavaFlags(0x1C)]
		public const int SPACE = 6;
		
		[JavaFlags(0x1C)]
		public const int NUMBER_SPACE = 7;
		
		[JavaFlags(0x1C)]
		public const int NUMBER_SPACE_NUMBER = 8;
		
		[JavaFlags(0x1C)]
		public const int NUMBER_SLASH = 9;
		
		[JavaFlags(0x1C)]
		public const int NUMBER_SPACE_NUMBER_SLASH = 10;
		
		[JavaFlags(0x4)]
		public string inputString = "";
		
		[JavaFlags(0x4)]
		public bool inputStringValid = true;
		
		[JavaFlags(0x4)]
		public double outputValue = 0d;
		
		[JavaFlags(0x4)]
		public double denominator = 0d;
		
		[JavaFlags(0x4)]
		public double numerator = 0d;
		
		[JavaFlags(0x4)]
		public double parsedValue = 0d;
		
		/// <summary>
		/// Count of characters of inputString already consumed; moveForward restarts tokenizing at
		/// this offset.
		/// </summary>
		[JavaFlags(0x4)]
		public int parsedLength = 0;
		
		[JavaFlags(0x4)]
		public int previousToken = 0;
		
		/// <summary>
		/// Set once a unit has been consumed, so that parse does not add parsedValue a second time
		/// using the default unit.
		/// </summary>
		[JavaFlags(0x4)]
		public bool isUnitComplete = false;
		
		/// <summary>
		/// Guards the single retry in parse after spaces have been inserted before non-Latin unit
		/// text.
		/// </summary>
		[JavaFlags(0x4)]
		public bool isRetryingParse = false;

		
		public abstract MeasurementFactory getFactory();

		
		public virtual DelimiterSet getDelimiters()
		{

			return getFactory().getDelimiters();
		}

		
		public virtual string getInputString()
		{

			return inputString;
		}

		
		public virtual double getOutputValue()
		{

			return outputValue;
		}

		
		public virtual bool isInputStringValid()
		{

			return inputStringValid;
		}

		
		public virtual void setInputString(string inputString, MeasurementFormat defaultFormat)
		{


			// The locale decimal separator is turned into '.' before tokenizing, for example "1,5"
			// becomes "1.5" when the separator is ','.
			this.inputString = getInternalizedInputString(inputString);
			previousToken = 0;
			string primaryUnitString = null;
			if (defaultFormat != null)
			{
				primaryUnitString = defaultFormat.getPrimaryUnitString();
			}
			// With no primary unit, bare numbers are converted with the delimiter set's default
			// unit.
			if (primaryUnitString == null)
			{
				parse(getDelimiters().getDefaultUnitString());
			}
			else if (StringImpl.equals(primaryUnitString, ""))
			{
				// An empty primary unit is passed straight through, so a bare number is converted
				// by whatever delimiter matches "", or by a factor of 1.0 if none does.
				parse(primaryUnitString);
			}
			else
			{
				DelimiterSet delimiters = getDelimiters();
				if (delimiters is AngleDelimiterSet)
				{
					parse(primaryUnitString);
				}
				else
				{
					// The delimiter set is temporarily reset to the primary unit for this parse,
					// and afterwards it is set back to the previous default.
					string defaultUnitString = delimiters.getDefaultUnitString();
					delimiters.resetDelimiters(primaryUnitString);
					parse(primaryUnitString);
					delimiters.resetDelimiters(defaultUnitString);
				}
			}
		}

		
		[JavaFlags(0x4)]
		public virtual double calculateValue(double inputValue, string unitString)
		{

			Delimiter delimiter = getDelimiters().findDelimiter(unitString);
			// For example, an input value of 2 with a unit whose factor is 12 gives 24. A unit
			// with no matching delimiter leaves the value unchanged.
			return inputValue * ((delimiter == null) ? 1.0 : delimiter.getConversionFactor());
		}

		
		[JavaFlags(0x4)]
		public virtual int getInputNumberLength()
		{

			// This counts the characters from parsedLength onward that are digits, '.', '-' or
			// '+', stopping at the first other character. For example, "3.5in" with parsedLength 0
			// gives 3, and an all-numeric remainder gives its full length.
			int length = StringImpl.length(inputString) - parsedLength;
			int result = length;

			for (int i = 0; i < length; i++)
			{
				char c = StringImpl.charAt(inputString, parsedLength + i);
				if (!Character.isDigit(c) && c != '.' && c != '-' && c != '+')
				{
					result = i;
					break;
				}
			}
			return result;
		}

		
		[JavaFlags(0x4)]
		public virtual void initializeTokenizer(java.io.StreamTokenizer tokenizer)
		{

			tokenizer.resetSyntax();
			// Characters 22 through 255, including space and '/', become word characters, so a
			// space or slash arrives as a word token starting with that character. parseNumbers
			// then makes digits, '.' and '-' start numeric tokens, and lowerCaseMode(false) keeps
			// unit text in its original case.
			tokenizer.wordChars(22, 255);
			tokenizer.lowerCaseMode(false);
			tokenizer.parseNumbers();
		}

		
		[JavaFlags(0x4)]
		public virtual void moveForward(java.io.StreamTokenizer[] tokenizer)
		{

			// The array slot lets this method swap in a new tokenizer that the loop in parse then
			// keeps reading from.
			string remainingInput = StringImpl.substring(inputString, parsedLength);
			tokenizer[0] = new java.io.StreamTokenizer(new StringReader(remainingInput));
			initializeTokenizer(tokenizer[0]);
		}

		
		[JavaFlags(0x4)]
		public virtual void parse(string defaultUnitString)
		{

			parsedLength = 0;
			
            parsedValue = 0.0;
			outputValue = 0.0;
			inputStringValid = true;
			inputString = StringImpl.trim(inputString);
			// Empty or all-blank input stays valid with an output of 0.
			if (StringImpl.length(inputString) != 0)
			{
				java.io.StreamTokenizer[] tokenizerSlot = new java.io.StreamTokenizer[1];
				tokenizerSlot[0] = new java.io.StreamTokenizer(new StringReader(inputString));
				initializeTokenizer(tokenizerSlot[0]);
				try
				{
					// Input has to start with a number.
					int tokenType = tokenizerSlot[0].nextToken();
					if (tokenType != java.io.StreamTokenizer.TT_NUMBER)
					{
						inputStringValid = false;
						return;
					}
					// Trace for "1 1/2": 1 moves to state 1, the word " 1/2" to state 7, 1 to
					// state 8 as the numerator, the word "/2" to state 10, and 2 completes 1 + 1/2
					// = 1.5 in state 3.
					while (tokenType != java.io.StreamTokenizer.TT_EOF)
					{
						if (tokenType == java.io.StreamTokenizer.TT_NUMBER)
						{
							if (processNumber(tokenizerSlot) == -1)
							{
								return;
							}
							tokenType = tokenizerSlot[0].nextToken();
						}
						else if (tokenType == java.io.StreamTokenizer.TT_WORD)
						{
							if (processWord(tokenizerSlot) == -1)
							{
								return;
							}
							tokenType = tokenizerSlot[0].nextToken();
						}
						else
						{
							inputStringValid = false;
							return;
						}
					}
					// Input that ends mid-fraction is rejected, for example "3/" or "1 1/".
					switch (previousToken)
					{
						case 8:
						case 9:
						case 10:
							inputStringValid = false;
							return;
					}
					// A value with no trailing unit is converted with the default unit string
					// chosen by setInputString.
					if (!isUnitComplete)
					{
						outputValue += calculateValue(parsedValue, defaultUnitString);
					}
				}
				catch (IndexOutOfRangeException ex) when(ex.Source.Equals("vjslib"))
				{
					if (!isRetryingParse)
					{
						// The pattern finds numbers that are directly followed by characters
						// outside Basic Latin and Latin-1. A space is inserted before each such
						// run, with offset accounting for the characters already inserted, and
						// parse is then tried once more.
						var matches = Regex.Matches(inputString, @"\b\d+(\.|\/)?\d*(?<units>[^\p{IsBasicLatin}\p{IsLatin-1Supplement}]+)\S*");
						if (matches != null && matches.Count > 0)
						{
							var offset = 0;
							for (var match = matches[0]; match != null && match.Success; match = match.NextMatch())
							{
								var group = match.Groups["units"];
								inputString = inputString.Insert(group.Index + offset, " ");
								offset += 1;
							}

							isRetryingParse = true;
							previousToken = 0;
							parse(defaultUnitString);
							isRetryingParse = false;
						}
						else
						{
							inputStringValid = false;
						}
					}
					else
					{
						inputStringValid = false;
						isRetryingParse = false;
					}
				}
				catch (IOException)
				{
				}
			}
		}

		
		[JavaFlags(0x4)]
		public virtual int processNumber(java.io.StreamTokenizer[] tokenizer)
		{

			isUnitComplete = false;
			
			// parsedLength moves past the numeric characters of this token, because the
			// tokenizer's own position is lost whenever moveForward rebuilds it.
			parsedLength += getInputNumberLength();
			switch (previousToken)
			{
				// A number at the start, or after leading spaces, begins a new value.
				case 0:
				case 6:
					parsedValue = tokenizer[0].nval;
					previousToken = 1;
					return 1;
				case 7:
					numerator = tokenizer[0].nval;
					previousToken = 8;
					return 8;
				// After number-slash, this token is the denominator, for example "3/4" gives 0.75.
				case 9:
				{
					denominator = tokenizer[0].nval;
					numerator = parsedValue;
					parsedValue = numerator / denominator;
					previousToken = 3;
					return 3;
				}
				// The fraction extends the whole part away from zero, for example "-1 1/2" gives
				// -1 - 0.5 = -1.5.
				case 10:
				{
					denominator = tokenizer[0].nval;
					if (parsedValue < 0.0)
					{
						parsedValue -= numerator / denominator;
					}
					else
					{
						parsedValue += numerator / denominator;
					}
					previousToken = 3;
					return 3;
				}
			}
			// A number in any other state, such as directly after a finished fraction, makes the
			// input invalid.
			inputStringValid = false;
			return -1;
		}

		
		[JavaFlags(0x4)]
		public virtual int processWord(java.io.StreamTokenizer[] tokenizer)
		{

			bool unitMatched = false;
			if (StringImpl.startsWith(tokenizer[0].sval, "/"))
			{
				// Only the slash is consumed, and the tokenizer restarts right after it.
				parsedLength++;
				moveForward(tokenizer);
				switch (previousToken)
				{
					case 1:
						previousToken = 9;
						return 5;
					case 8:
						previousToken = 10;
						return 5;
				}
				inputStringValid = false;
				return -1;
			}
			if (StringImpl.startsWith(tokenizer[0].sval, " "))
			{
				parsedLength++;
				moveForward(tokenizer);
				switch (previousToken)
				{
					// A space before any number keeps state 6. After a number or fraction it moves
					// to 7, where a numerator or a unit may follow.
					case 0:
					case 6:
						previousToken = 6;
						return 6;
					case 3:
					case 1:
					case 7:
						previousToken = 7;
						return 7;
				}
				inputStringValid = false;
				return -1;
			}
			// This picks the longest unit string that prefixes the word, so with units "i" and
			// "in" the word "in" matches "in".
			int longestUnitLength = 0;
			Delimiter delimiter = getDelimiters().findDelimiter("");
			com.fenvovio.jgl.ForwardIterator forwardIterator = getDelimiters().getDelimiters().start();
			while (!forwardIterator.atEnd())
			{
				Delimiter delimiter2 = (Delimiter)forwardIterator.nextElement();
				string unitString = delimiter2.getUnitString();
				if (StringImpl.startsWith(tokenizer[0].sval, unitString) && StringImpl.length(unitString) > longestUnitLength)
				{
					longestUnitLength = StringImpl.length(unitString);
					delimiter = delimiter2;
				}
			}
			if (longestUnitLength > 0)
			{
				// A unit is accepted only after a complete value: a number, a fraction, or a
				// number followed by a space.
				switch (previousToken)
				{
				case 1:
				case 3:
				case 7:
				{
					// The value so far is converted and added, and then the unit's characters are
					// consumed before the tokenizer is rebuilt.
					outputValue += calculateValue(parsedValue, delimiter.getUnitString());
					parsedValue = 0.0;
					parsedLength += StringImpl.length(delimiter.getUnitString());
					moveForward(tokenizer);
					if (ALLOW_MULTI_SEGMENT_USER_INPUT)
					{
						previousToken = 0;
					}
					unitMatched = true;
					isUnitComplete = true;
					break;
				}
				default:
				{
					inputStringValid = false;
					return -1;
				}
				}
			}
			// A word that does not begin with any known unit string makes the input invalid.
			if (!unitMatched)
			{
				inputStringValid = false;
				return -1;
			}
			unitMatched = false;
			return 4;
		}

		
		public static string convertToModelUnits(string inputString, MeasurementParser parser, MeasurementFormat format)
		{

			double value = format.getPhysicalToDisplayUnitConversionFactor();
			return convertToModelUnits(inputString, parser, format, value);
		}

		
		/// <summary>
		/// Returns null for input containing parentheses. Otherwise each operand between +, - and =
		/// is parsed as a measurement and replaced by its value divided by conversionFactor, while
		/// the operators are copied through.
		/// </summary>
		public static string convertToModelUnits(string inputString, MeasurementParser parser, MeasurementFormat format, double conversionFactor)
		{
			var result = default(string);
			if (StringImpl.indexOf(inputString, "(") != -1 || StringImpl.indexOf(inputString, ")") != -1)
			{
				result = null;
			}
			else
			{
				string operations = StringImpl.createString("+-=");
				string output = StringImpl.createString();
				StringTokenizer tokenizer = new StringTokenizer(inputString, operations, true);
				string token = null;
				string tokenBeforeOperator = null;
				string lastToken = null;
				string val = StringImpl.createString();
				double modelValue = 0.0;
				while (tokenizer.hasMoreTokens())
				{
					lastToken = token;
					token = tokenizer.nextToken();
					// Operand tokens that follow an exponent marker are not converted. For
					// "1.5e-3", the token "3" comes after "1.5e" and is copied unchanged.
					if (StringImpl.indexOf(operations, token) == -1 && !isPartOfScientificNotation(tokenBeforeOperator))
					{
						parser.setInputString(token, format);
						if (!parser.isInputStringValid())
						{
							// If the token is not a valid measurement, the calculator evaluates it
							// instead; a null result copies the token as it is.
							java.lang.Double dval = com.renvonix.utils.CalculatorUV.getSingleton().evaluateExpression(token);
							if (dval == null)
							{
								output = StringImpl.concat(output, token);
							}
							else
							{
								modelValue = dval.doubleValue();
	                            modelValue /= conversionFactor;
								val = java.lang.Double.toString(modelValue);
								output = StringImpl.concat(output, val);
								val = null;
							}
						}
						else
						{
							modelValue = parser.getOutputValue();
							// For example, a parsed value of 24 with a factor of 12 is written out
							// as 2.0.
							modelValue /= conversionFactor;
							val = java.lang.Double.toString(modelValue);
							output = StringImpl.concat(output, val);
							val = null;
						}
						continue;
					}
					tokenBeforeOperator = lastToken;
					output = StringImpl.concat(output, token);
				}
				result = output;
			}
			return result;
		}

		
		public static string convertToDisplayUnits(string inputString, MeasurementFormat format)
		{

			double value = format.getPhysicalToDisplayUnitConversionFactor();
			return convertToDisplayUnits(inputString, format, value);
		}

		
		public static string convertToDisplayUnits(string inputString, MeasurementFormat format, double conversionFactor)
		{
			var result = default(string);
			
			if (StringImpl.indexOf(inputString, "(") != -1 || StringImpl.indexOf(inputString, ")") != -1)
			{
				result = null;
			}
			else
			{
				// A missing primary unit becomes "", so no unit text is appended.
				string unitString = format.getPrimaryUnitString();
				if (unitString == null)
				{
					unitString = "";
				}
				int precision = format.getTrailingPrecision();
				format.getTrailingZerosStatus();
				string operations = StringImpl.createString("+-=");
				string output = StringImpl.createString();
				StringTokenizer stringTokenizer = new StringTokenizer(inputString, operations, true);
				string token = null;
				string displayToken = StringImpl.createString();
				double displayValue = 0.0;
				while (stringTokenizer.hasMoreTokens())
				{
					token = stringTokenizer.nextToken();
					if (StringImpl.indexOf(operations, token) == -1)
					{
						// Operands that are not plain doubles are copied unchanged. Numeric
						// operands are multiplied by conversionFactor, rounded, cut to precision,
						// and given the unit string.
						if (!isADouble(token))
						{
							output = StringImpl.concat(output, token);
						}
						else
						{
							try
							{
								displayValue = getDoubleValue(token);
							}
							catch (System.Exception)
							{
								displayValue = 0.0;
							}
							displayValue *= conversionFactor;
							// Rounds half up to precision decimals. Example with precision 2: 1.23456 becomes
							// round(123.456) = 123, then 123 / 100 = 1.23.
							displayValue = java.lang.Math.round(displayValue * java.lang.Math.pow(10.0, precision)) / java.lang.Math.pow(10.0, precision);
							string valueText = java.lang.Double.toString(displayValue);
							valueText = getInternalizedInputString(valueText);
							int dotIndex = StringImpl.indexOf(valueText, ".");
							int valueLength = StringImpl.length(valueText);
							// Cuts the text to at most precision digits after the dot. The rounded
							// double may print with extra digits, which are removed here.
							int cutIndex = dotIndex + precision + 1;
							string integerPart = StringImpl.substring(valueText, 0, dotIndex);
							string fractionPart = StringImpl.substring(valueText, dotIndex, ((cutIndex >= valueLength) ? valueLength : cutIndex));
							displayToken = new StringBuffer().append(integerPart).append(fractionPart).ToString();
							displayToken = StringImpl.concat(displayToken, unitString);
							output = StringImpl.concat(output, displayToken);
							displayToken = null;
						}
					}
					else
					{
						output = StringImpl.concat(output, token);
					}
				}
				result = output;
			}
			return result;
		}
		
		
		[JavaFlags(0xC)]
		public static string getInternalizedInputString(string inputString)
		{


			var result = default(string);
            if (inputString == null)
                result = null;
            else
            {
                // Only the first character of the locale decimal separator is replaced with '.'.
                string decimalSeparator = com.renvonix.executive.locale.Localizer.getLocale().getDecimalSeparator();
                if (decimalSeparator != null && StringImpl.length(decimalSeparator) > 0)
                    result = StringImpl.replace(inputString, StringImpl.charAt(decimalSeparator, 0), '.');
                else
                    result = inputString;
            }
			return result;
		}

		
		[JavaFlags(0xC)]
		public static bool isPartOfScientificNotation(string inputString)
		{

			var result = default(bool);
          
			if (inputString == null)
			{
				result = false;
			}
			else if ((StringImpl.endsWith(inputString, "e") || StringImpl.endsWith(inputString, "E")) && StringImpl.length(inputString) > 1)
			{
				// The last two characters are dropped, and the rest must consist only of digits
				// and dots. For example, "1.5e" leaves "1.", which counts, and "1e" leaves "",
				// which also counts.
				string mantissa = StringImpl.substring(inputString, 0, StringImpl.length(inputString) - 2);
				StringTokenizer stringTokenizer = new StringTokenizer(mantissa, "1234567890.", true);
				// With the delimiters returned as tokens, the token count equals the length only
				// when every character is a digit or '.'.
				if (stringTokenizer.countTokens() == StringImpl.length(mantissa))
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		
		[JavaFlags(0xC)]
		public static double getDoubleValue(string inputString)
		{

			if (inputString == null)
			{
				throw new NumberFormatException("Null String");
			}
			java.lang.Double @double = java.lang.Double.valueOf(inputString);
			if (@double == null)
			{
				throw new NumberFormatException("Invalid Number");
			}
			return @double.doubleValue();
		}

		
		[JavaFlags(0xC)]
		public static bool isADouble(string inputString)
		{
			try
			{
				// This returns true only when Double.valueOf accepts the text; any exception,
				// including one for null, gives false.
				java.lang.Double.valueOf(inputString);
			}
			catch (System.Exception)
			{
				return false;
			}
			return true;
		}

		
		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{

			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		
		[JavaFlags(0x408001)]
		public override string ToString()
		{

			return ObjectImpl.jloToString(this);
		}
	}
}
