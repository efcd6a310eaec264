using System;

namespace com.renvonix.admin
{
	/// <summary>
	/// Models an assistant group as a bound user whose user name is the group name.
	/// </summary>
	public class RenvonixAssistant : admin.BoundUser
	{
		/// <summary>
		/// All bits set, which equals -1; it lies outside the 0 to 3 range used by the other status
		/// values.
		/// </summary>
		public const int STATUS_NOT_ASSISTANT = (~0);
		public const int STATUS_HOLDING = 0;
		public const int STATUS_AVAILABLE = 1;
		public const int STATUS_BUSY = 2;
		public const int STATUS_NOT_AVAILABLE = 3;
		public const String DEFAULT_ASSISTANT = "Renvonix Assistant";
		private const long serialVersionUID = 3015624428950666857L;
		private readonly String groupName;
/*---------------------------------------- Constructors -----------------------------------------*/
/*----------------------------------------- Constructor -----------------------------------------*/
		public RenvonixAssistant(String groupName) : base(new com.renvonix.utils.User(groupName), "")
		{
			this.groupName = groupName;
		} //constructor
/*---------------------------------------- InstanceMethods --------------------------------------*/
		public virtual String getGroupName()
		{
			String dummy1 = null;
			dummy1 = this.groupName;
			return dummy1;
		} //method getGroupName
		// Needed for non-J# applications that dump stack traces. This is due to some updated string
		// rendering with the language
		public override String ToString()
		{
			String dummy2 = null;
			dummy2 = this.groupName;
			return dummy2;
		} //method ToString
	} //class RenvonixAssistant
} //namespace com.renvonix.admin
