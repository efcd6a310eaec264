// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	/// <summary>java.util.TimeZone over a System.TimeZoneInfo.</summary>
	[global::System.Serializable]
	public class TimeZone : java.lang.Cloneable, java.io.Serializable
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		public const int SHORT = 0;

		public const int LONG = 1;

		private static TimeZone defaultZone;

		internal readonly global::System.TimeZoneInfo info;

		private string id;

		protected TimeZone() : this(global::System.TimeZoneInfo.Local) { }

		internal TimeZone(global::System.TimeZoneInfo info)
		{
			this.info = info;
			id = info.Id;
		}

		public static TimeZone getDefault()
		{
			return defaultZone ?? new TimeZone(global::System.TimeZoneInfo.Local);
		}

		public virtual string getID() => id;

		public virtual void setID(string id) => this.id = id;

		private int? rawOffset;

		public virtual int getRawOffset() => rawOffset ?? (int)info.BaseUtcOffset.TotalMilliseconds;

		/// <summary>Sets the zone's standard offset from UTC, in milliseconds.</summary>
		public virtual void setRawOffset(int offsetMillis) => rawOffset = offsetMillis;

		/// <summary>The offset from UTC in milliseconds at the given UTC time, daylight saving included.</summary>
		public virtual int getOffset(long date) => (int)info.GetUtcOffset(Date.toDateTime(date)).TotalMilliseconds;

		public virtual bool useDaylightTime() => info.SupportsDaylightSavingTime;

		public virtual bool inDaylightTime(Date date) => info.IsDaylightSavingTime(Date.toDateTime(date.getTime()));

		public string getDisplayName() => info.DisplayName;

		public virtual object clone() => MemberwiseClone();
	}
}
