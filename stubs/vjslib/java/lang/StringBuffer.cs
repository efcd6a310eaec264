// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.StringBuffer over a System.Text.StringBuilder.</summary>
	[global::System.Serializable]
	public sealed class StringBuffer : java.io.Serializable
	{
		private readonly global::System.Text.StringBuilder sb;

		public StringBuffer() => sb = new global::System.Text.StringBuilder();

		public StringBuffer(int capacity)
		{
			if (capacity < 0)
			{
				throw new NegativeArraySizeException();
			}
			sb = new global::System.Text.StringBuilder(capacity);
		}

		public StringBuffer(string s) => sb = new global::System.Text.StringBuilder(s ?? "null");

		public StringBuffer append(string s)
		{
			sb.Append(s ?? "null");
			return this;
		}

		public StringBuffer append(object o)
		{
			sb.Append(o == null ? "null" : o.ToString());
			return this;
		}

		public StringBuffer append(StringBuffer b)
		{
			sb.Append(b == null ? "null" : b.ToString());
			return this;
		}

		public StringBuffer append(char[] chars)
		{
			sb.Append(chars);
			return this;
		}

		public StringBuffer append(char[] chars, int offset, int len)
		{
			sb.Append(chars, offset, len);
			return this;
		}

		public StringBuffer append(bool b)
		{
			sb.Append(b ? "true" : "false");
			return this;
		}

		public StringBuffer append(char c)
		{
			sb.Append(c);
			return this;
		}

		public StringBuffer append(int i)
		{
			sb.Append(Integer.toString(i));
			return this;
		}

		public StringBuffer append(long l)
		{
			sb.Append(Long.toString(l));
			return this;
		}

		public StringBuffer append(float f)
		{
			sb.Append(Float.toString(f));
			return this;
		}

		public StringBuffer append(double d)
		{
			sb.Append(Double.toString(d));
			return this;
		}

		public StringBuffer insert(int offset, string s)
		{
			check(offset, sb.Length);
			sb.Insert(offset, s ?? "null");
			return this;
		}

		public StringBuffer insert(int offset, char c)
		{
			check(offset, sb.Length);
			sb.Insert(offset, c);
			return this;
		}

		public StringBuffer insert(int offset, object o) => insert(offset, o == null ? "null" : o.ToString());

		public StringBuffer insert(int offset, int i) => insert(offset, Integer.toString(i));

		public StringBuffer insert(int offset, long l) => insert(offset, Long.toString(l));

		public StringBuffer insert(int offset, double d) => insert(offset, Double.toString(d));

		public StringBuffer insert(int offset, bool b) => insert(offset, b ? "true" : "false");

		public StringBuffer insert(int offset, char[] chars) => insert(offset, new string(chars));

		public int length() => sb.Length;

		public int capacity() => sb.Capacity;

		public void ensureCapacity(int minimum) => sb.EnsureCapacity(minimum);

		public void setLength(int newLength)
		{
			if (newLength < 0)
			{
				throw new StringIndexOutOfBoundsException(Integer.toString(newLength));
			}
			if (newLength < sb.Length)
			{
				sb.Length = newLength;
			}
			else
			{
				sb.Append('\0', newLength - sb.Length);
			}
		}

		public char charAt(int index)
		{
			check(index, sb.Length - 1);
			return sb[index];
		}

		public void setCharAt(int index, char c)
		{
			check(index, sb.Length - 1);
			sb[index] = c;
		}

		public StringBuffer delete(int start, int end)
		{
			if (end > sb.Length)
			{
				end = sb.Length;
			}
			if (start < 0 || start > end)
			{
				throw new StringIndexOutOfBoundsException(Integer.toString(start));
			}
			sb.Remove(start, end - start);
			return this;
		}

		public StringBuffer replace(int start, int end, string s)
		{
			delete(start, end);
			sb.Insert(start, s);
			return this;
		}

		public StringBuffer reverse()
		{
			char[] chars = sb.ToString().ToCharArray();
			global::System.Array.Reverse(chars);
			sb.Length = 0;
			sb.Append(chars);
			return this;
		}

		public string substring(int start, int end)
		{
			if (start < 0 || end > sb.Length || start > end)
			{
				throw new StringIndexOutOfBoundsException(Integer.toString(start));
			}
			return sb.ToString(start, end - start);
		}

		public int indexOf(string s) => sb.ToString().IndexOf(s, global::System.StringComparison.Ordinal);

		public int indexOf(string s, int from) => sb.ToString().IndexOf(s, global::System.Math.Max(0, global::System.Math.Min(from, sb.Length)), global::System.StringComparison.Ordinal);

		public int lastIndexOf(string s) => sb.ToString().LastIndexOf(s, global::System.StringComparison.Ordinal);

		private static void check(int index, int max)
		{
			if (index < 0 || index > max)
			{
				throw new StringIndexOutOfBoundsException("String index out of range: " + index);
			}
		}

		public string toString() => sb.ToString();

		public override string ToString() => sb.ToString();

		/// <summary>The System.Text.StringBuilder that holds this buffer's characters (a native call fills it in place).</summary>
		public global::System.Text.StringBuilder toStringBuilder() => sb;

		/// <summary>J# hands a StringBuffer to a native call as its character buffer.</summary>
		public static implicit operator global::System.Text.StringBuilder(StringBuffer b) => b?.sb;
	}
}
