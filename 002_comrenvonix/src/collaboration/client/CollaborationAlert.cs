/*
 * Client alert that carries the thumbnail of the collaboration session it refers to.
 */
using com.renvonix.client;

namespace com.renvonix.collaboration.client
{
	public class CollaborationAlert : ClientAlert
	{
		public readonly CollaborationSessionThumbnail thumbnail;
		
		public CollaborationAlert(CollaborationSessionThumbnail thumbnail) : base()
		{
			this.thumbnail = thumbnail;
		}
	}
}
