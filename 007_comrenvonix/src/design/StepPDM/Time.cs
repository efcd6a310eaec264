/*
 * Stores a time of day as integer hour, minute and second plus a TimeZone, and converts it to and
 * from text: ToString writes hour:minute:second, and update reads the same colon-separated form
 * back. MemberwiseClone deep-copies the zone, so a cloned time can be changed on its own.
 */
namespace com.renvonix.design.StepPDM
{
	using System;
	using cor = com.ms.vjsharp.cor;
	using lang = com.ms.vjsharp.lang;
	[Serializable]
	public class Time:ICloneable
	{
		// compile-time: implements java.io.Serializable
		
		public Time(int second, int minute, int hour, TimeZone zone)
		{
			this.second = second;
			this.minute = minute;
			this.hour = hour;
			this.zone = zone;
		}
		
		public virtual System.Object MemberwiseClone()
		{
			try
			{
				lang.ObjectImpl.clone(this);
				
				Time _copy = (Time) base.MemberwiseClone();
				_copy.second = second;
				_copy.minute = minute;
				_copy.hour = hour;
				// zone is cloned, so the copy's TimeZone is a separate object.
				_copy.zone = (TimeZone) zone.MemberwiseClone();
				return _copy;
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				throw new java.lang.InternalError(e.ToString());
			}
		}
		
		// getter methods
		
		public virtual int getMinute()
		{
			return minute;
		}
		
		public virtual int getHour()
		{
			return hour;
		}
		
		public virtual int getSecond()
		{
			return second;
		}
		
		public virtual TimeZone getTimeZone()
		{
			return zone;
		}
		
		// setter methods
		
		public virtual void  setHour(int hour)
		{
			this.hour = hour;
		}
		
		public virtual void  setMinute(int minute)
		{
			this.minute = minute;
		}
		
		public virtual void  setSecond(int second)
		{
			this.second = second;
		}
		
		public override System.String ToString()
		{
			// Numbers are written without zero padding: hour 9, minute 5 and second 7 give 9:5:7.
			return new java.lang.StringBuffer().append(java.lang.Integer.toString(getHour())).append(":").append(java.lang.Integer.toString(getMinute())).append(":").append(java.lang.Integer.toString(second)).ToString();
		}
		
		// update methods
		
		public virtual void  update(System.String timeString)
		{
			// Tokens are read in the order hour, minute, second, and any further tokens are
			// ignored. A missing token or non-numeric text throws partway through, and the fields
			// set before that point keep their new values.
			java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(timeString, ":");
			System.String _hour = tokenizer.nextToken();
			setHour(new java.lang.Integer(_hour).intValue());
			System.String _minute = tokenizer.nextToken();
			setMinute(new java.lang.Integer(_minute).intValue());
			System.String _second = tokenizer.nextToken();
			second = new java.lang.Integer(_second).intValue();
		}

		private int second;
		private int minute;
		private int hour;
		private TimeZone zone;

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}
