/*
 * Pairs a Date with a Time that carries a TimeZone. It is built either from a Java Calendar or
 * from the current clock through newDateTime, and getCalendar converts it back to a Calendar in
 * the stored zone. MemberwiseClone copies both parts so the clone can be edited independently, and
 * Approval and DateTimeAssignment depend on this for their deep copies.
 */
namespace com.renvonix.design.StepPDM
{
	[System.Serializable]
	public class DateTime:System.ICloneable
	{
		private Date date;
		private Time time;
		
		public DateTime(java.util.Calendar calendar)
		{
			// Calendar months are 0-based, so 1 is added to store a 1-based month. getCalendar
			// subtracts it again.
			date = new Date(calendar.get(java.util.Calendar.DATE), calendar.get(java.util.Calendar.MONTH) + 1, calendar.get(java.util.Calendar.YEAR));
        
			// Time takes seconds, minutes and hours in that order. HOUR_OF_DAY gives the 0 to 23
			// hour.
			time = new Time(calendar.get(java.util.Calendar.SECOND), calendar.get(java.util.Calendar.MINUTE), calendar.get(java.util.Calendar.HOUR_OF_DAY), new TimeZone(calendar.getTimeZone()));
		}
		
		public DateTime(Date date, Time time) : base()
		{
			
			this.date = date;
			this.time = time;
		}
		
		public static DateTime newDateTime()
		{
			// The date and time fields come from the app Time class, while the zone offset comes
			// from the default Java TimeZone at the current instant.
			com.ms.wfc.app.Time now = new com.ms.wfc.app.Time();
			java.util.TimeZone calendarTimeZone = java.util.TimeZone.getDefault();
        
			// The offset counts daylight saving. Its sign becomes the "ahead"/"behind" text,
			// and the magnitude is split into hours and minutes. For example, -19800000 ms gives
			// 330 minutes: behind, 5 h 30 min.
			int offsetInMillis = calendarTimeZone.getOffset(java.lang.System.currentTimeMillis());
			System.String sign = offsetInMillis >= 0 ? "ahead" : "behind";
			if (offsetInMillis < 0)
				offsetInMillis = - offsetInMillis;
			int offsetInMinutes = offsetInMillis / 60000;
			int offsetHours = offsetInMinutes / 60;
			int offsetMins = offsetInMinutes - offsetHours * 60;
        
			// The Date is built as day, month, year and the Time as second, minute, hour, matching
			// the constructor argument orders.
			return new DateTime(new Date(now.getDay(), now.getMonth(), now.getYear()), new Time(now.getSecond(), now.getMinute(), now.getHour(), new TimeZone(offsetHours, offsetMins, sign)));
		}
		
		/// <summary>
		/// Both date and time must be non-null, since each is cloned through a call on it.
		/// </summary>
		public virtual System.Object MemberwiseClone()
		{
			try
			{
				DateTime clone = (DateTime) base.MemberwiseClone();
				clone.date = (Date) this.date.MemberwiseClone();
				clone.time = (Time) this.time.MemberwiseClone();
				return clone;
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				throw new java.lang.InternalError(e.ToString());
			}
		}
		
		public virtual java.util.Calendar getCalendar()
		{
			java.util.Calendar cal = java.util.Calendar.getInstance();
			// cal.set replaces only the fields it names. The millisecond field keeps the value
			// that getInstance gave it.
			cal.setTimeZone(this.time.getTimeZone().getJavaTimeZone());
			// Month's are 0 based.
			cal.set(date.getYear(), date.getMonth()-1, date.getDay(), time.getHour(), time.getMinute(), time.getSecond());
			return cal;
		}
		
		public virtual Date getDate()
		{
			return date;
		}
		
		public virtual Time getTime()
		{
			return time;
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override System.String ToString()
		{
			return base.ToString();
		}

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}
