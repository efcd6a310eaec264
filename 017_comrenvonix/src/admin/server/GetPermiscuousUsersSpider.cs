/*
 * Collects the enabled users that objects of the PERMISCUOUS_USERS class link to as members, and
 * returns them as an array once the walk is done.
 */
using com.renvonix.objectWeb;
namespace com.renvonix.admin.server
{
	public sealed class GetPermiscuousUsersSpider : com.renvonix.objectWeb.WebSpider
	{
		private readonly com.fenvovio.jgl.HashSet userSet = new com.fenvovio.jgl.HashSet();

		public override int onPeer(int currentObjectClassID, int currentObjectQualifier, int peerObjectClassID, int peerObjectQualifier, int linkClassID, int linkDirection, int linkQualifier)
		{
            // Both ends must match, the current object's class and a user peer; every other pair
            // falls through to CONTINUE.
            if (currentObjectClassID == SystemWeb.PERMISCUOUS_USERS_CLASS_ID && peerObjectClassID == BoundUser.OBJECT_CLASS_ID)
            {
                switch (linkClassID)
                {
                    /* switch*/
                    case (SystemWeb.MEMBER_LINK_ID):
                        switch (linkDirection)
                        {
                            case (WebSpider.LINK_DIRECTION_OUT):
                                // Only enabled users are included.
                                if ((peerObjectQualifier & UserObjectClass.QUALIFIER_ENABLED) != 0)
                                {
                                    var user = (BoundUser)getPeerComponent(0);
                                    // The set keeps each user once, even if several member links
                                    // reach it.
                                    userSet.put(user);
                                }
                                break;
                        }
                        /* switch*/
                        break;
                }
            }
			return WebSpider.CONTINUE;
		}
		
		/// <summary>
		/// Builds a new array on each call, empty when no user matched; the order follows the set's
		/// enumeration.
		/// </summary>
		public BoundUser[] getUsers()
		{
            BoundUser[] users = new BoundUser[userSet.size()];
			//
            var e = userSet.elements();
			int i = 0;
			while (e.hasMoreElements())
			{
				/* while*/
				users[i++] = (BoundUser) e.nextElement();
			}	/* while*/
			return users;
		}
	}
}
