/*
 * Holds one operating-system user account as public fields with getter and setter pairs, and is
 * marked Serializable. Identity rests on userName alone: Equals compares only names and
 * GetHashCode hashes only the name, so two accounts that differ in every other field still match
 * in hash-based collections. Every constructor starts with renvonixUser set to true, and the copy
 * constructor then takes the source's value. Storage limits use a signed convention: any negative
 * input is stored as -1 and reported as not limited.
 */
namespace com.renvonix.os {
    using System;

[Serializable()]
public class Account {
		/// <summary>
		/// Levels the privilegeLevel field is meant to hold; nothing here checks that a stored or
		/// passed level is one of these three.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(28)]
public const int USER_PRIV_GUEST = 0;
		[com.ms.vjsharp.cor.JavaFlags(28)]
public const int USER_PRIV_USER = 1;
		[com.ms.vjsharp.cor.JavaFlags(28)]
public const int USER_PRIV_ADMIN = 2;
		[com.ms.vjsharp.cor.JavaFlags(28)]
private const long serialVersionUID = 1L;
		/// <summary>
		/// Fields are public, so code can change them directly and skip setters such as
		/// setStorageLimit along with its -1 normalisation.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
public string userName;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public string password;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public bool renvonixUser;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public bool disabled;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public java.util.Date passwordChangeDate;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public string comment;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public bool passwordNotRequired;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public bool cannotChangePassword;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public bool accountLocked;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public bool passwordExpired;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public bool passwordNeverExpires;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public string fullName;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public string userComment;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public string[] workstations;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public java.util.Date lastLogon;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public java.util.Date lastLogoff;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public bool accountExpires;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public java.util.Date accountExpirationDate;
		/// <summary>
		/// Any value of 0 or above counts as a limit; a new Account holds 0, so getStorageLimited
		/// reports true until setStorageLimit gets a negative number.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
public int storageLimit;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public int badPasswordCount;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public int numLogons;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public int countryCode;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public int codePage;
		[com.ms.vjsharp.cor.JavaFlags(4)]
public int privilegeLevel;
		
        /// <summary>
        /// All fields not listed here keep their defaults: null, false or 0. renvonixUser is always
        /// true.
        /// </summary>
        public Account (string userName, java.util.Date passwordChangeDate, int badPasswordCount, bool accountLocked, int numLogons, java.util.Date lastLogon, java.util.Date lastLogoff, int privilegeLevel)
        {
            this.renvonixUser = true;
            this.userName = userName;
            // The caller's Date objects are stored as given, not copied, so later changes to them
            // show through the getters.
            this.passwordChangeDate = passwordChangeDate;
            this.badPasswordCount = badPasswordCount;
            this.accountLocked = accountLocked;
            this.numLogons = numLogons;
            this.lastLogon = lastLogon;
            this.lastLogoff = lastLogoff;
            this.privilegeLevel = privilegeLevel;
        }
        /// <summary>
        /// Only the name is set; every other field keeps its default apart from renvonixUser.
        /// </summary>
        public Account (string userName)
        {
            this.renvonixUser = true;
            this.userName = userName;
        }
        /// <summary>
        /// Field-by-field copy of account, which must not be null or the first field read throws
        /// NullReferenceException. References are copied, not the objects they point to.
        /// </summary>
        public Account (com.renvonix.os.Account account)
        {
            // Overwritten below by the source's value, so the copy keeps the source's flag even
            // when it is false.
            this.renvonixUser = true;
            this.userName = account.userName;
            this.password = account.password;
            this.renvonixUser = account.renvonixUser;
            this.disabled = account.disabled;
            this.passwordChangeDate = account.passwordChangeDate;
            this.comment = account.comment;
            this.passwordNotRequired = account.passwordNotRequired;
            this.cannotChangePassword = account.cannotChangePassword;
            this.accountLocked = account.accountLocked;
            this.passwordExpired = account.passwordExpired;
            this.passwordNeverExpires = account.passwordNeverExpires;
            this.fullName = account.fullName;
            this.userComment = account.userComment;
            // The workstations array is shared with the source, so changing an element through
            // either account shows in both; the Date fields are shared the same way.
            this.workstations = account.workstations;
            this.lastLogon = account.lastLogon;
            this.lastLogoff = account.lastLogoff;
            this.accountExpires = account.accountExpires;
            this.accountExpirationDate = account.accountExpirationDate;
            this.storageLimit = account.storageLimit;
            this.badPasswordCount = account.badPasswordCount;
            this.numLogons = account.numLogons;
            this.countryCode = account.countryCode;
            this.codePage = account.codePage;
            this.privilegeLevel = account.privilegeLevel;
        }
	[com.ms.vjsharp.cor.JavaFlags(4)]
public Account ()
        {
            this.renvonixUser = true;
        }
        
        public override String ToString()
        {
            // Returns null when no name was set, as with the no-argument constructor.
            return this.userName;
        }
        
        public override bool Equals(System.Object that)
        {
        	com.renvonix.os.Account thatAccount;
            bool toReturn;
            // A null argument is not an Account, so it yields false; subclasses of Account pass
            // this test and are compared by name too.
            if (!(that is Account)) {
                toReturn = false;
            }
            else {
                thatAccount = ((com.renvonix.os.Account)that);
                // Only userName takes part; password, flags and dates are ignored.
                toReturn = com.ms.vjsharp.lang.StringImpl.equals(thatAccount.userName, this.userName);
            }
            return toReturn;
        }
        
        public override int GetHashCode()
        {
            // Hashes the same field that Equals compares, so equal accounts share a hash code.
            return com.ms.vjsharp.lang.StringImpl.hashCode(this.userName);
        }
        
        public virtual string getUserName()
        {
            return this.userName;
        }
        
        public virtual string getPassword()
        {
            return this.password;
        }
        
        /// <summary>
        /// Stores the string exactly as given, with no checks or changes.
        /// </summary>
        public virtual void setPassword(string password)
        {
            this.password = password;
        }
        
        public virtual bool getRenvonixUser()
        {
            return this.renvonixUser;
        }
        
        public virtual void setRenvonixUser(bool renvonixUser)
        {
            this.renvonixUser = renvonixUser;
        }
        
        public virtual string getComment()
        {
            return this.comment;
        }
        
        public virtual void setComment(string comment)
        {
            this.comment = comment;
        }
        
        public virtual bool getDisabled()
        {
            return this.disabled;
        }
        public virtual void setDisabled(bool disabled)
        {
            this.disabled = disabled;
        }
        /// <summary>
        /// Returns the stored Date itself, so a caller that changes it changes this account.
        /// </summary>
        public virtual java.util.Date getPasswordChangeDate()
        {
            return this.passwordChangeDate;
        }
        public virtual bool getAccountLocked()
        {
            return this.accountLocked;
        }
        /// <summary>
        /// Can only clear the locked flag. No setter sets it to true, so only a constructor or a
        /// direct field write can lock an account.
        /// </summary>
        public virtual void setAccountUnlocked()
        {
            if (this.accountLocked) {
                this.accountLocked = false;
            }
        }
        public virtual bool getPasswordExpired()
        {
            return this.passwordExpired;
        }
        public virtual void setPasswordExpired(bool passwordExpired)
        {
            this.passwordExpired = passwordExpired;
        }
        public virtual bool getPasswordNotRequired()
        {
            return this.passwordNotRequired;
        }
        public virtual void setPasswordNotRequired(bool passwordNotRequired)
        {
            this.passwordNotRequired = passwordNotRequired;
        }
        public virtual bool getPasswordNeverExpires()
        {
            return this.passwordNeverExpires;
        }
        public virtual void setPasswordNeverExpires(bool passwordNeverExpires)
        {
            this.passwordNeverExpires = passwordNeverExpires;
        }
        public virtual bool getCannotChangePassword()
        {
            return this.cannotChangePassword;
        }
        public virtual void setCannotChangePassword(bool cannotChangePassword)
        {
            this.cannotChangePassword = cannotChangePassword;
        }
        /// <summary>
        /// There is no setter; the count comes only from the full constructor, the copy constructor
        /// or a direct field write.
        /// </summary>
        public virtual int getBadPasswordCount()
        {
            return this.badPasswordCount;
        }
        public virtual string getFullName()
        {
            return this.fullName;
        }
        public virtual void setFullName(string fullName)
        {
            this.fullName = fullName;
        }
        public virtual string getUserComment()
        {
            return this.userComment;
        }
        public virtual void setUserComment(string userComment)
        {
            this.userComment = userComment;
        }
        public virtual java.util.Date getLastLogon()
        {
            return this.lastLogon;
        }
        public virtual java.util.Date getLastLogoff()
        {
            return this.lastLogoff;
        }
        public virtual int getLogonCount()
        {
            return this.numLogons;
        }
        public virtual bool getAccountExpires()
        {
            return this.accountExpires;
        }
        public virtual void setAccountExpires(bool accountExpires)
        {
            this.accountExpires = accountExpires;
        }
        public virtual java.util.Date getAccountExpirationDate()
        {
            return this.accountExpirationDate;
        }
        public virtual void setAccountExpirationDate(java.util.Date accountExpirationDate)
        {
            this.accountExpirationDate = accountExpirationDate;
        }
        public virtual bool getStorageLimited()
        {
            // Worked example: a storageLimit of 0 gives true, 500 gives true and -1 gives false.
            return ((this.storageLimit >= 0)? 1 : 0) != 0;
        }
        public virtual int getStorageLimit()
        {
            return this.storageLimit;
        }
        public virtual void setStorageLimit(int storageLimit)
        {
            // Every negative input collapses to -1; for example, -7 is stored as -1, while 0 and
            // above are kept as given.
            if (storageLimit < 0) {
                this.storageLimit = -(1);
            }
            else {
                this.storageLimit = storageLimit;
            }
        }
        public virtual int getCountryCode()
        {
            return this.countryCode;
        }
        public virtual void setCountryCode(int countryCode)
        {
            this.countryCode = countryCode;
        }
        public virtual int getCodePage()
        {
            return this.codePage;
        }
        public virtual void setCodePage(int codePage)
        {
            this.codePage = codePage;
        }
        /// <summary>
        /// Returns the stored level unchanged; compare it with the USER_PRIV constants.
        /// </summary>
        public virtual int getWindowsPrivilegeLevel()
        {
            return this.privilegeLevel;
        }
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        virtual public System.Object MemberwiseClone()
        {
            // The runtime clone helper runs first. base.MemberwiseClone then makes a shallow copy,
            // so the clone shares workstations, Dates and strings with this account.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
}
}
