// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>Maps Java encoding names ("UTF8", "Cp1252", "ISO8859_1", "UnicodeBig" …) to .NET encodings.</summary>
	public static class Encodings
	{
		public static global::System.Text.Encoding get(string enc)
		{
			if (enc == null)
			{
				throw new java.lang.NullPointerException();
			}
			string e = enc.Replace("_", "-").ToUpperInvariant();
			switch (e)
			{
				case "UTF8": case "UTF-8": return new global::System.Text.UTF8Encoding(false);
				case "UTF-16": case "UNICODE": case "UNICODEBIG": case "UTF-16BE": return new global::System.Text.UnicodeEncoding(true, e != "UTF-16BE");
				case "UNICODELITTLE": case "UTF-16LE": case "UNICODELITTLEUNMARKED": return new global::System.Text.UnicodeEncoding(false, false);
				case "ISO8859-1": case "ISO-8859-1": case "8859-1": case "LATIN1": return global::System.Text.Encoding.GetEncoding(28591);
				case "ASCII": case "US-ASCII": return global::System.Text.Encoding.ASCII;
				case "CP1252": return global::System.Text.Encoding.GetEncoding(1252);
			}
			try
			{
				if (e.StartsWith("CP"))
				{
					return global::System.Text.Encoding.GetEncoding(int.Parse(e.Substring(2), global::System.Globalization.CultureInfo.InvariantCulture));
				}
				return global::System.Text.Encoding.GetEncoding(enc);
			}
			catch (global::System.Exception)
			{
				throw new UnsupportedEncodingException(enc);
			}
		}
	}
}
