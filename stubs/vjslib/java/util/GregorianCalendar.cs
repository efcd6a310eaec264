// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	[global::System.Serializable]
	public class GregorianCalendar : Calendar
	{
		public const int AD = 1;

		public GregorianCalendar() { }

		public GregorianCalendar(TimeZone zone) : base(zone) { }

		public GregorianCalendar(int year, int month, int date, int hour, int minute, int second) => set(year, month, date, hour, minute, second);
	}
}
