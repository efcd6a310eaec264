/*
 * Client notification that a collaboration session was added, removed or updated, carrying its
 * thumbnail. The type is stored as given and is not checked against the three constants.
 */
using com.renvonix.collaboration;


namespace com.renvonix.admin
{
	public class ClientCollaborationSessionEvent:ClientEvent
	{
		public const int TYPE_ADD_SESSION = 0;
		public const int TYPE_REMOVE_SESSION = 1;
		public const int TYPE_UPDATE_SESSION = 2;
		
		public readonly int type;
		public readonly CollaborationSessionThumbnail thumbnail;
        
		public ClientCollaborationSessionEvent(int type, CollaborationSessionThumbnail thumbnail, bool isInitializationEvent):base(isInitializationEvent)
		{
			this.type = type;
			this.thumbnail = thumbnail;
		}
	}
}
