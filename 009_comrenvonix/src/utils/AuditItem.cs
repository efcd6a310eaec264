namespace com.renvonix.utils
{
	using System;
	using com.ms.com;
	using com.ms.win32;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using java.io;
	using java.lang;
	using java.util;
	
	/**
	* This class encapsulates the auditing of transactional backend Native Code
	* functionality. An audit could be viewed as being a three part transaction.
	* The invocation of the Native Code - the response to successful completion, and
	* the response to unsuccessful completion.
	* 
	* @date Aug 2003
	*/
	[Serializable]
	public sealed class AuditItem
	{
		/**
		* The name of the method that is intended to be audited.
	 */

		public readonly string name;

		/**
		* The date and time of auditing intent.
	 */
		public readonly Date dateTime;

		/**
		* The instance id of the invoker.
	 */
		public readonly Guid instanceID;

		/**
		* The user of the system.
	 */
		public readonly User user;

		/**
		* The number indicating the resource usage.
	 */
		public readonly long amount;

		/**
		* The indication to whether the audit item is successful.
	 */
		public readonly bool success;

		/**
		* The error code as a message when unsuccessful.
	 */
		public readonly string message;

		/**
		* The serial version UID.
	 */
		private const long serialVersionUID = 4L;
		
		/**
		* Create instance of new audit item.
		* 
		* @param name The name of the audit.
		* @param dateTime The date and time of the audit.
		* @param instanceID The instance id of the audit object.
		* @param user The user.
		* @param amount The amount of resources used.
		* @param success The success indicator.
		* @param message The failure message.
	 */
		public AuditItem(string name, Date dateTime, Guid instanceID, User user, long amount, bool success, string message)
		{
			// All fields are readonly and set only here, so an item cannot change after it is
			// built.
			this.name = name;
			this.dateTime = dateTime;
			this.instanceID = instanceID;
			this.user = user;
			this.amount = amount;
			this.success = success;
			this.message = message;
		}

		[JavaFlags(0)]
		public bool isValid()
		{
			// Amount and success are not checked, because any value of them counts as valid.
			return name != null && dateTime != null && instanceID != null && user != null && message != null;
		}

		/**
		* Method return true if that is an instance of an Audit simply compares the
		* method names.
	 */
		public override bool Equals(object that)
		{
			bool temp;
			if (!(that is AuditItem))
			{
				temp = false;
			}
			else
			{
				AuditItem item = (AuditItem)that;
				// Equality compares the name only, so two items with the same name but different
				// users, times or outcomes are equal.
				temp = StringImpl.equals(item.name, name);
			}
			return temp;
		}

		/**
		* Method return an equivalent to the original Object method for hash code.
	 */
		public override int GetHashCode()
		{
			// The hash uses the name only, which keeps it consistent with Equals.
			return StringImpl.hashCode(name);
		}

		/**
		* Returns string representation of this auditing.
	 */
		public override string ToString()
		{
			// The string form is just the name, and is null when the name is null.
			return name;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

	} // AuditItem

} // com.renvonix.utils
