// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.text
{
	/// <summary>java.text.DecimalFormat: Java decimal patterns ("#,##0.00", "0.###E0", "#%") through .NET's custom numeric formats (half-even rounding).</summary>
	[global::System.Serializable]
	public class DecimalFormat : NumberFormat
	{
		private string pattern;

		public DecimalFormat() : this("#,##0.###") { }

		public DecimalFormat(string pattern) => applyPattern(pattern);

		public virtual void applyPattern(string p)
		{
			pattern = p;
			string main = p.Split(';')[0];
			groupingUsed = main.IndexOf(',') >= 0;
			int dot = main.IndexOf('.');
			string frac = dot < 0 ? "" : main.Substring(dot + 1);
			int e = frac.IndexOf('E');
			if (e >= 0) frac = frac.Substring(0, e);
			frac = frac.TrimEnd('%', '\u2030');
			minimumFractionDigits = frac.Length - frac.Replace("0", "").Length;
			maximumFractionDigits = frac.Length;
			string intPart = dot < 0 ? main : main.Substring(0, dot);
			minimumIntegerDigits = intPart.Length - intPart.Replace("0", "").Length;
		}

		private int groupingSize = 3;

		/// <summary>The number of integer digits between grouping separators (3 in "#,##0").</summary>
		public virtual void setGroupingSize(int value) => groupingSize = value;

		private global::System.Globalization.NumberFormatInfo numberFormat()
		{
			global::System.Globalization.NumberFormatInfo info = (global::System.Globalization.NumberFormatInfo)global::System.Globalization.CultureInfo.InvariantCulture.NumberFormat.Clone();
			info.NumberGroupSizes = new int[] { groupingSize };
			return info;
		}

		private string netFormat()
		{
			global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
			sb.Append(groupingUsed ? "#,##" : "");
			sb.Append(new string('0', global::System.Math.Max(1, minimumIntegerDigits)));
			if (maximumFractionDigits > 0)
			{
				sb.Append('.').Append(new string('0', minimumFractionDigits)).Append(new string('#', maximumFractionDigits - minimumFractionDigits));
			}
			string main = pattern.Split(';')[0];
			int e = main.IndexOf('E');
			if (e >= 0) sb.Append("E0");
			if (main.IndexOf('%') >= 0) sb.Append('%');
			return sb.ToString();
		}

		public override string format(double number)
		{
			if (double.IsNaN(number)) return "\uFFFD";
			if (double.IsInfinity(number)) return number > 0 ? "\u221E" : "-\u221E";
			double scaled = pattern.IndexOf('%') >= 0 ? number * 100 : number;
			decimal m;
			string f = netFormat();
			if (f.IndexOf('E') < 0 && global::System.Math.Abs(scaled) < 7.9e27)
			{
				m = global::System.Math.Round((decimal)scaled, global::System.Math.Min(28, maximumFractionDigits), global::System.MidpointRounding.ToEven);
				return (pattern.IndexOf('%') >= 0 ? m / 100 : m).ToString(f, numberFormat());
			}
			return number.ToString(f, numberFormat());
		}

		public override string format(long number) => format((double)number);
	}
}
