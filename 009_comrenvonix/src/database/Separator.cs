/*
 * Defines four punctuation tokens as shared instances with codes 1 to 4, and maps a single
 * character to its instance; any other character yields null.
 */
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.database
{
	public sealed class Separator : Symbol
	{
		public const int LEFT_PAREN = 1;

		public const int RIGHT_PAREN = 2;

		public const int COMMA = 3;

		public const int SEMICOLON = 4;

		/// <summary>
		/// Single shared instances; SelectCommand compares their enumValue against these constants
		/// rather than comparing references.
		/// </summary>
		private static readonly Separator leftParenSeparator = new Separator("(", LEFT_PAREN);

		private static readonly Separator rightParenSeparator = new Separator(")", RIGHT_PAREN);

		private static readonly Separator commaSeparator = new Separator(",", COMMA);

		private static readonly Separator semicolonSeparator = new Separator(";", SEMICOLON);

		[JavaFlags(0)]
		public Separator(string symbol, int enumValue) : base(symbol, enumValue)
		{
		}

		[JavaFlags(8)]
		public static Separator getSeparator(char character)
		{
			// For example, ')' returns rightParenSeparator, while 'x' passes every test and falls
			// through to null.
			char c = character;
			Separator result;
			if (c != ',')
			{
				if (c == ';')
				{
					result = Separator.semicolonSeparator;
					return result;
				}
				switch (c)
				{
				case '(':
					result = Separator.leftParenSeparator;
					return result;
				case ')':
					result = Separator.rightParenSeparator;
					return result;
				}
			}
			else
			{
				result = Separator.commaSeparator;
				return result;
			}
			result = null;
			return result;
		}
	}
}
