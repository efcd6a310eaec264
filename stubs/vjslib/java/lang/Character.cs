// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.Character: a boxed char and the character tests.</summary>
	[global::System.Serializable]
	public sealed class Character : java.io.Serializable, Comparable
	{
		public const char MIN_VALUE = '\u0000';

		public const char MAX_VALUE = '\uffff';

		public const int MIN_RADIX = 2;

		public const int MAX_RADIX = 36;

		public static readonly Class TYPE = Class.FromType(typeof(char));

		private readonly char value;

		public Character(char value) => this.value = value;

		public char charValue() => value;

		public static bool isDigit(char c) => char.IsDigit(c);

		public static bool isLetter(char c) => char.IsLetter(c);

		public static bool isLetterOrDigit(char c) => char.IsLetterOrDigit(c);

		public static bool isWhitespace(char c) => char.IsWhiteSpace(c) && c != '\u00a0' && c != '\u2007' && c != '\u202f';

		public static bool isSpaceChar(char c) => char.IsSeparator(c);

		public static bool isUnicodeIdentifierStart(char c) => char.IsLetter(c) || char.GetUnicodeCategory(c) == global::System.Globalization.UnicodeCategory.LetterNumber;

		public static bool isUnicodeIdentifierPart(char c)
		{
			if (char.IsLetterOrDigit(c) || c == '_')
			{
				return true;
			}
			global::System.Globalization.UnicodeCategory cat = char.GetUnicodeCategory(c);
			return cat == global::System.Globalization.UnicodeCategory.LetterNumber || cat == global::System.Globalization.UnicodeCategory.ConnectorPunctuation
				|| cat == global::System.Globalization.UnicodeCategory.NonSpacingMark || cat == global::System.Globalization.UnicodeCategory.SpacingCombiningMark
				|| cat == global::System.Globalization.UnicodeCategory.Format;
		}

		public static char toUpperCase(char c) => char.ToUpperInvariant(c);

		public static char toLowerCase(char c) => char.ToLowerInvariant(c);

		/// <summary>The value of the digit in the radix, or -1.</summary>
		public static int digit(char c, int radix)
		{
			int d;
			if (c >= '0' && c <= '9') d = c - '0';
			else if (c >= 'a' && c <= 'z') d = c - 'a' + 10;
			else if (c >= 'A' && c <= 'Z') d = c - 'A' + 10;
			else if (char.IsDigit(c)) d = (int)char.GetNumericValue(c);
			else return -1;
			return d < radix ? d : -1;
		}

		public static int getNumericValue(char c)
		{
			int d = digit(c, MAX_RADIX);
			if (d >= 0) return d;
			double v = char.GetNumericValue(c);
			return v < 0 ? -1 : (v == global::System.Math.Floor(v) ? (int)v : -2);
		}

		public static char forDigit(int digit, int radix)
		{
			if (digit < 0 || digit >= radix || radix < MIN_RADIX || radix > MAX_RADIX) return '\0';
			return digit < 10 ? (char)('0' + digit) : (char)('a' + digit - 10);
		}

		public static string toString(char c) => c.ToString();

		public int compareTo(object other) => value.CompareTo(((Character)other).value);

		public override bool Equals(object obj) => obj is Character && ((Character)obj).value == value;

		public override int GetHashCode() => value;

		public override string ToString() => value.ToString();
	}
}
