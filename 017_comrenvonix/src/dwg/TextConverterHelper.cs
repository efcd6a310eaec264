using System;
using com.ms.vjsharp;
using com.renvonix.utils;

namespace com.renvonix.dwg
{
	/// <summary> A helper class to aid in data conversion on text.
	/// 
	/// </summary>
	public sealed partial class TextConverterHelper
	{
		/// <summary>
		/// These are literal backslash-U escape sequences in the text, not the characters
		/// themselves.
		/// </summary>
		public const System.String DIAMETER_STRING = "\\U+2205";
		public const System.String SPECIAL_DEGREES_STRING = "\\U+00B0";
		public const System.String SPECIAL_PLUS_MINUS_STRING = "\\U+00B1";

		/// <summary>
		/// Underscore and overscore toggles are removed; the styling is not carried over.
		/// </summary>
		private const System.String UNDERSCORE_1 = "%%u";
		private const System.String UNDERSCORE_2 = "%%U";
		private const System.String OVERSCORE_1 = "%%o";
		private const System.String OVERSCORE_2 = "%%O";


		private TextConverterHelper()
		{
		}
		
		/// <summary> Creates a valid Renvonix Design string from text that might contain special
		/// characters. Change the special strings into replaceable unicode
		/// characters.
		/// </summary>
		/// <summary>
		/// An AutoCAD "%%nnn" code stands for the character with that three-digit code.
		/// </summary>
		private static System.String stringAsciiCodeReplace(System.String text)
		{
			return System.Text.RegularExpressions.Regex.Replace(text, "%%(\\d{3})", match => ((char) int.Parse(match.Groups[1].Value)).ToString());
		}

		public static System.String getRenvonixString(System.String autoCadString)
		{
			return getRenvonixString(autoCadString, true);
		}
		
		public static System.String getRenvonixString(System.String autoCadString, bool convertUnicodeCharacters)
		{
			if (autoCadString == null)
				return "";

			System.String modifiedString;

			// convert various special characters
			modifiedString = StringHelper.stringReplace(autoCadString, "%%c", DIAMETER_STRING);
			// Lowercase and uppercase codes are replaced separately because the replacement
			// matches case.
			modifiedString = StringHelper.stringReplace(modifiedString, "%%d", SPECIAL_DEGREES_STRING);
			modifiedString = StringHelper.stringReplace(modifiedString, "%%p", SPECIAL_PLUS_MINUS_STRING);

			modifiedString = StringHelper.stringReplace(modifiedString, "%%C", DIAMETER_STRING);
			modifiedString = StringHelper.stringReplace(modifiedString, "%%D", SPECIAL_DEGREES_STRING);
			modifiedString = StringHelper.stringReplace(modifiedString, "%%P", SPECIAL_PLUS_MINUS_STRING);

			// special character?
			modifiedString = StringHelper.stringReplace(modifiedString, "Ø", DIAMETER_STRING);

			// escaped percent sign
			modifiedString = StringHelper.stringReplace(modifiedString, "%%%", "%");

			modifiedString = StringHelper.stringReplace(modifiedString, UNDERSCORE_1, "");
			modifiedString = StringHelper.stringReplace(modifiedString, UNDERSCORE_2, "");
			modifiedString = StringHelper.stringReplace(modifiedString, OVERSCORE_1, "");
			modifiedString = StringHelper.stringReplace(modifiedString, OVERSCORE_2, "");

			// This runs before the \M+5 pass below, so the ascii code replacement sees the text
			// with the special codes already converted.
			modifiedString = stringAsciiCodeReplace(modifiedString);

			int index = - 1;
			System.String hexNumPart1;
			System.String hexNumPart2;
			// Each \M+5 is followed by four hex digits; the two pairs become two chars, and every
			// copy of that sequence is replaced at once, so the loop ends when none remain.
			while ((index = com.ms.vjsharp.lang.StringImpl.indexOf(modifiedString, "\\M+5")) > - 1)
			{
				hexNumPart1 = com.ms.vjsharp.lang.StringImpl.substring(modifiedString, index + 4, index + 6);
				hexNumPart2 = com.ms.vjsharp.lang.StringImpl.substring(modifiedString, index + 6, index + 8);

				// now convert the unicode string to a unicode character
				char[] pibbleArray = new char[2];
				pibbleArray[0] = (char) java.lang.Integer.decode("0x" + hexNumPart1).shortValue();
				pibbleArray[1] = (char) java.lang.Integer.decode("0x" + hexNumPart2).shortValue();
				System.String theCharacter = com.ms.vjsharp.lang.StringImpl.createString(pibbleArray);

				// replace all strings with the actual character
				modifiedString = StringHelper.stringReplace(modifiedString, "\\M+5" + hexNumPart1 + hexNumPart2, theCharacter);
			}
			return modifiedString;
		}
		/// <summary>
		/// Only the three symbol escapes are mapped back; underscores, overscores and \M+5
		/// sequences are not restored.
		/// </summary>
		public static System.String getAutoCadString(System.String text)
		{
			System.String result;

			result = StringHelper.stringReplace(text, DIAMETER_STRING, "%%c");
			result = StringHelper.stringReplace(result, SPECIAL_DEGREES_STRING, "%%d");
			result = StringHelper.stringReplace(result, SPECIAL_PLUS_MINUS_STRING, "%%p");

			return result;
		}
	}
}
