// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.text
{
	/// <summary>java.text.SimpleDateFormat: formats and parses with Java date patterns (y M d E H h m s S a z and quoted text).</summary>
	[global::System.Serializable]
	public class SimpleDateFormat : DateFormat
	{
		private string pattern;

		public SimpleDateFormat() : this("M/d/yy h:mm a") { }

		public SimpleDateFormat(string pattern) => this.pattern = pattern;

		public void applyPattern(string p) => pattern = p;

		/// <summary>The .NET custom format for the Java pattern.</summary>
		private string netPattern()
		{
			global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
			for (int i = 0; i < pattern.Length;)
			{
				char c = pattern[i];
				if (c == '\'')
				{
					int end = pattern.IndexOf('\'', i + 1);
					if (end == i + 1)
					{
						sb.Append("\\'");
						i += 2;
						continue;
					}
					if (end < 0)
					{
						end = pattern.Length;
					}
					foreach (char q in pattern.Substring(i + 1, end - i - 1))
					{
						sb.Append('\\').Append(q);
					}
					i = end + 1;
					continue;
				}
				int n = 1;
				while (i + n < pattern.Length && pattern[i + n] == c)
				{
					n++;
				}
				i += n;
				switch (c)
				{
					case 'y': sb.Append(n == 2 ? "yy" : "yyyy"); break;
					case 'M': sb.Append(new string('M', global::System.Math.Min(n, 4))); break;
					case 'd': sb.Append(n >= 2 ? "dd" : "d"); break;
					case 'E': sb.Append(n >= 4 ? "dddd" : "ddd"); break;
					case 'H': case 'k': sb.Append(n >= 2 ? "HH" : "H"); break;
					case 'h': case 'K': sb.Append(n >= 2 ? "hh" : "h"); break;
					case 'm': sb.Append(n >= 2 ? "mm" : "m"); break;
					case 's': sb.Append(n >= 2 ? "ss" : "s"); break;
					case 'S': sb.Append(new string('f', global::System.Math.Min(n, 7))); break;
					case 'a': sb.Append("tt"); break;
					case 'z': case 'Z': sb.Append("\u0001"); break;
					default:
						for (int k = 0; k < n; k++)
						{
							if (char.IsLetter(c) || "\\%:/\"".IndexOf(c) >= 0)
							{
								sb.Append('\\');
							}
							sb.Append(c);
						}
						break;
				}
			}
			return sb.ToString();
		}

		public override string format(java.util.Date date)
		{
			global::System.DateTime l = global::System.TimeZoneInfo.ConvertTimeFromUtc(date.ToDateTime(), timeZone.info);
			string zoneName = timeZone.getRawOffset() == 0 && !timeZone.useDaylightTime() ? "GMT" : (timeZone.inDaylightTime(date) ? timeZone.info.DaylightName : timeZone.info.StandardName);
			return l.ToString(netPattern(), global::System.Globalization.CultureInfo.InvariantCulture).Replace("\u0001", zoneName);
		}

		public override java.util.Date parse(string source)
		{
			global::System.DateTime d;
			string f = netPattern().Replace("\u0001", "");
			if (!global::System.DateTime.TryParseExact(source.Trim(), f.Trim(), global::System.Globalization.CultureInfo.InvariantCulture, global::System.Globalization.DateTimeStyles.AllowWhiteSpaces, out d)
				&& !global::System.DateTime.TryParse(source, global::System.Globalization.CultureInfo.InvariantCulture, global::System.Globalization.DateTimeStyles.None, out d))
			{
				throw new ParseException("Unparseable date: \"" + source + "\"", 0);
			}
			return new java.util.Date(java.util.Date.fromDateTime(global::System.TimeZoneInfo.ConvertTimeToUtc(global::System.DateTime.SpecifyKind(d, global::System.DateTimeKind.Unspecified), timeZone.info)));
		}
	}
}
