/*
 * A snapshot of a user's presence: the user, a packed status bit field and the user's properties.
 * The low two bits hold the basic status, the bits 16 to 64 hold the extended status, and higher
 * bits hold flags such as contact and blocked. The accessor methods mask out each part. Equality
 * and hashing use only the user, so two snapshots of the same user with different statuses are
 * equal.
 */
namespace com.renvonix.admin
{
    [System.Serializable]
    public sealed class UserStatus
    {
        public const int STATUS_UNKNOWN = 0;
        public const int STATUS_OFFLINE = 1;
        public const int STATUS_ONLINE = 2;
        public const int STATUS_MASK = 3;
        public const int EX_STATUS_BUSY = 16;
        public const int EX_STATUS_AWAY = 32;
        public const int EX_STATUS_APPEAR_OFFLINE = 64;
        public const int EX_STATUS_MASK = 112;
        public const int USER_STATUS_MASK = 115;		// STATUS_MASK | EX_STATUS_MASK
		
		/// <summary>
		/// These flag bits start above USER_STATUS_MASK, so they do not overlap the status parts.
		/// </summary>
		public const int IS_CONTACT = 256;
		public const int IS_BLOCKED = 512;
		public const int ADDED_ME_TO_CONTACTS = 1024;
		public const int CONTROL_REMOVE = 4096;
		public const int ACTION_LOGGED_ON = 8192;
		
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const long serialVersionUID = 4873034894431116625L;
		public readonly BoundUser user;
		public readonly System.Int32 status;
		public readonly UserProperties userProperties;
		
		public UserStatus(BoundUser user, int status, UserProperties userProperties)
		{
			this.user = user;
			this.status = status;
			this.userProperties = userProperties;
		}
		
		/// <summary>
		/// Starts with status 0, meaning STATUS_UNKNOWN with no extended status or flags, and an
		/// empty property collection.
		/// </summary>
		public UserStatus(BoundUser user):this(user, 0, new UserProperties())
		{
		}
		public override System.Boolean Equals(System.Object that)
		{
            bool b;
            if (!(that is UserStatus))
            {
                b = false;
            }
            else
            {
                UserStatus us = (UserStatus)that;
                b = us.user.Equals(user);
            }
            return b;
		}
		public override System.Int32 GetHashCode()
		{
			return user.GetHashCode();
		}
		public int getExtendedStatus()
		{
			// Example: status 290 (ONLINE 2 + AWAY 32 + IS_CONTACT 256) gives extended status 32,
			// status 2 and isContact true.
			return status & EX_STATUS_MASK;
		}
		public int getStatus()
		{
			return status & STATUS_MASK;
		}
		public bool isBlocked()
		{
			return new java.lang.Integer(status & IS_BLOCKED).intValue() != 0;
		}
		public bool isContact()
		{
			return new java.lang.Integer(status & IS_CONTACT).intValue() != 0;
		}
		public bool isOffline()
		{
			// Tests the STATUS_OFFLINE bit directly instead of comparing getStatus with it.
			return new java.lang.Integer(status & STATUS_OFFLINE).intValue() != 0;
		}
		public bool isOnline()
		{
			return new java.lang.Integer(status & STATUS_ONLINE).intValue() != 0;
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
