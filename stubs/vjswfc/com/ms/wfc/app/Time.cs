// Stand-in for WFC (com.ms.wfc.app), written for this project: a local date and time, counted in
// 100-nanosecond units from 1 January of year 1 (System.DateTime's ticks), as WFC's Time.
namespace com.ms.wfc.app
{
	public class Time : System.IComparable
	{
		private readonly System.DateTime value;

		/// <summary>Now.</summary>
		public Time()
		{
			value = System.DateTime.Now;
		}

		public Time(long units)
		{
			value = new System.DateTime(units);
		}

		public Time(int year, int month, int day)
		{
			value = new System.DateTime(year, month, day);
		}

		public Time(int year, int month, int day, int hour, int minute, int second)
		{
			value = new System.DateTime(year, month, day, hour, minute, second);
		}

		/// <summary>The date and time of a Win32 SYSTEMTIME.</summary>
		public Time(global::com.ms.win32.SYSTEMTIME time) : this(new System.DateTime(time.wYear, time.wMonth, time.wDay, time.wHour, time.wMinute, time.wSecond, time.wMilliseconds))
		{
		}

		public Time(Time time) : this(time.value)
		{
		}

		public Time(System.DateTime value)
		{
			this.value = value;
		}

		/// <summary>A date and time written in the current culture's format.</summary>
		public Time(string text)
		{
			value = System.DateTime.Parse(text, System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>The time from a Windows file time (UTC 100-nanosecond units from 1601).</summary>
		public static Time fromFileTime(long fileTime) => new Time(System.DateTime.FromFileTime(fileTime));

		public virtual long toFileTime() => value.ToFileTime();

		public virtual System.DateTime toDateTime() => value;

		public virtual long toLong() => value.Ticks;

		public virtual int getYear() => value.Year;

		public virtual int getMonth() => value.Month;

		public virtual int getDay() => value.Day;

		public virtual int getHour() => value.Hour;

		public virtual int getMinute() => value.Minute;

		public virtual int getSecond() => value.Second;

		/// <summary>The date alone, at midnight.</summary>
		public virtual Time getDate() => new Time(value.Date);

		/// <summary>This time plus the given 100-nanosecond units.</summary>
		public virtual Time add(long units) => new Time(value.AddTicks(units));

		public virtual int getDayOfYear() => value.DayOfYear;

		/// <summary>Negative, zero or positive as this time is before, at or after <paramref name="other"/>.</summary>
		public virtual int compareTo(Time other) => value.CompareTo(other.value);

		public static int compare(Time a, Time b) => a.compareTo(b);

		int System.IComparable.CompareTo(object obj) => compareTo((Time)obj);

		public virtual string formatShortDate() => value.ToString("d");

		public virtual string formatLongDate() => value.ToString("D");

		public virtual string formatShortTime() => value.ToString("t");

		public virtual string formatLongTime() => value.ToString("T");

		public override bool Equals(object obj) => obj is Time t && t.value == value;

		public override int GetHashCode() => value.GetHashCode();

		public override string ToString() => value.ToString("g");
	
		/// <summary>The date and time as a Win32 SYSTEMTIME.</summary>
		public virtual global::com.ms.win32.SYSTEMTIME toSystemTime()
		{
			global::com.ms.win32.SYSTEMTIME time = new global::com.ms.win32.SYSTEMTIME();
			time.wYear = (short)value.Year;
			time.wMonth = (short)value.Month;
			time.wDayOfWeek = (short)value.DayOfWeek;
			time.wDay = (short)value.Day;
			time.wHour = (short)value.Hour;
			time.wMinute = (short)value.Minute;
			time.wSecond = (short)value.Second;
			time.wMilliseconds = (short)value.Millisecond;
			return time;
		}

		public virtual Time addMinutes(long minutes) => new Time(value.AddMinutes(minutes));
}
}
