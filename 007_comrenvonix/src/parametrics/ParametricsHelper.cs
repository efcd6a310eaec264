using System;

using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.renvonix.executive.locale;

namespace com.renvonix.parametrics
{
	// ==============================================================================
	[JavaInterfaces("2;com/renvonix/engineering/IRenvonixUnitsConstants;com/renvonix/parametrics/IParametricsConstants;")]
	public sealed class ParametricsHelper : com.renvonix.engineering.IRenvonixUnitsConstants, IParametricsConstants
	{
		// ---------------------------------------------------------------------------
		public static bool isNameValid(System.String name)
		{
			int i;
			int x;
			bool tmp;
			
			// A null or empty name is invalid; otherwise the first character must be able to start
			// a Unicode identifier and each later one must be able to continue it, so "a1" passes
			// and "1a" fails.
			if (name == null || StringImpl.equals(name, ""))
				tmp = false;
			else if (!java.lang.Character.isUnicodeIdentifierStart(StringImpl.charAt(name, 0)))
				tmp = false;
			else
			{
				// The loop starts at 1 because the first character was already checked by the
				// start rule.
				for (i = StringImpl.length(name), x = 1; x < i; x++)
				{
					if (!java.lang.Character.isUnicodeIdentifierPart(StringImpl.charAt(name, x)))
					{
						tmp = false;
						return tmp;
					}
				}
				tmp = true;
			}
			return tmp;
		}

		/// <summary> Given a string and an angular format, this method parses the string and
		/// returns the angle built from the parsed value in radians, or null if the
		/// string is not valid.
		/// </summary>
		/// <param name="inputString">a <code>String</code>
		/// </param>
		/// <returns> a <code>Object</code>
		/// </returns>
		// ---------------------------------------------------------------------------
		public static System.Object parseAngle(System.String inputString, com.renvonix.engineering.MeasurementFormat angleFormat, com.renvonix.engineering.MeasurementParser parser)
		{
			System.Object outputValue = null;
			// This conversion factor is not used in the angle result; the parser output is taken
			// as radians without scaling.
			double conversionFactor = angleFormat.getPhysicalToDisplayUnitConversionFactor();

			parser.setInputString(inputString, angleFormat);

			// An input the parser rejects gives null instead of an exception.
			if (parser.isInputStringValid())
			{
				outputValue = com.renvonix.geometry.AngleUV.fromRadians(parser.getOutputValue());
			}
			else
			{
				return null;
			}

			return outputValue;
		}

		/// <summary> Given a string and a distance format, this method parses the string and
		/// returns the Double equivalent of the distance (using the format's conversion
		/// factor.)
		/// </summary>
		/// <param name="inputString">a <code>String</code>
		/// </param>
		/// <returns> a <code>Object</code>
		/// </returns>
		// ---------------------------------------------------------------------------
		public static System.Object parseDistance(System.String inputString, com.renvonix.engineering.MeasurementFormat distanceFormat, com.renvonix.engineering.MeasurementParser parser)
		{
			System.Object outputValue = null;
			double conversionFactor = distanceFormat.getPhysicalToDisplayUnitConversionFactor();
			
			// The tokens read here do not affect the result; only the parser's state decides what
			// is returned.
			java.io.StreamTokenizer sreader = new java.io.StreamTokenizer(new java.io.StringReader(inputString));
			
			parser.setInputString(inputString, distanceFormat);
			
			try
			{
				while (sreader.nextToken() != java.io.StreamTokenizer.TT_EOF)
				{
					System.String st = sreader.ToString();
				}
			}
			catch (System.Exception)
			{
			}
			
			if (parser.isInputStringValid())
			{
				// The parser output is divided by the format's factor; with a factor of 1000, an
				// output of 2500 gives 2.5.
				outputValue = new java.lang.Double(parser.getOutputValue() / conversionFactor);
			}
			else
			{
				return null;
			}
			
			return outputValue;
		}

		/// <summary> The Integer that the string holds as a plain whole number, else null (so
		/// the caller takes the string as an equation). </summary>
		public static System.Object parseInteger(System.String inputString)
		{
			int value;
			if (inputString != null && int.TryParse(inputString.Trim(), global::System.Globalization.NumberStyles.Integer, global::System.Globalization.CultureInfo.InvariantCulture, out value))
			{
				return new java.lang.Integer(value);
			}
			return null;
		}

		/// <summary> The Double that the string holds as a plain number (in the locale's decimal
		/// separator or '.'), else null (so the caller takes the string as an equation). </summary>
		public static System.Object parseDouble(System.String inputString)
		{
			double value;
			if (inputString != null && double.TryParse(internalizeEquation(inputString).Trim(), global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out value))
			{
				return new java.lang.Double(value);
			}
			return null;
		}

		// ---------------------------------------------------------------------------
		public static System.String localizeEquation(System.String inputString)
		{
			try
			{
				if (inputString == null)
					return null;

				// Only the first character of the locale's separator is used; with "," the text
				// "1.5*x" becomes "1,5*x".
				char decimalSeparator = StringImpl.charAt( Localizer.getLocale().getDecimalSeparator(), 0 );

				return StringImpl.replace( inputString, '.', decimalSeparator );
			}
			catch (System.Exception)
			{
				// Any failure, such as no locale being available, returns the input unchanged.
				return inputString;
			}
		}

		// ---------------------------------------------------------------------------
		public static System.String internalizeEquation(System.String inputString)
		{
			try
			{
				if (inputString == null)
					return null;

				char decimalSeparator = StringImpl.charAt( Localizer.getLocale().getDecimalSeparator(), 0 );

				// This is the reverse of localizeEquation: the locale separator becomes '.', so
				// "1,5" becomes "1.5".
				return StringImpl.replace( inputString, decimalSeparator, '.' );
			}
			catch (System.Exception)
			{
				return inputString;
			}
		}

		/// &#64;exception java.lang.CloneNotSupportedException 
		// ==============================================================================
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		// ==============================================================================
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	} // class ParametricsHelper

} // package com.renvonix.parametrics
