using com.renvonix.objectWeb;
namespace com.renvonix.admin.server
{
	/// <summary> A concrete receiver that locates the client session assocated with a
	/// given user.
	/// 
	/// </summary>
	public sealed class GetClientSessionSpider:com.renvonix.objectWeb.WebSpider
	{
		private readonly BoundUser user;
		/* Cteated upon visting a client-session with the right user*/
		private ClientSession clientSession = null;
		
		public GetClientSessionSpider(BoundUser user)
		{
			this.user = user;
		}
		/// <summary>
		/// Stops at the first outward-up user link from a user to class 9, so later sessions for
		/// the same user are ignored.
		/// </summary>
		public override int onPeer(int currentObjectClassID, int currentObjectQualifier, int peerObjectClassID, int peerObjectQualifier, int linkClassID, int linkDirection, int linkQualifier)
		{
            if (currentObjectClassID == BoundUser.OBJECT_CLASS_ID && peerObjectClassID == 9)
            {
                switch (linkClassID)
                {

                    case (SystemWeb.OWNER_LINK_ID):
                        switch (linkDirection)
                        {
                            /* switch */

                            case (LINK_DIRECTION_OUT_UP):
                                clientSession = (ClientSession)getPeerComponent(0);
                                return STOP;
                        }
                        break;
                }	/* switch*/
            }
			return CONTINUE;
		}
		
		public ClientSession getClientSession()
		{
			// Null until a matching link is found, including when the walk found none.
			return clientSession;
		}
	}
}
