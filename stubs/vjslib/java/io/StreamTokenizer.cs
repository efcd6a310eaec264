// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>
	/// java.io.StreamTokenizer: splits a character stream into numbers, words, quoted strings and
	/// single characters after a per-character syntax table.
	/// </summary>
	public class StreamTokenizer
	{
		public const int TT_EOF = -1;
		public const int TT_NUMBER = -2;
		public const int TT_WORD = -3;
		private const int TT_NOTHING = -4;

		private const byte CT_WHITESPACE = 1;
		private const byte CT_DIGIT = 2;
		private const byte CT_ALPHA = 4;
		private const byte CT_QUOTE = 8;
		private const byte CT_COMMENT = 16;

		public int ttype = TT_NOTHING;
		public string sval;
		public double nval;

		private readonly Reader reader;
		private readonly byte[] ctype = new byte[256];
		private int peekc = -2;
		private bool forceLower;

		/// <summary>
		/// Letters and chars from 160 up form words, chars up to space are white space, '/' starts
		/// a comment, quotes delimit strings and numbers are parsed.
		/// </summary>
		public StreamTokenizer(Reader r)
		{
			reader = r;
			wordChars('a', 'z');
			wordChars('A', 'Z');
			wordChars(128 + 32, 255);
			whitespaceChars(0, ' ');
			ctype['/'] = CT_COMMENT;
			ctype['"'] = CT_QUOTE;
			ctype['\''] = CT_QUOTE;
			parseNumbers();
		}

		public virtual void resetSyntax()
		{
			for (int i = 0; i < ctype.Length; i++)
				ctype[i] = 0;
		}

		public virtual void wordChars(int low, int hi)
		{
			for (int i = System.Math.Max(low, 0); i <= System.Math.Min(hi, ctype.Length - 1); i++)
				ctype[i] |= CT_ALPHA;
		}

		public virtual void whitespaceChars(int low, int hi)
		{
			for (int i = System.Math.Max(low, 0); i <= System.Math.Min(hi, ctype.Length - 1); i++)
				ctype[i] = CT_WHITESPACE;
		}

		public virtual void parseNumbers()
		{
			for (int i = '0'; i <= '9'; i++)
				ctype[i] |= CT_DIGIT;
			ctype['.'] |= CT_DIGIT;
			ctype['-'] |= CT_DIGIT;
		}

		public virtual void lowerCaseMode(bool fl)
		{
			forceLower = fl;
		}

		private int read()
		{
			return reader.read();
		}

		private byte typeOf(int c)
		{
			return c < 256 ? ctype[c] : CT_ALPHA;
		}

		/// <summary>
		/// Reads the next token, sets ttype (and sval or nval) and returns ttype.
		/// </summary>
		public virtual int nextToken()
		{
			sval = null;
			int c = peekc;
			if (c < 0)
				c = -2;
			if (c == -2)
			{
				c = read();
				if (c < 0)
					return ttype = TT_EOF;
			}
			ttype = c;
			peekc = -2;

			byte ct = typeOf(c);
			while ((ct & CT_WHITESPACE) != 0)
			{
				c = read();
				if (c < 0)
					return ttype = TT_EOF;
				ct = typeOf(c);
			}

			if ((ct & CT_DIGIT) != 0)
			{
				bool neg = false;
				if (c == '-')
				{
					c = read();
					if (c != '.' && (c < '0' || c > '9'))
					{
						peekc = c;
						return ttype = '-';
					}
					neg = true;
				}
				double v = 0;
				int decexp = 0;
				int seendot = 0;
				while (true)
				{
					if (c == '.' && seendot == 0)
						seendot = 1;
					else if ('0' <= c && c <= '9')
					{
						v = v * 10 + (c - '0');
						decexp += seendot;
					}
					else
						break;
					c = read();
				}
				peekc = c;
				if (decexp != 0)
					v = v / System.Math.Pow(10, decexp);
				nval = neg ? -v : v;
				return ttype = TT_NUMBER;
			}

			if ((ct & CT_ALPHA) != 0)
			{
				System.Text.StringBuilder word = new System.Text.StringBuilder();
				do
				{
					word.Append((char) c);
					c = read();
					ct = c < 0 ? CT_WHITESPACE : typeOf(c);
				}
				while ((ct & (CT_ALPHA | CT_DIGIT)) != 0);
				peekc = c;
				sval = forceLower ? word.ToString().ToLower() : word.ToString();
				return ttype = TT_WORD;
			}

			if ((ct & CT_QUOTE) != 0)
			{
				ttype = c;
				System.Text.StringBuilder text = new System.Text.StringBuilder();
				int d = read();
				while (d >= 0 && d != ttype && d != '\n' && d != '\r')
				{
					text.Append((char) d);
					d = read();
				}
				peekc = (d == ttype) ? -2 : d;
				sval = text.ToString();
				return ttype;
			}

			if ((ct & CT_COMMENT) != 0)
			{
				while ((c = read()) != '\n' && c != '\r' && c >= 0)
				{
				}
				peekc = c;
				return nextToken();
			}

			return ttype = c;
		}

		public override string ToString()
		{
			string ret = ttype == TT_EOF ? "EOF" : ttype == TT_NUMBER ? "n=" + nval : ttype == TT_WORD ? sval : "'" + (char) ttype + "'";
			return "Token[" + ret + "]";
		}
	}
}
