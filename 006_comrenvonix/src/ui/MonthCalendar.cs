/*
 * Holds the constants and per-instance settings of a month calendar: colours, date limits,
 * selection range and maximum, first day of week, scroll step, today's date, date-change handlers,
 * and separate lists of bolded dates. Only cloning and string conversion are implemented here.
 */
#pragma warning disable 109
namespace com.renvonix.ui
{
	using Calendar = java.util.Calendar;
	using Time = com.ms.wfc.app.Time;
	using Control = com.ms.wfc.ui.Control;
	using DateRangeEventHandler = com.ms.wfc.ui.DateRangeEventHandler;
	using Dimensions = com.ms.wfc.ui.Dimensions;
	using List = com.ms.wfc.util.List;
	using Color = com.ms.wfc.ui.Color;
	using Windows = com.ms.wfc.win32.Windows;

	public class MonthCalendar
	{
		/// <summary>The month calendar control's own colours, which a date picker's calendar starts with.</summary>
		public static readonly Color DEFAULT_FORE_COLOR = Color.WINDOWTEXT;
		public static readonly Color DEFAULT_TITLE_BACK_COLOR = Color.ACTIVECAPTION;
		public static readonly Color DEFAULT_TITLE_FORE_COLOR = Color.ACTIVECAPTIONTEXT;
		public static readonly Color DEFAULT_MONTH_BACK_COLOR = Color.WINDOW;
		public static readonly Color DEFAULT_TRAILING_FORE_COLOR = Color.GRAYTEXT;
		public const long DAYS_TO_1601 = 548229;
		public const long DAYS_TO_10000 = 3615900;
		private const int MINIMUM_ALLOC_SIZE = 12;
		private const int MONTHS_IN_YEAR = 12;
		private const int INSERT_WIDTH_SIZE = 6;
		private const int INSERT_HEIGHT_SIZE = 6;
		public const int DEFAULT_FIRST_DAY_OF_WEEK = 7;
		public const int DEFAULT_MAX_SELECTION_COUNT = 7;
		public const int DEFAULT_SCROLL_CHANGE = 1;
		/// <summary>
		/// Codes for three kinds of bolded date, one-off, yearly and monthly, which match the three
		/// date lists below.
		/// </summary>
		private const int UNIQUE_DATE = 0;
		private const int ANNUAL_DATE = 1;
		private const int MONTHLY_DATE = 2;
		private int mdsBuffer;
		private int mdsBufferSize;
		
		private Color titleBackColor;
		private Color titleForeColor;
		private Color trailingForeColor;
		/// <summary>
		/// Flags for the today line, the today circle and week numbers.
		/// </summary>
		private bool showToday;
		private bool showTodayCircle;
		private bool showWeekNumbers;
		private Dimensions dimensions;
		private int maxSelectionCount;
		private Time maxDate;
		private Time minDate;
		private int scrollChange;
		private Time todayDate;
		/// <summary>
		/// Start and end of the current selection, which can span up to maxSelectionCount days.
		/// </summary>
		private Time selectionStart;
		private Time selectionEnd;
		private int firstDayOfWeek;
		private bool updateBoldedDates;
		private int[] monthsOfYear;
		private int datesToBoldMonthly;
		private List arrayOfDates;
		private List annualArrayOfDates;
		private List monthlyArrayOfDates;
		/// <summary>
		/// Handlers for a changed date and a selected date range.
		/// </summary>
		private DateRangeEventHandler onDateChanged;
		private DateRangeEventHandler onDateSelected;
		
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
	}
}
