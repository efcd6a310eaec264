// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	/// <summary>java.util.Properties: string keys and values with defaults, read and written in the .properties format.</summary>
	[global::System.Serializable]
	public class Properties : Hashtable
	{
		protected Properties defaults;

		public Properties() { }

		public Properties(Properties defaults) => this.defaults = defaults;

		public virtual object setProperty(string key, string value) => put(key, value);

		public virtual string getProperty(string key)
		{
			string v = get(key) as string;
			return v == null && defaults != null ? defaults.getProperty(key) : v;
		}

		public virtual string getProperty(string key, string defaultValue) => getProperty(key) ?? defaultValue;

		public virtual Enumeration propertyNames()
		{
			Hashtable all = new Hashtable();
			collect(all);
			return all.keys();
		}

		private void collect(Hashtable into)
		{
			if (defaults != null)
			{
				defaults.collect(into);
			}
			for (Enumeration e = keys(); e.hasMoreElements();)
			{
				object k = e.nextElement();
				into.put(k, get(k));
			}
		}

		/// <summary>Reads key=value (or key:value, key value) lines in ISO 8859-1 with \ escapes and continuations; # and ! start comments.</summary>
		public virtual void load(java.io.InputStream inStream)
		{
			global::System.Text.StringBuilder text = new global::System.Text.StringBuilder();
			int c;
			while ((c = inStream.read()) != -1)
			{
				text.Append((char)c);
			}
			string[] lines = text.ToString().Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].TrimStart(' ', '\t', '\f');
				if (line.Length == 0 || line[0] == '#' || line[0] == '!')
				{
					continue;
				}
				while (endsWithContinuation(line) && i + 1 < lines.Length)
				{
					line = line.Substring(0, line.Length - 1) + lines[++i].TrimStart(' ', '\t', '\f');
				}
				int k = 0;
				while (k < line.Length && " \t\f=:".IndexOf(line[k]) < 0)
				{
					k += line[k] == '\\' ? 2 : 1;
				}
				string key = line.Substring(0, global::System.Math.Min(k, line.Length));
				int v = k;
				while (v < line.Length && " \t\f".IndexOf(line[v]) >= 0)
				{
					v++;
				}
				if (v < line.Length && (line[v] == '=' || line[v] == ':'))
				{
					v++;
				}
				while (v < line.Length && " \t\f".IndexOf(line[v]) >= 0)
				{
					v++;
				}
				put(unescape(key), unescape(v < line.Length ? line.Substring(v) : ""));
			}
		}

		private static bool endsWithContinuation(string line)
		{
			int n = 0;
			for (int i = line.Length - 1; i >= 0 && line[i] == '\\'; i--)
			{
				n++;
			}
			return n % 2 == 1;
		}

		private static string unescape(string s)
		{
			global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					c = s[++i];
					switch (c)
					{
						case 't': c = '\t'; break;
						case 'n': c = '\n'; break;
						case 'r': c = '\r'; break;
						case 'f': c = '\f'; break;
						case 'u':
							if (i + 4 < s.Length)
							{
								c = (char)global::System.Convert.ToInt32(s.Substring(i + 1, 4), 16);
								i += 4;
							}
							break;
					}
				}
				sb.Append(c);
			}
			return sb.ToString();
		}

		private static string escape(string s, bool isKey)
		{
			global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '\t': sb.Append("\\t"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\f': sb.Append("\\f"); break;
					case '=': case ':': case '#': case '!': sb.Append('\\').Append(c); break;
					case ' ':
						if (isKey || i == 0) sb.Append('\\');
						sb.Append(' ');
						break;
					default:
						if (c < 0x20 || c > 0x7e) sb.Append("\\u").Append(((int)c).ToString("X4"));
						else sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}

		public virtual void store(java.io.OutputStream @out, string header)
		{
			global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
			if (header != null)
			{
				sb.Append('#').Append(header).Append('\n');
			}
			sb.Append('#').Append(global::System.DateTime.Now.ToString("ddd MMM dd HH:mm:ss yyyy", global::System.Globalization.CultureInfo.InvariantCulture)).Append('\n');
			for (Enumeration e = keys(); e.hasMoreElements();)
			{
				string k = (string)e.nextElement();
				sb.Append(escape(k, true)).Append('=').Append(escape((string)get(k), false)).Append('\n');
			}
			string text = sb.ToString();
			sbyte[] bytes = new sbyte[text.Length];
			for (int i = 0; i < text.Length; i++)
			{
				bytes[i] = (sbyte)text[i];
			}
			@out.write(bytes, 0, bytes.Length);
			@out.flush();
		}

		public virtual void save(java.io.OutputStream @out, string header) => store(@out, header);

		public virtual void list(java.io.PrintStream @out)
		{
			@out.println("-- listing properties --");
			for (Enumeration e = propertyNames(); e.hasMoreElements();)
			{
				string k = (string)e.nextElement();
				@out.println(k + "=" + getProperty(k));
			}
		}
	}
}
