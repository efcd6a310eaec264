/*
 * Describes one right through a name, two description strings and a mask bit, all set only in the
 * constructor; equality and text form both come from the name.
 */
namespace com.renvonix.admin
{
	public class Right
	{
		private string				name;
		private string				accessDescription;
		private string				notificationDescription;
		private long				maskBit;

		public Right
		(
			string	name,
			string	accessDescription,
			string	notificationDescription,
			long	maskBit
		)
		{
			this.name					= name;
			this.accessDescription		= accessDescription;
			this.notificationDescription = notificationDescription;
			this.maskBit				= maskBit;
		}

		public override bool Equals(object that)
		{
			// Equality compares names only, case-sensitively, so rights with the same name but
			// different mask bits are equal. A null or non-Right argument gives false.
			return that is Right ? com.ms.vjsharp.lang.StringImpl.equals(((Right) that).name, name) : false;
		}

		public virtual string getAccessDescription()
		{
			return accessDescription;
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual long getMaskBit()
		{
			return maskBit;
		}

		public virtual string getNotificationDescription()
		{
			return notificationDescription;
		}

		public override string ToString()
		{
			return name;
		}
	}

}
