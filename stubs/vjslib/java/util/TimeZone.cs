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

		/// <summary>The zone of the id ("GMT", "UTC", "GMT+hh:mm", or a system zone id); GMT when unknown, as in Java.</summary>
		public static TimeZone getTimeZone(string id)
		{
			if (id == "GMT" || id == "UTC")
			{
				return new TimeZone(global::System.TimeZoneInfo.Utc) { id = id };
			}
			if (id.StartsWith("GMT") && id.Length > 4)
			{
				string[] parts = id.Substring(4).Split(':');
				int h, m = 0;
				if (int.TryParse(parts[0], out h) && (parts.Length < 2 || int.TryParse(parts[1], out m)))
				{
					global::System.TimeSpan offset = new global::System.TimeSpan(h, m, 0);
					if (id[3] == '-')
					{
						offset = offset.Negate();
					}
					return new TimeZone(global::System.TimeZoneInfo.CreateCustomTimeZone(id, offset, id, id)) { id = id };
				}
			}
			try
			{
				return new TimeZone(global::System.TimeZoneInfo.FindSystemTimeZoneById(id));
			}
			catch (global::System.Exception)
			{
				return new TimeZone(global::System.TimeZoneInfo.Utc) { id = "GMT" };
			}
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

		public string getDisplayName(bool daylight, int style) => daylight ? info.DaylightName : info.StandardName;

		public virtual object clone() => MemberwiseClone();
	}
}
