/*
 * Base token pairing its text with a numeric code; the text is upper-cased once at construction,
 * so "select" is stored and printed as "SELECT".
 */
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.database
{
	public abstract class Symbol
	{
		[JavaFlags(16)]
		public readonly string symbol;

		[JavaFlags(16)]
		public readonly int enumValue;

		[JavaFlags(4)]
		public Symbol(string symbol, int enumValue)
		{
			this.symbol = symbol.ToUpper();
			this.enumValue = enumValue;
		}

		public override string ToString()
		{
			return this.symbol;
		}
	}
}
