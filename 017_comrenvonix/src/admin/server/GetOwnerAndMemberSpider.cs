/*
 * Records the owner and the members of objects of the class given to the constructor, taken from
 * outgoing owner and member links to users. Results are read after the walk with getOwner and
 * getMembers.
 */
using com.renvonix.objectWeb;
namespace com.renvonix.admin.server
{
public class GetOwnerAndMemberSpider : com.renvonix.objectWeb.WebSpider
{
    private readonly int objectClassID;
    private readonly com.fenvovio.jgl.HashSet memberSet = new com.fenvovio.jgl.HashSet();
    private BoundUser owner;

    /// <summary>
    /// Only links from objects of this class are inspected; links from every other object are
    /// ignored.
    /// </summary>
    public GetOwnerAndMemberSpider(int objectClassID)
    {
        this.objectClassID = objectClassID;
    }
    public override int onPeer(int currentObjectClassID, int currentObjectQualifier, int peerObjectClassID, int peerObjectQualifier, int linkClassID, int linkDirection, int linkQualifier)
    {
        if (currentObjectClassID == objectClassID)
        {
            switch (peerObjectClassID)
            {

                case (BoundUser.OBJECT_CLASS_ID):
                    BoundUser user = (BoundUser)getPeerComponent(0);
                    {
                        switch (linkClassID)
                        {
                            /* switch*/

                            case (SystemWeb.OWNER_LINK_ID):
                                // With several owner links the last one seen wins; with none,
                                // getOwner returns null.
                                if (linkDirection == WebSpider.LINK_DIRECTION_OUT) owner = user;
                                break;

                            case (SystemWeb.MEMBER_LINK_ID):
                                // Members are kept in a set, so a user reached twice is stored
                                // once.
                                if (linkDirection == WebSpider.LINK_DIRECTION_OUT) memberSet.put(user);
                                break;
                        }
                        /* switch*/
                    }
                    break;
            }
        }
        /* if*/
        return WebSpider.CONTINUE;
    }
	
	/// <summary>
	/// Copies the set into an array of the set's size; an empty set gives an empty array, and the
	/// order follows the set's enumeration.
	/// </summary>
	public virtual BoundUser[] getMembers()
	{
        BoundUser[] members = new BoundUser[memberSet.size()];
		//
        var e = memberSet.elements();
		int i = 0;
		while (e.hasMoreElements())
		{
			/* while*/
			members[i++] = (BoundUser) e.nextElement();
		}	/* while*/
		return members;
	}
	
	public virtual BoundUser getOwner()
	{
		return owner;
	}
}
}
