// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.net
{
	/// <summary>java.net.URLDecoder: decodes application/x-www-form-urlencoded text ('+' as space, %xx bytes).</summary>
	public class URLDecoder
	{
		public static string decode(string s) => decode(s, "UTF-8");

		public static string decode(string s, string enc)
		{
			System.Collections.Generic.List<byte> bytes = new System.Collections.Generic.List<byte>();
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			System.Text.Encoding encoding = java.io.Encodings.get(enc);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '%')
				{
					if (i + 2 >= s.Length)
					{
						throw new java.lang.IllegalArgumentException("URLDecoder: Incomplete trailing escape (%) pattern");
					}
					bytes.Add(System.Convert.ToByte(s.Substring(i + 1, 2), 16));
					i += 2;
					continue;
				}
				if (bytes.Count > 0)
				{
					sb.Append(encoding.GetString(bytes.ToArray()));
					bytes.Clear();
				}
				sb.Append(c == '+' ? ' ' : c);
			}
			if (bytes.Count > 0)
			{
				sb.Append(encoding.GetString(bytes.ToArray()));
			}
			return sb.ToString();
		}
	}
}
