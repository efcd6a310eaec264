// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.text
{
	/// <summary>java.text.MessageFormat: "{0}" style arguments ({n,number}, {n,date}, {n,time} too) with '' quoting.</summary>
	[global::System.Serializable]
	public class MessageFormat : Format
	{
		private string pattern;

		public MessageFormat(string pattern) => this.pattern = pattern;

		public virtual void applyPattern(string p) => pattern = p;

		public static string format(string pattern, object[] arguments) => new MessageFormat(pattern).format(arguments);

		public override string format(object obj) => format(obj as object[] ?? new object[] { obj });

		public string format(object[] arguments)
		{
			global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
			bool quoted = false;
			for (int i = 0; i < pattern.Length; i++)
			{
				char c = pattern[i];
				if (c == '\'')
				{
					if (i + 1 < pattern.Length && pattern[i + 1] == '\'')
					{
						sb.Append('\'');
						i++;
					}
					else
					{
						quoted = !quoted;
					}
				}
				else if (c == '{' && !quoted)
				{
					int end = pattern.IndexOf('}', i);
					if (end < 0)
					{
						throw new java.lang.IllegalArgumentException("Unmatched braces in the pattern.");
					}
					string[] parts = pattern.Substring(i + 1, end - i - 1).Split(',');
					int index = int.Parse(parts[0].Trim(), global::System.Globalization.CultureInfo.InvariantCulture);
					if (arguments == null || index >= arguments.Length)
					{
						sb.Append('{').Append(parts[0].Trim()).Append('}');
					}
					else
					{
						sb.Append(formatArgument(arguments[index], parts.Length > 1 ? parts[1].Trim() : null, parts.Length > 2 ? parts[2].Trim() : null));
					}
					i = end;
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		private static string formatArgument(object arg, string type, string style)
		{
			if (arg == null)
			{
				return "null";
			}
			if (type == "number" || (type == null && (arg is java.lang.Number || arg is double || arg is float)))
			{
				NumberFormat nf = style == "integer" ? NumberFormat.getIntegerInstance() : style != null && style != "currency" && style != "percent" ? new DecimalFormat(style) : NumberFormat.getInstance();
				return nf.format(arg);
			}
			if (arg is java.util.Date)
			{
				DateFormat df = type == "time" ? DateFormat.getTimeInstance(DateFormat.DEFAULT) : type == "date" ? DateFormat.getDateInstance(DateFormat.DEFAULT) : DateFormat.getDateTimeInstance(DateFormat.SHORT, DateFormat.SHORT);
				return df.format((java.util.Date)arg);
			}
			return arg.ToString();
		}
	}
}
