// Stand-in for the J# runtime (vjslib), written for this project: the java.lang.String methods that J#
// calls on a System.String.
namespace com.ms.vjsharp.lang
{
	public sealed class StringImpl
	{
		private StringImpl()
		{
		}

		public static int length(string s)
		{
			return s.Length;
		}

		public static bool equals(string s, object other)
		{
			if (s == null)
			{
				throw new java.lang.NullPointerException();
			}
			return other is string && string.Equals(s, (string)other);
		}

		public static bool equalsIgnoreCase(string s, string other)
		{
			if (s == null)
			{
				throw new java.lang.NullPointerException();
			}
			return other != null && string.Equals(s, other, System.StringComparison.OrdinalIgnoreCase);
		}

		public static string substring(string s, int beginIndex)
		{
			return s.Substring(beginIndex);
		}

		public static string substring(string s, int beginIndex, int endIndex)
		{
			return s.Substring(beginIndex, endIndex - beginIndex);
		}

		public static bool startsWith(string s, string prefix)
		{
			return s.StartsWith(prefix, System.StringComparison.Ordinal);
		}

		public static int indexOf(string s, string str)
		{
			return s.IndexOf(str, System.StringComparison.Ordinal);
		}

		public static int indexOf(string s, int ch)
		{
			return s.IndexOf((char)ch);
		}

		public static int indexOf(string s, string str, int fromIndex)
		{
			return fromIndex >= s.Length ? (str.Length == 0 ? s.Length : -1) : s.IndexOf(str, System.Math.Max(0, fromIndex), System.StringComparison.Ordinal);
		}

		public static int indexOf(string s, int ch, int fromIndex)
		{
			return fromIndex >= s.Length ? -1 : s.IndexOf((char)ch, System.Math.Max(0, fromIndex));
		}

		public static int lastIndexOf(string s, string str)
		{
			return s.LastIndexOf(str, System.StringComparison.Ordinal);
		}

		/// <summary>Java's String.hashCode: s[0]*31^(n-1) + ... + s[n-1], in int arithmetic.</summary>
		public static int hashCode(string s)
		{
			int h = 0;
			foreach (char c in s)
			{
				h = unchecked(31 * h + c);
			}
			return h;
		}

		public static string replace(string s, char oldChar, char newChar)
		{
			return s.Replace(oldChar, newChar);
		}

		public static string toLowerCase(string s)
		{
			return s.ToLower();
		}

		/// <summary>The string's bytes in the platform's default encoding, as Java bytes.</summary>
		public static sbyte[] getBytes(string s)
		{
			byte[] bytes = System.Text.Encoding.Default.GetBytes(s);
			sbyte[] result = new sbyte[bytes.Length];
			System.Buffer.BlockCopy(bytes, 0, result, 0, bytes.Length);
			return result;
		}

		public static int lastIndexOf(string s, int ch)
		{
			return s.LastIndexOf((char)ch);
		}

		/// <summary>new String(byte[]): the bytes decoded in the platform's default encoding.</summary>
		public static string createString(sbyte[] bytes)
		{
			byte[] b = new byte[bytes.Length];
			System.Buffer.BlockCopy(bytes, 0, b, 0, b.Length);
			return System.Text.Encoding.Default.GetString(b);
		}

		/// <summary>Java's trim: drops the characters up to and including ' ' at both ends.</summary>
		public static string trim(string s)
		{
			int start = 0;
			int end = s.Length;
			while (start < end && s[start] <= ' ')
			{
				start++;
			}
			while (end > start && s[end - 1] <= ' ')
			{
				end--;
			}
			return s.Substring(start, end - start);
		}

		public static bool endsWith(string s, string suffix)
		{
			return s.EndsWith(suffix, System.StringComparison.Ordinal);
		}

		public static string valueOf(int i)
		{
			return i.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		public static char charAt(string s, int index)
		{
			if (index < 0 || index >= s.Length)
			{
				throw new java.lang.StringIndexOutOfBoundsException("String index out of range: " + index);
			}
			return s[index];
		}

		/// <summary>new String(): the empty string.</summary>
		public static string createString()
		{
			return "";
		}

		/// <summary>new String(String): a copy of the text.</summary>
		public static string createString(string original)
		{
			return new string(original.ToCharArray());
		}

		public static string concat(string s, string str)
		{
			return s + str;
		}

		/// <summary>Java's compareTo: the difference of the first differing chars, else of the lengths.</summary>
		public static int compareTo(string s, string other)
		{
			int n = System.Math.Min(s.Length, other.Length);
			for (int i = 0; i < n; i++)
			{
				if (s[i] != other[i])
				{
					return s[i] - other[i];
				}
			}
			return s.Length - other.Length;
		}

		public static string toString(string s)
		{
			return s;
		}

		public static string valueOf(char c)
		{
			return c.ToString();
		}

		public static string toUpperCase(string s)
		{
			return s.ToUpperInvariant();
		}

		public static char[] toCharArray(string s)
		{
			return s.ToCharArray();
		}

		/// <summary>Copies the chars srcBegin..srcEnd-1 into dst at dstBegin.</summary>
		public static void getChars(string s, int srcBegin, int srcEnd, char[] dst, int dstBegin)
		{
			if (srcBegin < 0 || srcBegin > srcEnd || srcEnd > s.Length)
			{
				throw new java.lang.StringIndexOutOfBoundsException("String index out of range: " + (srcBegin < 0 ? srcBegin : srcEnd));
			}
			s.CopyTo(srcBegin, dst, dstBegin, srcEnd - srcBegin);
		}

		public static sbyte[] getBytes(string s, string enc)
		{
			return (sbyte[])(System.Array)java.io.Encodings.get(enc).GetBytes(s);
		}

		public static string createString(char[] chars)
		{
			return new string(chars);
		}

		public static string createString(char[] chars, int offset, int count)
		{
			return new string(chars, offset, count);
		}

		public static string createString(sbyte[] bytes, int offset, int length)
		{
			return System.Text.Encoding.Default.GetString((byte[])(System.Array)bytes, offset, length);
		}

		public static string createString(sbyte[] bytes, string enc)
		{
			return java.io.Encodings.get(enc).GetString((byte[])(System.Array)bytes);
		}

		public static string createString(sbyte[] bytes, int offset, int length, string enc)
		{
			return java.io.Encodings.get(enc).GetString((byte[])(System.Array)bytes, offset, length);
		}

		public static string createString(java.lang.StringBuffer buffer)
		{
			return buffer.ToString();
		}

		/// <summary>String.valueOf(Object): "null" for null, else its text.</summary>
		public static string valueOf(object o)
		{
			return o == null ? "null" : o.ToString();
		}

		public static string valueOf(bool b)
		{
			return b ? "true" : "false";
		}

		public static string valueOf(long l)
		{
			return java.lang.Long.toString(l);
		}

		public static string valueOf(float f)
		{
			return java.lang.Float.toString(f);
		}

		public static string valueOf(double d)
		{
			return java.lang.Double.toString(d);
		}

		public static string valueOf(char[] chars)
		{
			return new string(chars);
		}

		public static bool startsWith(string s, string prefix, int offset)
		{
			return offset >= 0 && offset <= s.Length && string.CompareOrdinal(s, offset, prefix, 0, prefix.Length) == 0 && offset + prefix.Length <= s.Length;
		}

		public static int lastIndexOf(string s, string str, int fromIndex)
		{
			if (fromIndex < 0)
			{
				return -1;
			}
			return s.LastIndexOf(str, System.Math.Min(fromIndex + str.Length - 1, s.Length - 1) < 0 ? 0 : System.Math.Min(fromIndex + str.Length - 1, s.Length - 1), System.StringComparison.Ordinal);
		}
	}
}
