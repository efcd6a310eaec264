/*
 * Collects the distinct users reached over outgoing monitored links from objects of class 9,
 * ignoring every other object and link.
 */
using com.renvonix.objectWeb;
namespace com.renvonix.admin.server
{
	public sealed class GetMonitoredUsersSpider:com.renvonix.objectWeb.WebSpider
	{
		private readonly com.fenvovio.jgl.HashSet userSet = new com.fenvovio.jgl.HashSet();		
		public override int onPeer(int currentObjectClassID, int currentObjectQualifier, int peerObjectClassID, int peerObjectQualifier, int linkClassID, int linkDirection, int linkQualifier)
		{
            if (currentObjectClassID == 9 && peerObjectClassID == BoundUser.OBJECT_CLASS_ID)
            {
                switch (linkClassID)
                {
                    case (SystemWeb.MONITORED_LINK_ID):
                        switch (linkDirection)
                        {
                            case (LINK_DIRECTION_OUT):
                                // The hash set keeps a user reached more than once only once.
                                userSet.put(getPeerComponent(0));
                                break;
                        }
                        break;
                }
            }
            return CONTINUE;
		}
		
		/// <summary>
		/// Returns the spider's own set, so it keeps growing if the spider walks again.
		/// </summary>
		public com.fenvovio.jgl.HashSet getMonitoredUserSet()
		{
			return userSet;
		}
	}
}
