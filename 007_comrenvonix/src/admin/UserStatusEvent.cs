/*
 * A client event carrying a batch of user status snapshots and an event type, with TYPE_UPDATE as
 * the only type defined here; the initialization flag goes to the ClientEvent base.
 */
namespace com.renvonix.admin
{
	public class UserStatusEvent:ClientEvent
	{
		public const int TYPE_UPDATE = 0;
        public readonly System.Int32 type;
		public readonly UserStatus[] userStatusList;

		public UserStatusEvent(int type, UserStatus[] userStatusList, bool isInitializationEvent):base(isInitializationEvent)
        {
			this.type = type;
			this.userStatusList = userStatusList;
		}
	}
}
