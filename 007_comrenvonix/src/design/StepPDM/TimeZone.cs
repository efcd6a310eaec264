namespace com.renvonix.design.StepPDM
{
	using System;
	using cor = com.ms.vjsharp.cor;
	using lang = com.ms.vjsharp.lang;
	using util = java.util;
	[Serializable]
	public class TimeZone:ICloneable
	{
		// compile-time: implements java.io.Serializable
		// aggregate functionality for both STEP's time_zone entity
		// and Java's java.util.TimeZone entity
		public const System.String BEHIND_SENSE = "behind";
		public const System.String AHEAD_SENSE = "ahead";
		
		/// <summary>
		/// Sense is expected to be BEHIND_SENSE or AHEAD_SENSE; any other value is treated as ahead
		/// by getJavaTimeZone.
		/// </summary>
		public TimeZone(int hourOffset, int minuteOffset, System.String sense)
		{
			this.hourOffset = hourOffset;
			this.minuteOffset = minuteOffset;
			this.sense = sense;
		}
		
		//UPGRADE_NOTE: This constructor is used for converting java.util.TimeZone objects into com.renvonix.design.StepPDM.TimeZone objects. 'ms-help://MS.VSCC.2003/commoner/redir/redirect.htm?keyword="jlca1004_vjlrefinputParamjavaUtilTimeZone'
		public TimeZone(util.TimeZone javaTimeZone)
		{
			int javaOffset = javaTimeZone.getRawOffset();
			// A zero offset counts as ahead.
			sense = (javaOffset >= 0)?AHEAD_SENSE:BEHIND_SENSE;
			if (javaOffset < 0)
				javaOffset = - javaOffset;
			// Milliseconds to whole minutes, truncating seconds; e.g. 19800000 ms gives 330
			// minutes, which is 5 h 30 min.
			int minutes = javaOffset / (1000 * 60); //get # of minutes out
			hourOffset = minutes / 60; //get # of hours out 
			minuteOffset = minutes - (hourOffset * 60); //get difference
		}
		
		public virtual System.Object MemberwiseClone()
		{
			try
			{
                lang.ObjectImpl.clone(this);

				TimeZone _copy = (TimeZone) base.MemberwiseClone();
				_copy.hourOffset = hourOffset;
				_copy.minuteOffset = minuteOffset;
				_copy.sense = lang.StringImpl.createString(sense);
				return _copy;
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				throw new java.lang.InternalError(e.ToString());
			}
		}
		
		// getter methods
		
		public virtual int getHourOffset()
		{
			return hourOffset;
		}
		
		//UPGRADE_NOTE: This method returns a java.util.TimeZone object which can be converted into a STEP time zone. 'ms-help://MS.VSCC.2003/commoner/redir/redirect.htm?keyword="jlca1005_vjlrefresultjavaUtilTimeZone'
		public virtual util.TimeZone getJavaTimeZone()
		{
			// setRawOffset is applied to the object returned by getDefault, so only the raw offset
			// is set from this record and the zone's ID and daylight rules stay as returned.
			util.TimeZone javaTimeZone = util.TimeZone.getDefault();
			// E.g. 5 h 30 min gives (5*60+30)*60*1000 = 19800000 ms, negated when sense is behind.
			int offsetMillis = (hourOffset * 60 + minuteOffset) * 60 * 1000;
			if (lang.StringImpl.equals(BEHIND_SENSE, sense))
				offsetMillis *= - 1;
			javaTimeZone.setRawOffset(offsetMillis);
			return javaTimeZone;
		}
		
		public virtual int getMinuteOffset()
		{
			return minuteOffset;
		}
		
		public virtual System.String getSense()
		{
			return sense;
		}
		
		[cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return lang.ObjectImpl.jloToString(this);
		}

		private int hourOffset;
		private int minuteOffset;
		private System.String sense;

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}
