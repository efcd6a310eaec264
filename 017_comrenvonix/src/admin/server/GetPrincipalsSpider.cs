/*
 * Collects the principal IDs that apply to a user: its own, plus those of teams it reaches over
 * class-0 links and roles it is a member of, both in the OUT_UP direction. Each arrival takes the
 * object's components as the user and its principal ID, and onPeer adds the group principals found
 * from user objects. Afterwards getPrincipalIDs returns the whole set, and the two contains
 * methods tell whether an ID came from a role or from a team.
 */
using com.renvonix.objectWeb;
using com.renvonix.utils;
namespace com.renvonix.admin.server
{
	/// <summary> Collect all principal-ids associated with an user.
	/// 
	/// </summary>
	public class GetPrincipalsSpider : com.renvonix.objectWeb.WebSpider
	{
		/// <summary>
		/// All principal IDs found; being a set, an ID reached twice is kept once.
		/// </summary>
		private readonly com.fenvovio.jgl.HashSet principalIDSet = new com.fenvovio.jgl.HashSet();
		
		private readonly com.fenvovio.jgl.HashMap roleToPrincipalIDMap = new com.fenvovio.jgl.HashMap();
		/// <summary>
		/// Reverse maps keyed by principal ID; the contains methods rely on these.
		/// </summary>
		private readonly com.fenvovio.jgl.HashMap roleFromPrincipalIDMap = new com.fenvovio.jgl.HashMap();
		//
		private readonly com.fenvovio.jgl.HashMap teamToPrincipalIDMap = new com.fenvovio.jgl.HashMap();
		private readonly com.fenvovio.jgl.HashMap teamFromPrincipalIDMap = new com.fenvovio.jgl.HashMap();
		/// <summary>
		/// Overwritten on every arrival, so after a walk that enters several objects these hold the
		/// last one.
		/// </summary>
		private BoundUser user;
		private Guid userPrincipalID;
		
		public override void  onArrival(int currentObjectClassID, int currentObjectQualifier)
		{
			// Every arrived object is cast as a user with its principal ID in component 1, so the
			// walk is expected to enter only user objects.
			user = (BoundUser) getObjectComponent(0);
			userPrincipalID = (Guid) getObjectComponent(1);
			principalIDSet.put(userPrincipalID);
		}
		public override int onPeer(int currentObjectClassID, int currentObjectQualifier, int peerObjectClassID, int peerObjectQualifier, int linkClassID, int linkDirection, int linkQualifier)
		{
            if (currentObjectClassID == BoundUser.OBJECT_CLASS_ID)
            {
                switch (peerObjectClassID)
                {
                    case (TeamThumbnail.OBJECT_CLASS_ID):
                        switch (linkClassID)
                        /* switch */		{
                            case (0):
                                // User to group principal.
                                if (linkDirection == WebSpider.LINK_DIRECTION_OUT_UP)
                                {
                                    TeamThumbnail team = (TeamThumbnail)getPeerComponent(0);
                                    // Component 1 of a team peer is its principal ID, the same
                                    // slot the user's ID is taken from on arrival.
                                    Guid principalID = (Guid)getPeerComponent(1);
                                    principalIDSet.put(principalID);
                                    teamToPrincipalIDMap.put(team, principalID);
                                    teamFromPrincipalIDMap.put(principalID, team);
                                }/* if */
                                break;
                        }

                        /* switch*/
                        break;
                    //
                    case (SystemWeb.ROLE_CLASS_ID):
                        switch (linkClassID)
                        /* switch*/
                        {
                            case (SystemWeb.MEMBER_LINK_ID):
                                // User to group principal.
                                if (linkDirection == WebSpider.LINK_DIRECTION_OUT_UP)
                                {
                                    Role role = (Role)getPeerComponent(0);
                                    Guid principalID = (Guid)getPeerComponent(1);
                                    principalIDSet.put(principalID);
                                    roleToPrincipalIDMap.put(role, principalID);
                                    roleFromPrincipalIDMap.put(principalID, role);
                                } /* if*/
                                break;
                        }

                        /* switch*/
                        break;
                }
                /* switch*/
            }
            /* if */
			return WebSpider.CONTINUE;
		}
		
		/// <summary>
		/// True only for IDs recorded from role links; the user's own ID and team IDs give false,
		/// since the map holds no entry for them.
		/// </summary>
		public virtual bool containsRolePrincipalID(Guid principalID)
		{
			return roleFromPrincipalIDMap.get(principalID) != null;
		}
		/// <summary> Determine if the team-spider has encountered a team principal id.
		/// </summary>
		public virtual bool containsTeamPrincipalID(Guid principalID)
		{
			return teamFromPrincipalIDMap.get(principalID) != null;
		}
		
		/// <summary>
		/// Copies the set into a new array; after at least one arrival it holds the user's own ID,
		/// and the order follows the set's enumeration.
		/// </summary>
		public virtual Guid[] getPrincipalIDs()
		{
            Guid[] retVal = new Guid[principalIDSet.size()];
			//
            var e = principalIDSet.elements();
			int i = 0;
			while (e.hasMoreElements())
			{
				/* while */
				retVal[i++] = (Guid) e.nextElement();
			}	/* while */
			return retVal;
		}
		
		/// <summary>
		/// Returns the principal ID taken on the most recent arrival.
		/// </summary>
		public virtual Guid getUserPrincipalID()
		{
			return userPrincipalID;
		}
	}
}
