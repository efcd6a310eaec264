// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	/// <summary>java.util.Calendar: the field constants and a Gregorian calendar in a time zone (see GregorianCalendar).</summary>
	[global::System.Serializable]
	public abstract class Calendar : java.lang.Cloneable, java.io.Serializable
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		public const int ERA = 0, YEAR = 1, MONTH = 2, WEEK_OF_YEAR = 3, WEEK_OF_MONTH = 4, DATE = 5, DAY_OF_MONTH = 5, DAY_OF_YEAR = 6,
			DAY_OF_WEEK = 7, DAY_OF_WEEK_IN_MONTH = 8, AM_PM = 9, HOUR = 10, HOUR_OF_DAY = 11, MINUTE = 12, SECOND = 13, MILLISECOND = 14,
			ZONE_OFFSET = 15, DST_OFFSET = 16;

		public const int SUNDAY = 1, MONDAY = 2, TUESDAY = 3, WEDNESDAY = 4, THURSDAY = 5, FRIDAY = 6, SATURDAY = 7;

		public const int AM = 0, PM = 1;

		protected long time;

		private TimeZone zone;

		protected Calendar() : this(TimeZone.getDefault()) { }

		protected Calendar(TimeZone zone)
		{
			this.zone = zone;
			time = java.lang.System.currentTimeMillis();
		}

		public static Calendar getInstance() => new GregorianCalendar();

		public static Calendar getInstance(TimeZone zone) => new GregorianCalendar(zone);

		private global::System.DateTime local() => global::System.TimeZoneInfo.ConvertTimeFromUtc(Date.toDateTime(time), zone.info);

		private void setLocal(global::System.DateTime l)
		{
			time = Date.fromDateTime(global::System.TimeZoneInfo.ConvertTimeToUtc(global::System.DateTime.SpecifyKind(l, global::System.DateTimeKind.Unspecified), zone.info));
		}

		public int get(int field)
		{
			global::System.DateTime l = local();
			switch (field)
			{
				case ERA: return 1;
				case YEAR: return l.Year;
				case MONTH: return l.Month - 1;
				case WEEK_OF_YEAR: return global::System.Globalization.CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(l, global::System.Globalization.CalendarWeekRule.FirstDay, global::System.DayOfWeek.Sunday);
				case WEEK_OF_MONTH: return (l.Day + (int)new global::System.DateTime(l.Year, l.Month, 1).DayOfWeek - 1) / 7 + 1;
				case DAY_OF_MONTH: return l.Day;
				case DAY_OF_YEAR: return l.DayOfYear;
				case DAY_OF_WEEK: return (int)l.DayOfWeek + 1;
				case DAY_OF_WEEK_IN_MONTH: return (l.Day - 1) / 7 + 1;
				case AM_PM: return l.Hour < 12 ? AM : PM;
				case HOUR: return l.Hour % 12;
				case HOUR_OF_DAY: return l.Hour;
				case MINUTE: return l.Minute;
				case SECOND: return l.Second;
				case MILLISECOND: return l.Millisecond;
				case ZONE_OFFSET: return zone.getRawOffset();
				case DST_OFFSET: return zone.getOffset(time) - zone.getRawOffset();
			}
			throw new java.lang.ArrayIndexOutOfBoundsException(java.lang.Integer.toString(field));
		}

		public void set(int field, int value)
		{
			global::System.DateTime l = local();
			switch (field)
			{
				case YEAR: l = l.AddYears(value - l.Year); break;
				case MONTH: l = l.AddMonths(value - (l.Month - 1)); break;
				case DAY_OF_MONTH: l = l.AddDays(value - l.Day); break;
				case DAY_OF_YEAR: l = l.AddDays(value - l.DayOfYear); break;
				case DAY_OF_WEEK: l = l.AddDays(value - ((int)l.DayOfWeek + 1)); break;
				case AM_PM: l = l.AddHours(12 * (value - (l.Hour < 12 ? 0 : 1))); break;
				case HOUR: l = l.AddHours(value - l.Hour % 12); break;
				case HOUR_OF_DAY: l = l.AddHours(value - l.Hour); break;
				case MINUTE: l = l.AddMinutes(value - l.Minute); break;
				case SECOND: l = l.AddSeconds(value - l.Second); break;
				case MILLISECOND: l = l.AddMilliseconds(value - l.Millisecond); break;
				default: return;
			}
			setLocal(l);
		}

		public void set(int year, int month, int date) => set(year, month, date, get(HOUR_OF_DAY), get(MINUTE), get(SECOND));

		public void set(int year, int month, int date, int hour, int minute) => set(year, month, date, hour, minute, get(SECOND));

		public void set(int year, int month, int date, int hour, int minute, int second)
		{
			setLocal(new global::System.DateTime(year, 1, 1).AddMonths(month).AddDays(date - 1).AddHours(hour).AddMinutes(minute).AddSeconds(second).AddMilliseconds(get(MILLISECOND)));
		}

		public virtual void add(int field, int amount)
		{
			global::System.DateTime l = local();
			switch (field)
			{
				case YEAR: l = l.AddYears(amount); break;
				case MONTH: l = l.AddMonths(amount); break;
				case WEEK_OF_YEAR: case WEEK_OF_MONTH: l = l.AddDays(7 * amount); break;
				case DAY_OF_MONTH: case DAY_OF_YEAR: case DAY_OF_WEEK: l = l.AddDays(amount); break;
				case HOUR: case HOUR_OF_DAY: time += amount * 3600000L; return;
				case MINUTE: time += amount * 60000L; return;
				case SECOND: time += amount * 1000L; return;
				case MILLISECOND: time += amount; return;
				default: return;
			}
			setLocal(l);
		}

		public void clear()
		{
			time = Date.fromDateTime(global::System.TimeZoneInfo.ConvertTimeToUtc(new global::System.DateTime(1970, 1, 1), zone.info));
		}

		public Date getTime() => new Date(time);

		public void setTime(Date date) => time = date.getTime();

		public TimeZone getTimeZone() => zone;

		public void setTimeZone(TimeZone value) => zone = value;

		public bool before(object when) => when is Calendar && time < ((Calendar)when).time;

		public bool after(object when) => when is Calendar && time > ((Calendar)when).time;

		public virtual object clone() => MemberwiseClone();

		public override bool Equals(object obj) => obj is Calendar && ((Calendar)obj).time == time;

		public override int GetHashCode() => (int)time ^ (int)(time >> 32);
	}
}
