/*
 * Converts between Time and java.util.Date through a GregorianCalendar in the default time zone,
 * to the whole second.
 */
using System.Runtime;
using com.ms.wfc.app;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang;


namespace com.renvonix.utils
{
	public class TimeHelper
	{
		public static java.util.Date timeToDate(com.ms.wfc.app.Time time)
		{
			if (time == null)
			{
				return null;
			}
			// Time months run from 1 to 12 and calendar months from 0, so March (3) becomes 2.
			java.util.GregorianCalendar calendar = new java.util.GregorianCalendar(time.getYear(), time.getMonth() - 1, time.getDay(), time.getHour(), time.getMinute(), time.getSecond());
			return calendar.getTime();
		}
		public static com.ms.wfc.app.Time dateToTime(java.util.Date date)
		{
			// A null date gives a new default Time, while timeToDate turns a null Time into null.
			if (date == null)
			{
				return new com.ms.wfc.app.Time();
			}
			java.util.GregorianCalendar calendar = new java.util.GregorianCalendar();
			calendar.setTime(date);
			// Adds 1 back to the month; the date's milliseconds are not carried over.
			return new com.ms.wfc.app.Time(calendar.get(java.util.Calendar.YEAR), calendar.get(java.util.Calendar.MONTH) + 1, calendar.get(java.util.Calendar.DAY_OF_MONTH), calendar.get(java.util.Calendar.HOUR_OF_DAY), calendar.get(java.util.Calendar.MINUTE), calendar.get(java.util.Calendar.SECOND));
		}
		public TimeHelper()
		{
		}
		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
