/*
 * Calendar object that adds a reminder time in minutes to the attributes passed up to
 * CalendarObject; the parameterless constructor leaves minutes at 0.
 */
namespace com.renvonix.admin
{
	public class Reminder : CalendarObject
	{
		/*=====================================================================*/
		public const int			EXPIRED				= 1;
		public const int			RESERVED_MASK		= 0xFFFF;

		private const long			serialVersionUID	= 4;

		/*=====================================================================*/
		private int					minutes;

		/*=====================================================================*/
		public Reminder(int attributes, int minutes) : base(attributes)
		{
			this.minutes			= minutes;
		}

		public Reminder()
		{
		}

		public virtual int Minutes
		{
			// The Minutes property and getMinutes read the same field, so either one returns the
			// value set through the setter or the constructor.
			get { return this.minutes;		}
			set { this.minutes = value;		}
		}

		public virtual int getMinutes()
		{
			return this.minutes;
		}
	}

}
