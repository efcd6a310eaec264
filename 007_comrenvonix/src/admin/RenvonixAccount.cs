/*
 * Extends the OS-level Account with a server alias, repository and publishing flags, an
 * administrator flag, a privilege word and user properties. Constructors 1 and 2 take base data
 * from an existing Account or UserAccount, constructor 3 builds it from raw logon data, and
 * constructors 4 and 5 leave the added fields at their defaults. Cloning, through MemberwiseClone
 * and ICloneable.Clone, builds a new instance via constructor 1 with this object as the source
 * account, and toUserAccount converts back the other way.
 */
using System;

namespace com.renvonix.admin
{
	[Serializable]
	public class RenvonixAccount : com.renvonix.os.Account, System.ICloneable
	{
		/// <summary>
		/// Value 1, a single bit; nothing in this class tests it against userPrivileges.
		/// </summary>
		public const long PRIVILEGE_CAN_CREATE_ACCOUNTS = 1L;
		private const long serialVersionUID = 1L;
		private String serverAlias;
		private bool serverRepository;
		private bool publishedToAll;
		private bool administrator;
		/// <summary>
		/// Stored and returned as a raw long; setUserPrivileges replaces the whole value rather
		/// than setting single bits.
		/// </summary>
		private long userPrivileges;
		/// <summary>
		/// Held by reference: the setter, the getter and the constructors store and return the same
		/// object that was passed in.
		/// </summary>
		private UserProperties userProperties;
/*---------------------------------------- Constructors -----------------------------------------*/
/*--------------------------------------- Constructor 1 -----------------------------------------*/
		public RenvonixAccount(com.renvonix.os.Account account, String serverAlias, bool serverRepository, bool publishedToAll, bool administrator, long userPrivileges, UserProperties userProperties) : base(account)
		{
			this.serverAlias = serverAlias;
			this.serverRepository = serverRepository;
			this.administrator = administrator;
			this.userPrivileges = userPrivileges;
			this.userProperties = userProperties;
			// publishedToAll is not needed in the server which does not implement this method
		} //constructor
/*--------------------------------------- Constructor 2 -----------------------------------------*/
		public RenvonixAccount(com.renvonix.os.UserAccount userAccount, bool renvonixUser, String serverAlias, bool serverRepository, bool publishedToAll, bool administrator, long userPrivileges, UserProperties userProperties) : base(userAccount.toAccount())
		{
			this.serverAlias = serverAlias;
			// renvonixUser is not declared in this class, so this sets an inherited field; only
			// this constructor takes it.
			this.renvonixUser = renvonixUser;
			this.serverRepository = serverRepository;
			this.administrator = administrator;
			this.userPrivileges = userPrivileges;
			this.userProperties = userProperties;
			// publishedToAll is not needed in the server which does not implement this method
		} //constructor
/*--------------------------------------- Constructor 3 -----------------------------------------*/
		public RenvonixAccount(String userName, java.util.Date passwordChangeDate, int badPasswordCount, bool accountLocked, int numLogons, java.util.Date lastLogon, java.util.Date lastLogoff, int userPrivilegeLevel, String serverAlias, bool serverRepository, bool publishedToAll, bool administrator) : base(userName, passwordChangeDate, badPasswordCount, accountLocked, numLogons, lastLogon, lastLogoff, userPrivilegeLevel)
		{
			// userPrivileges and userProperties are not set by this constructor and stay 0 and
			// null.
			this.serverAlias = serverAlias;
			this.serverRepository = serverRepository;
			this.publishedToAll = publishedToAll;
			this.administrator = administrator;
		} //constructor
/*--------------------------------------- Constructor 4 -----------------------------------------*/
		public RenvonixAccount(String userName) : base(userName)
		{
		} //constructor
/*--------------------------------------- Constructor 5 -----------------------------------------*/
		// kept because some (old) serializer is barking. I'm afraid to erase it
		public RenvonixAccount()
		{
		} //constructor
/*---------------------------------------- InstanceMethods --------------------------------------*/
		public virtual String getServerAlias()
		{
			String dummy1 = null;
			dummy1 = this.serverAlias;
			return dummy1;
		} //method getServerAlias
		public virtual long getUserPrivileges()
		{
			long dummy2 = 0;
			dummy2 = this.userPrivileges;
			return dummy2;
		} //method getUserPrivileges
		public virtual UserProperties getUserProperties()
		{
			UserProperties dummy3 = default(UserProperties);
			dummy3 = this.userProperties;
			return dummy3;
		} //method getUserProperties
		public virtual void setUserProperties(UserProperties userProperties)
		{
			this.userProperties = userProperties;
		} //method setUserProperties
		public virtual void setServerAlias(String serverAlias)
		{
			this.serverAlias = serverAlias;
		} //method setServerAlias
		public virtual bool getServerRepository()
		{
			bool dummy4 = false;
			dummy4 = this.serverRepository;
			return dummy4;
		} //method getServerRepository
		public virtual void setServerRepository(bool serverRepository)
		{
			this.serverRepository = serverRepository;
		} //method setServerRepository
		public virtual bool getPublishedToAll()
		{
			bool dummy5 = false;
			dummy5 = this.publishedToAll;
			return dummy5;
		} //method getPublishedToAll
		public virtual void setPublishedToAll(bool publishedToAll)
		{
			this.publishedToAll = publishedToAll;
		} //method setPublishedToAll
		public virtual bool getAdministrator()
		{
			bool dummy6 = false;
			dummy6 = this.administrator;
			return dummy6;
		} //method getAdministrator
		public virtual void setAdministrator(bool administrator)
		{
			this.administrator = administrator;
		} //method setAdministrator
		public override Object MemberwiseClone()
		{
			Object dummy7 = null;
			// Passes this as the source Account for base(account) and hands over userProperties by
			// reference, so the clone and the original share one UserProperties object.
			RenvonixAccount clone = new RenvonixAccount(this, this.serverAlias, this.serverRepository, this.publishedToAll, this.administrator, this.userPrivileges, this.userProperties);
			dummy7 = clone;
			return dummy7;
		} //method MemberwiseClone
		public virtual void setUserPrivileges(long userPrivileges)
		{
			this.userPrivileges = userPrivileges;
		} //method setUserPrivileges
		public virtual com.renvonix.os.UserAccount toUserAccount()
		{
			com.renvonix.os.UserAccount dummy8 = default(com.renvonix.os.UserAccount);
			// Builds the UserAccount from this object through the UserAccount constructor;
			// constructor 2 calls toAccount on one to go the other way.
			com.renvonix.os.UserAccount result = new com.renvonix.os.UserAccount(this);
			dummy8 = result;
			return dummy8;
		} //method toUserAccount

		object System.ICloneable.Clone()
		{
			// Routes the interface call to the MemberwiseClone override, so both give a
			// RenvonixAccount built by constructor 1.
			return MemberwiseClone();
		}
	} //class RenvonixAccount
} //namespace com.renvonix.admin
