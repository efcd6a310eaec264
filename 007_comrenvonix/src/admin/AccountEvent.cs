/*
 * Describes an account change for clients: type holds one of the three TYPE_ codes (add, remove,
 * update), and users holds the accounts it touches.
 */
namespace com.renvonix.admin
{
	public class AccountEvent : ClientEvent
	{
		public const int TYPE_ADD_ACCOUNT = 0;
		public readonly int type;
		public readonly BoundUser[] users;
		public const int TYPE_REMOVE_ACCOUNT = 1;
		public const int TYPE_UPDATE_ACCOUNT = 2;
		public AccountEvent(int type, BoundUser[] users, bool isInitializationEvent) : base(isInitializationEvent)
		{
			this.type = type;
			this.users = users;
		}
	} //class AccountEvent
} //namespace com.renvonix.admin
