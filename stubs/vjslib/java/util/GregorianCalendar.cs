// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	[global::System.Serializable]
	public class GregorianCalendar : Calendar
	{
		public const int BC = 0, AD = 1;

		public GregorianCalendar() { }

		public GregorianCalendar(TimeZone zone) : base(zone) { }

		public GregorianCalendar(int year, int month, int date) => set(year, month, date, 0, 0, 0);

		public GregorianCalendar(int year, int month, int date, int hour, int minute) => set(year, month, date, hour, minute, 0);

		public GregorianCalendar(int year, int month, int date, int hour, int minute, int second) => set(year, month, date, hour, minute, second);

		public bool isLeapYear(int year) => global::System.DateTime.IsLeapYear(year);
	}
}
