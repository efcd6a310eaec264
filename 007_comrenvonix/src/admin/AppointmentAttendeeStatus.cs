/*
 * Pairs an attendee with answer bits held by CalendarObject; equality and hashing depend on the
 * user alone, so two statuses for one user match whatever their bits.
 */
using System;

namespace com.renvonix.admin
{
	public class AppointmentAttendeeStatus : CalendarObject
	{
		public const int ACCEPTED = 1;
		public const int REJECTED = 2;
		public const int CONFLICTS = 256;
		public const int TENTATIVE = 4096;
		/// <summary>
		/// ANSWER_MASK 255 covers ACCEPTED and REJECTED but not CONFLICTS 256 or TENTATIVE 4096;
		/// for example, attributes 257 masked with 255 gives 1, accepted.
		/// </summary>
		public const int ANSWER_MASK = 255;
		/// <summary>
		/// RESERVED_MASK 65535 spans all four flags above.
		/// </summary>
		public const int RESERVED_MASK = 65535;
		private const long serialVersionUID = 4L;
		private readonly BoundUser user;
/*---------------------------------------- Constructors -----------------------------------------*/
/*----------------------------------------- Constructor -----------------------------------------*/
		public AppointmentAttendeeStatus(BoundUser user, int attributes) : base(attributes)
		{
			this.user = user;
		} //constructor
/*---------------------------------------- InstanceMethods --------------------------------------*/
		public override bool Equals(Object that)
		{
			bool dummy1 = false;
			if (!(that is AppointmentAttendeeStatus))
				dummy1 = false;
			else
			{
				AppointmentAttendeeStatus status = (AppointmentAttendeeStatus) that;
				// Attribute bits are not compared here, which matches GetHashCode, since it also
				// uses only the user.
				dummy1 = status.user.Equals(this.user);
			}
			return dummy1;
		} //method Equals
		public virtual BoundUser getUser()
		{
			BoundUser dummy2 = default(BoundUser);
			dummy2 = this.user;
			return dummy2;
		} //method getUser
		public override int GetHashCode()
		{
			int dummy3 = 0;
			dummy3 = this.user.GetHashCode();
			return dummy3;
		} //method GetHashCode
	} //class AppointmentAttendeeStatus
} //namespace com.renvonix.admin
