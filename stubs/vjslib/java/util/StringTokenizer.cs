// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	/// <summary>java.util.StringTokenizer: splits a string at delimiter characters, optionally returning the delimiters.</summary>
	public class StringTokenizer : Enumeration
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		private readonly string str;

		private string delimiters;

		private readonly bool returnDelims;

		private int position;

		public StringTokenizer(string str) : this(str, " \t\n\r\f", false) { }

		public StringTokenizer(string str, string delim) : this(str, delim, false) { }

		public StringTokenizer(string str, string delim, bool returnDelims)
		{
			if (str == null)
			{
				throw new java.lang.NullPointerException();
			}
			this.str = str;
			delimiters = delim;
			this.returnDelims = returnDelims;
		}

		private bool isDelim(char c) => delimiters != null && delimiters.IndexOf(c) >= 0;

		private int skipDelimiters(int pos)
		{
			if (!returnDelims)
			{
				while (pos < str.Length && isDelim(str[pos]))
				{
					pos++;
				}
			}
			return pos;
		}

		private int scanToken(int pos)
		{
			int start = pos;
			while (pos < str.Length && !isDelim(str[pos]))
			{
				pos++;
			}
			if (returnDelims && start == pos && pos < str.Length)
			{
				pos++;
			}
			return pos;
		}

		public virtual bool hasMoreTokens() => skipDelimiters(position) < str.Length;

		public virtual string nextToken()
		{
			position = skipDelimiters(position);
			if (position >= str.Length)
			{
				throw new NoSuchElementException();
			}
			int start = position;
			position = scanToken(position);
			return str.Substring(start, position - start);
		}

		public virtual string nextToken(string delim)
		{
			delimiters = delim;
			return nextToken();
		}

		public virtual int countTokens()
		{
			int count = 0;
			int pos = position;
			while (true)
			{
				pos = skipDelimiters(pos);
				if (pos >= str.Length)
				{
					return count;
				}
				pos = scanToken(pos);
				count++;
			}
		}

		public virtual bool hasMoreElements() => hasMoreTokens();

		public virtual object nextElement() => nextToken();
	}
}
