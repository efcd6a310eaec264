// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	/// <summary>java.util.Date: milliseconds since 1970-01-01 UTC; the old field getters use the default time zone.</summary>
	[global::System.Serializable]
	public class Date : java.lang.Cloneable, java.io.Serializable, java.lang.Comparable
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		private static readonly global::System.DateTime epoch = new global::System.DateTime(1970, 1, 1, 0, 0, 0, global::System.DateTimeKind.Utc);

		private long time;

		public Date() => time = java.lang.System.currentTimeMillis();

		public Date(long date) => time = date;

		public Date(string s) => time = parse(s);

		public Date(int year, int month, int date) : this(year, month, date, 0, 0, 0) { }

		public Date(int year, int month, int date, int hrs, int min, int sec)
		{
			global::System.DateTime local = new global::System.DateTime(1900 + year, 1, 1, 0, 0, 0, global::System.DateTimeKind.Unspecified).AddMonths(month).AddDays(date - 1).AddHours(hrs).AddMinutes(min).AddSeconds(sec);
			time = fromDateTime(global::System.TimeZoneInfo.ConvertTimeToUtc(local, TimeZone.getDefault().info));
		}

		internal static global::System.DateTime toDateTime(long millis) => epoch.AddMilliseconds(millis);

		internal static long fromDateTime(global::System.DateTime utc) => (long)(utc.ToUniversalTime() - epoch).TotalMilliseconds;

		/// <summary>A System.DateTime in UTC for this date.</summary>
		public global::System.DateTime ToDateTime() => toDateTime(time);

		private global::System.DateTime local() => global::System.TimeZoneInfo.ConvertTimeFromUtc(toDateTime(time), TimeZone.getDefault().info);

		/// <summary>Date.parse: the milliseconds of a date text such as "Sat, 12 Aug 1995 13:30:00 GMT" or "12/13/2026 11:00:00".</summary>
		public static long parse(string s)
		{
			if (s == null)
			{
				throw new java.lang.IllegalArgumentException();
			}
			string t = s.Trim();
			bool utc = false;
			foreach (string z in new string[] { " GMT", " UTC", " UT", "Z" })
			{
				if (t.EndsWith(z))
				{
					utc = true;
					t = t.Substring(0, t.Length - z.Length).Trim();
					break;
				}
			}
			global::System.DateTime d;
			global::System.Globalization.DateTimeStyles styles = utc ? global::System.Globalization.DateTimeStyles.AssumeUniversal | global::System.Globalization.DateTimeStyles.AdjustToUniversal : global::System.Globalization.DateTimeStyles.AllowWhiteSpaces;
			if (!global::System.DateTime.TryParse(t, global::System.Globalization.CultureInfo.InvariantCulture, styles, out d)
				&& !global::System.DateTime.TryParseExact(t, new string[] { "ddd MMM dd HH:mm:ss yyyy", "ddd, d MMM yyyy HH:mm:ss", "d MMM yyyy HH:mm:ss", "ddd MMM dd HH:mm:ss 'GMT' yyyy" }, global::System.Globalization.CultureInfo.InvariantCulture, styles, out d))
			{
				throw new java.lang.IllegalArgumentException(s);
			}
			if (utc)
			{
				return fromDateTime(global::System.DateTime.SpecifyKind(d, global::System.DateTimeKind.Utc));
			}
			return fromDateTime(global::System.TimeZoneInfo.ConvertTimeToUtc(global::System.DateTime.SpecifyKind(d, global::System.DateTimeKind.Unspecified), TimeZone.getDefault().info));
		}

		public long getTime() => time;

		public void setTime(long time) => this.time = time;

		public bool before(Date when) => time < when.time;

		public bool after(Date when) => time > when.time;

		public int getYear() => local().Year - 1900;

		public int getMonth() => local().Month - 1;

		public int getDate() => local().Day;

		public int getDay() => (int)local().DayOfWeek;

		public int getMinutes() => local().Minute;

		public string toGMTString() => toDateTime(time).ToString("d MMM yyyy HH:mm:ss 'GMT'", global::System.Globalization.CultureInfo.InvariantCulture);

		public string toLocaleString() => local().ToString(global::System.Globalization.CultureInfo.CurrentCulture);

		public int compareTo(object other) => time.CompareTo(((Date)other).time);

		public virtual object clone() => MemberwiseClone();

		public override bool Equals(object obj) => obj is Date && ((Date)obj).time == time;

		public override int GetHashCode() => (int)time ^ (int)(time >> 32);

		/// <summary>Java's form: "Sun Dec 13 11:20:47 UTC 2026".</summary>
		public override string ToString()
		{
			TimeZone zone = TimeZone.getDefault();
			global::System.DateTime l = local();
			string name = zone.info == global::System.TimeZoneInfo.Utc || zone.getRawOffset() == 0 && !zone.useDaylightTime() ? "GMT" : (zone.inDaylightTime(this) ? zone.info.DaylightName : zone.info.StandardName);
			return l.ToString("ddd MMM dd HH:mm:ss ", global::System.Globalization.CultureInfo.InvariantCulture) + name + l.ToString(" yyyy", global::System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
