/*
 * Formats Time values as text in the current Localizer locale through the Windows GetDateFormat
 * and GetTimeFormat functions; toLocalizedTime uses the locale's own time format string. Each
 * method serializes on classLock.
 */
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using com.ms.win32;
using com.ms.wfc.app;
using com.renvonix.executive.locale;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang;


namespace com.renvonix.utils
{
	public class TimeFormatter
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(0x800A)]
		private static java.lang.Class classLock = java.lang.Class.FromType(typeof(TimeFormatter));
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static string formatDate(com.ms.wfc.app.Time time, string customFormat)
		{
			lock (classLock)
			{
				java.lang.StringBuffer buffer = new java.lang.StringBuffer(260);
				// Passes the locale's LCID, flags 0 and the customFormat picture; the text is read
				// back from a 260-character buffer.
				Kernel32.GetDateFormat(Localizer.getLocale().getLCID(), 0, time.toSystemTime(), customFormat, buffer, 260);
				return buffer.ToString();
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static string formatTime(com.ms.wfc.app.Time time, string customFormat)
		{
			lock (classLock)
			{
				java.lang.StringBuffer buffer = new java.lang.StringBuffer(260);
				Kernel32.GetTimeFormat(Localizer.getLocale().getLCID(), 0, time.toSystemTime(), customFormat, buffer, 260);
				return buffer.ToString();
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static string toLocalizedTime(com.ms.wfc.app.Time time)
		{
			lock (classLock)
			{
				// Taking classLock again inside formatTime is allowed because the monitor is
				// re-entrant.
				return formatTime(time, Localizer.getLocale().getTimeFormatString());
			}
		}
		public TimeFormatter()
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
