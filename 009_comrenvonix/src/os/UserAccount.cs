/*
 * Holds a read-only, serializable snapshot of a user account and converts it to and from the
 * Account type. The constructor taking an Account copies its properties and folds five of its
 * booleans into the flags bit field through makeFlags. toAccount unpacks those bits into a new
 * Account. cannotChangePassword and isEnabled each read one bit of flags.
 */
namespace com.renvonix.os
{
	[System.Serializable()]
	public class UserAccount
	{
		/// <summary>
		/// Each field is assigned only in the main constructor and can't change afterward.
		/// </summary>
		public readonly System.String userName;
		public readonly System.String password;
		public readonly java.util.Date passwordLastChangedAt;
		/// <summary>
		/// One of the USER_PRIV_* levels, taken from Account.privilegeLevel.
		/// </summary>
		public readonly System.Int32 privilege;
		/// <summary>
		/// An OR of FLAG_* bits built by makeFlags.
		/// </summary>
		public readonly System.Int32 flags;
		public readonly System.String fullName;
		public readonly System.String comment;
		public readonly System.String userComment;
		public readonly java.util.Date lastLogonAt;
		public readonly java.util.Date lastLogoffAt;
		public readonly java.util.Date accountExpiresAt;
		public readonly System.Int32 storageLimit;
		public readonly System.Int32 badPasswordCount;
		public readonly System.Int32 numberOfLogons;
		public readonly System.Int32 countryCode;
		public readonly System.Int32 codePage;
		public readonly System.Boolean hasPasswordExpired;

		private const System.Int64 serialVersionUID = 1L;
		/// <summary>
		/// Privilege levels stored in privilege and passed unchanged to the Account built by
		/// toAccount.
		/// </summary>
		public const System.Int32 USER_PRIV_GUEST = 0;
		public const System.Int32 USER_PRIV_USER = 1;
		public const System.Int32 USER_PRIV_ADMIN = 2;

		/// <summary>
		/// Distinct powers of two, so they combine without overlap. For example, disabled and
		/// locked out gives 1 | 16 = 17.
		/// </summary>
		public const System.Int32 FLAG_DISABLED = 1;
		public const System.Int32 FLAG_PASSWORD_NEVER_EXPIRES = 2;
		public const System.Int32 FLAG_CANT_CHANGE_PASSWORD = 4;
		public const System.Int32 FLAG_PASSWORD_NOT_REQUIRED = 8;
		public const System.Int32 FLAG_LOCKOUT = 16;
		
		
		
		
		
		/// <summary>
		/// Stores every argument as given, with no checks. Null strings and dates are kept as null.
		/// </summary>
		public UserAccount(System.String userName, System.String password, java.util.Date passwordLastChangedAt, System.Int32 privilege, System.Int32 flags, System.String fullName, System.String comment, System.String userComment, java.util.Date lastLogonAt, java.util.Date lastLogoffAt, java.util.Date accountExpiresAt, System.Int32 storageLimit, System.Int32 badPasswordCount, System.Int32 numberOfLogons, System.Int32 countryCode, System.Int32 codePage, System.Boolean hasPasswordExpired)
		{
			this.userName = userName;
			this.password = password;
			this.passwordLastChangedAt = passwordLastChangedAt;
			this.privilege = privilege;
			this.flags = flags;
			this.fullName = fullName;
			this.comment = comment;
			this.userComment = userComment;
			this.lastLogonAt = lastLogonAt;
			this.lastLogoffAt = lastLogoffAt;
			this.accountExpiresAt = accountExpiresAt;
			this.storageLimit = storageLimit;
			this.badPasswordCount = badPasswordCount;
			this.numberOfLogons = numberOfLogons;
			this.countryCode = countryCode;
			this.codePage = codePage;
			this.hasPasswordExpired = hasPasswordExpired;
		}
		/// <summary>
		/// account must not be null. All arguments, makeFlags included, are evaluated before the
		/// main constructor runs.
		/// </summary>
		public UserAccount(Account account)
			: this(account.userName, account.password, account.getPasswordChangeDate(), account.privilegeLevel, com.renvonix.os.UserAccount.makeFlags(account), account.fullName, account.comment, account.userComment, account.getLastLogon(), account.getLastLogoff(), account.getAccountExpirationDate(), account.storageLimit, account.badPasswordCount, account.getLogonCount(), account.countryCode, account.codePage, account.getPasswordExpired())
		{
		}
		
		
		public virtual Account toAccount()
		{
			// The lockout bit goes through Account's constructor, and the other flag bits are
			// applied through setters below.
			Account theAccount = new Account(this.userName, this.passwordLastChangedAt, this.badPasswordCount, (this.flags & com.renvonix.os.UserAccount.FLAG_LOCKOUT) != 0, this.numberOfLogons, this.lastLogonAt, this.lastLogoffAt, this.privilege);
			theAccount.setDisabled((this.flags & com.renvonix.os.UserAccount.FLAG_DISABLED) != 0);
			theAccount.setPasswordNotRequired((this.flags & com.renvonix.os.UserAccount.FLAG_PASSWORD_NOT_REQUIRED) != 0);
			theAccount.setCannotChangePassword((this.flags & com.renvonix.os.UserAccount.FLAG_CANT_CHANGE_PASSWORD) != 0);
			theAccount.setPasswordExpired(this.hasPasswordExpired);
			theAccount.setPasswordNeverExpires((this.flags & com.renvonix.os.UserAccount.FLAG_PASSWORD_NEVER_EXPIRES) != 0);
			theAccount.setFullName(this.fullName);
			theAccount.setComment(this.comment);
			theAccount.setUserComment(this.userComment);
			// A null expiry date is taken to mean the account does not expire.
			theAccount.setAccountExpires(this.accountExpiresAt != null);
			theAccount.setAccountExpirationDate(this.accountExpiresAt);
			theAccount.setStorageLimit(this.storageLimit);
			theAccount.setCountryCode(this.countryCode);
			theAccount.setCodePage(this.codePage);
			return theAccount;
		}

        [com.ms.vjsharp.cor.JavaFlags(8)]
		public static System.Int32 makeFlags(Account account)
		{
			// Starts from 0 and sets one bit per true property. Example: a disabled account with a
			// non-expiring password gives 1 | 2 = 3.
			System.Int32 flags = 0;
			if (account.disabled)
				flags |= com.renvonix.os.UserAccount.FLAG_DISABLED;
			if (account.getPasswordNeverExpires())
				flags |= com.renvonix.os.UserAccount.FLAG_PASSWORD_NEVER_EXPIRES;
			if (account.cannotChangePassword)
				flags |= com.renvonix.os.UserAccount.FLAG_CANT_CHANGE_PASSWORD;
			if (account.getPasswordNotRequired())
				flags |= com.renvonix.os.UserAccount.FLAG_PASSWORD_NOT_REQUIRED;
			if (account.accountLocked)
				flags |= com.renvonix.os.UserAccount.FLAG_LOCKOUT;
            return flags;
		}
		
		
		/// <summary>
		/// True when bit 4 is set. Flags of 3 give false, and flags of 12 give true.
		/// </summary>
		public virtual System.Boolean cannotChangePassword()
		{
			System.Boolean _temp0;
			if ((this.flags & com.renvonix.os.UserAccount.FLAG_CANT_CHANGE_PASSWORD) == 0)
				_temp0 = false;
			else
				_temp0 = true;
            return _temp0;
		}
		
		
		/// <summary>
		/// False when bit 1 is set. Flags of 17 give false, and flags of 16 give true.
		/// </summary>
		public virtual System.Boolean isEnabled()
		{
			System.Boolean _temp0;
			if ((this.flags & com.renvonix.os.UserAccount.FLAG_DISABLED) != 0)
				_temp0 = false;
			else
				_temp0 = true;
            return _temp0;
		}
		
		/// <summary>
		/// A shallow copy: the Date and string fields are shared with the original.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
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
