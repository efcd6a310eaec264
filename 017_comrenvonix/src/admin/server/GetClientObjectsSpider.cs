/*
 * Walks the object web outward from one client session and sorts what it reaches into a
 * ClientObjects result: the session's user, that user's teams, repositories and collaboration
 * sessions, and other users linked to it by contact or block links. The walk is steered by a
 * location stack. Each onArrival pushes the location that a handler chose just before returning
 * EXPLORE, each onDeparture pops it, and onPeer dispatches on the top entry to one per-location
 * handler. Handlers record objects into clientObjects and return EXPLORE only for peers that
 * should be entered next; every other case returns CONTINUE. Results are read with
 * getClientObjects once the walk has finished.
 */
using System;
using com.renvonix.objectWeb;
namespace com.renvonix.admin.server
{
	/// <summary>An object created for a given client session.
	/// It traverses the client session web and extracts
	/// and organizes objects from the session.
	/// 
	/// </summary>
	public class GetClientObjectsSpider:com.renvonix.objectWeb.WebSpider
	{
		/// <summary>
		/// Location codes kept on locationStack; each one selects which onPeer handler reads the
		/// links of the object currently entered, and only these five values are ever pushed.
		/// </summary>
		private const int LOCATION_ORIGIN_SESSION = 0;
		private const int LOCATION_ORIGIN_USER = 1;
		private const int LOCATION_USER = 2;
		private const int LOCATION_TEAM_OR_ROLE = 3;
		private const int LOCATION_PERMISCUOUS_REPOSITORIES = 4;
		//	
		private readonly IClientSessionSynchronous originClientSession;
		/// <summary>
		/// User of the origin session, read once in the constructor; onPeerAtUser compares every
		/// user peer against this stored value.
		/// </summary>
		private readonly BoundUser originUser;
		/// <summary>
		/// Accumulates every object found and also serves as the visited record for users, since
		/// onPeerAtOriginUser enters a user only while getContactInfo still reports NO_CONTACT_INFO
		/// for it.
		/// </summary>
		private readonly ClientObjects clientObjects = new ClientObjects();
		//	
		private int[] locationStack = new int[10];
		private int locationStackPointer = -1;
		/// <summary>
		/// Location for the next arrival. It starts at LOCATION_ORIGIN_SESSION so the first object
		/// entered is handled as the origin session, and a handler overwrites it right before each
		/// EXPLORE.
		/// </summary>
		private int nextLocation = LOCATION_ORIGIN_SESSION;
		/// <summary>
		/// User most recently entered with LOCATION_USER, set in onArrival; onPeerAtUser credits
		/// links to this user, because the peer it checks is always the origin user itself.
		/// </summary>
		private BoundUser atUser;
		
		public GetClientObjectsSpider(IClientSessionSynchronous clientSession)
		{
			originClientSession = clientSession;
			originUser = clientSession.getUser();
		}
		
		/// <summary>
		/// Returns the live accumulator itself, so it is complete only after the walk has finished.
		/// </summary>
		public virtual ClientObjects getClientObjects()
		{
			return clientObjects;
		}
		
		/// <summary>
		/// Pushes the location chosen by the last handler that returned EXPLORE, so each object
		/// keeps the role it was entered with until its departure pops it.
		/// </summary>
		public override void  onArrival(int currentObjectClassID, int currentObjectQualifier)
		{
			locationStack[++locationStackPointer] = nextLocation;/* Push the current location */
			// Only the user location needs extra state: the entered object's component 0 is kept
			// as atUser so that its links to the origin user can be credited to it.
			switch (nextLocation)
			{
				
				case (LOCATION_USER) : 
					atUser = (BoundUser) getObjectComponent(0);
					break;
				}/* switch */
		}
		public override void  onDeparture(int currentObjectClassID, int currentObjectQualifier)
		{
			// The slot is not cleared; the next push overwrites it. Arrivals and departures must
			// pair up, or onPeer would read the location of a different object.
			locationStackPointer--;/* Pop the current location*/
		}
		public override int onPeer(int currentObjectClassID, int currentObjectQualifier, int peerObjectClassID, int peerObjectQualifier, int linkClassID, int linkDirection, int linkQualifier)
		{
            // Reads the top of the stack, so it relies on onArrival having run for the current
            // object; with the pointer still at -1 this index would be out of range.
            switch (locationStack[locationStackPointer])
            {

                case (LOCATION_ORIGIN_SESSION):
                    return onPeerAtOriginSession(currentObjectClassID, currentObjectQualifier, peerObjectClassID, peerObjectQualifier, linkClassID, linkDirection, linkQualifier);
                case (LOCATION_ORIGIN_USER):
                    return onPeerAtOriginUser(currentObjectClassID, currentObjectQualifier, peerObjectClassID, peerObjectQualifier, linkClassID, linkDirection, linkQualifier);
                case (LOCATION_USER):
                    return onPeerAtUser(currentObjectClassID, currentObjectQualifier, peerObjectClassID, peerObjectQualifier, linkClassID, linkDirection, linkQualifier);
                case (LOCATION_TEAM_OR_ROLE):
                    return onPeerAtTeamOrRole(currentObjectClassID, currentObjectQualifier, peerObjectClassID, peerObjectQualifier, linkClassID, linkDirection, linkQualifier);
                case (LOCATION_PERMISCUOUS_REPOSITORIES):
                    return onPeerAtPermiscuousRepositories(currentObjectClassID, currentObjectQualifier, peerObjectClassID, peerObjectQualifier, linkClassID, linkDirection, linkQualifier);
                // Not reached while only the five constants are pushed; any other value just skips
                // the peer.
                default:
                    return CONTINUE;
            }			/* switch*/
		}
		/// <summary>
		/// From the session, only two links are followed: out to its user and out to the user
		/// collection. Returning EXPLORE after setting nextLocation is what makes the peer be
		/// entered with that location.
		/// </summary>
		private int onPeerAtOriginSession(int currentObjectClassID, int currentObjectQualifier, int peerObjectClassID, int peerObjectQualifier, int linkClassID, int linkDirection, int linkQualifier)
		{
            switch (peerObjectClassID)
            {
                case (BoundUser.OBJECT_CLASS_ID):
                    switch (linkClassID)
                    {
                        case (SystemWeb.OWNER_LINK_ID):
                            // An owner link in another direction, or any other link class to a
                            // user, falls through to CONTINUE and the user is not entered.
                            if (linkDirection == WebSpider.LINK_DIRECTION_OUT)
                            {
                                nextLocation = LOCATION_ORIGIN_USER;
                                return EXPLORE;
                            }
                            break;
                    }
                    break;
                case (SystemWeb.PERMISCUOUS_REPOSITORIES_CLASS_ID):
                    switch (linkClassID)
                    {
                        case (SystemWeb.MONITORED_LINK_ID):
                            if (linkDirection == WebSpider.LINK_DIRECTION_OUT)
                            {
                                nextLocation = LOCATION_PERMISCUOUS_REPOSITORIES;
                                return EXPLORE;
                            }
                            break;
                    }
                    break;
            }		/* switch */
			return CONTINUE;
		}
		private int onPeerAtOriginUser(int currentObjectClassID, int currentObjectQualifier, int peerObjectClassID, int peerObjectQualifier, int linkClassID, int linkDirection, int linkQualifier)
		{
			// Shared by the two team cases below that record the peer team.
			TeamThumbnail team;
			//
            switch (peerObjectClassID)
            {

                // Any link class to another user qualifies here; getContactInfo returning
                // NO_CONTACT_INFO is the only test for whether that user should be entered.
                case (BoundUser.OBJECT_CLASS_ID):
                    BoundUser user = (BoundUser)getPeerComponent(0);
                    if (clientObjects.getContactInfo(user) == ClientObjects.NO_CONTACT_INFO)
                    {
                        /* Not already visited*/
                        nextLocation = LOCATION_USER;
                        return EXPLORE;
                    }	/* if*/
                    break;

                case (com.renvonix.admin.TeamThumbnail.OBJECT_CLASS_ID):
                    switch (linkClassID)
                    {
                        // Two link classes enter the team with LOCATION_TEAM_OR_ROLE: class 1 also
                        // records the team, class 0 only enters it. A published-to link records
                        // the team without entering it, so nothing linked to that team is
                        // collected.
                        case (1):
                            if (linkDirection == WebSpider.LINK_DIRECTION_OUT_UP)
                            {
                                team = (TeamThumbnail)getPeerComponent(0);
                                clientObjects.setTeam(team);
                                nextLocation = LOCATION_TEAM_OR_ROLE;
                                return EXPLORE;
                            }
                            break;
                        case (0):
                            if (linkDirection == WebSpider.LINK_DIRECTION_OUT_UP)
                            {
                                nextLocation = LOCATION_TEAM_OR_ROLE;
                                return EXPLORE;
                            }
                            break;
                        case (SystemWeb.PUBLISHED_TO_LINK_ID):
                            if (linkDirection == WebSpider.LINK_DIRECTION_OUT_UP)
                            {
                                team = (TeamThumbnail)getPeerComponent(0);
                                clientObjects.setTeam(team);
                            }
                            break;
                    }

                    break;
                //
                case (SystemWeb.ROLE_CLASS_ID):
                    switch (linkClassID)
                    {
                        case (SystemWeb.MEMBER_LINK_ID):
                            if (linkDirection == WebSpider.LINK_DIRECTION_OUT_UP)
                            {
                                nextLocation = LOCATION_TEAM_OR_ROLE;
                                return EXPLORE;
                            }
                            break;
                    }
                    break;
                // Repositories reached by published-to or owner links are recorded but never
                // entered. The repository object is read from component 1 of the peer, while the
                // other types in this handler use component 0.
                case (com.renvonix.repository.DesignRepositoryThumbnail.OBJECT_CLASS_ID):

                    switch (linkClassID)
                    {
                        case (SystemWeb.PUBLISHED_TO_LINK_ID):
                        case (SystemWeb.OWNER_LINK_ID):
                            if (linkDirection == WebSpider.LINK_DIRECTION_OUT_UP)
                            {
                                com.renvonix.repository.DesignRepositoryThumbnail rep = (com.renvonix.repository.DesignRepositoryThumbnail)getPeerComponent(1);
                                clientObjects.setRepository(rep);
                            }
                            /* if*/
                            break;
                    }
                    /* switch */
                    break;
                //
                case (com.renvonix.collaboration.CollaborationSessionThumbnail.OBJECT_CLASS_ID):
                    // Collaboration sessions reached by owner or published-to links in the OUT_UP
                    // direction are recorded, not entered.
                    switch (linkClassID)
                    {
                        case (SystemWeb.OWNER_LINK_ID):
                        case (SystemWeb.PUBLISHED_TO_LINK_ID):
                            if (linkDirection == WebSpider.LINK_DIRECTION_OUT_UP)
                            {
                                com.renvonix.collaboration.CollaborationSessionThumbnail shareSession = (com.renvonix.collaboration.CollaborationSessionThumbnail)getPeerComponent(0);
                                clientObjects.setCollaborationSession(shareSession);
                            }
                            break;
                    }
                    /* switch */
                    break;
            }	
			// Peers of any other class, and matching classes over other links or directions, are
			// skipped.
			return CONTINUE;
		}

		
		/// <summary>
		/// Reached only through the origin session's outgoing monitored link. Records repositories
		/// on outgoing class-0 links, again reading component 1, and never explores further.
		/// </summary>
		private int onPeerAtPermiscuousRepositories(int currentObjectClassID, int currentObjectQualifier, int peerObjectClassID, int peerObjectQualifier, int linkClassID, int linkDirection, int linkQualifier)
		{
            switch (peerObjectClassID)
            {

                case (com.renvonix.repository.DesignRepositoryThumbnail.OBJECT_CLASS_ID):
                    switch (linkClassID)
                    {
                        case (0):
                            if (linkDirection == WebSpider.LINK_DIRECTION_OUT)
                            {
                                com.renvonix.repository.DesignRepositoryThumbnail rep = (com.renvonix.repository.DesignRepositoryThumbnail)getPeerComponent(1);
                                clientObjects.setRepository(rep);
                            }
                            /* if*/
                            break;
                    }
                    /* switch*/
                    break;
            }

			return CONTINUE;
		}

		
		/// <summary>
		/// Teams and roles entered from the origin user are handled the same way. Nothing here
		/// returns EXPLORE, so the walk stops one level below the origin user; sub-teams are
		/// recorded, but what they link to is not collected.
		/// </summary>
		private int onPeerAtTeamOrRole(int currentObjectClassID, int currentObjectQualifier, int peerObjectClassID, int peerObjectQualifier, int linkClassID, int linkDirection, int linkQualifier)
		{
			TeamThumbnail subTeam;
			//
            switch (peerObjectClassID)
            {
                case (com.renvonix.repository.DesignRepositoryThumbnail.OBJECT_CLASS_ID):
                    switch (linkClassID)
                    {
                        case (SystemWeb.PUBLISHED_TO_LINK_ID):
                            if (linkDirection == WebSpider.LINK_DIRECTION_OUT_UP)
                            {
                                com.renvonix.repository.DesignRepositoryThumbnail rep = (com.renvonix.repository.DesignRepositoryThumbnail)getPeerComponent(1);
                                clientObjects.setRepository(rep);
                            }
                            break;
                        
                    }
                    /* switch */
                    break;
                //
                case (com.renvonix.collaboration.CollaborationSessionThumbnail.OBJECT_CLASS_ID):
                    switch (linkClassID)
                    {
                        case (SystemWeb.PUBLISHED_TO_LINK_ID):
                            if (linkDirection == WebSpider.LINK_DIRECTION_OUT_UP)
                            {
                                com.renvonix.collaboration.CollaborationSessionThumbnail shareSession = (com.renvonix.collaboration.CollaborationSessionThumbnail)getPeerComponent(0);
                                clientObjects.setCollaborationSession(shareSession);
                            }
                            /* if*/
                            break;
                    }
                    /* switch*/
                    break;
                //
                case (com.renvonix.admin.TeamThumbnail.OBJECT_CLASS_ID):
                    switch (linkClassID)
                    {
                        case (SystemWeb.PUBLISHED_TO_LINK_ID):
                            if (linkDirection == WebSpider.LINK_DIRECTION_OUT_UP)
                            {
                                subTeam = (TeamThumbnail)getPeerComponent(0);
                                clientObjects.setTeam(subTeam);
                            }
                            /* if*/
                            break;
                    }
                    /* switch*/
                    break;
            }

            return CONTINUE;
		}
		
		/// <summary>
		/// Runs for a user entered from the origin user. Only links back to the origin user count,
		/// and they are credited to atUser: a contact link in the OUT_UP direction makes atUser a
		/// contact user, while a contact link in any other direction counts only if the
		/// ADDED_TO_CONTACTS bit is set in its qualifier.
		/// </summary>
		private int onPeerAtUser(int currentObjectClassID, int currentObjectQualifier, int peerObjectClassID, int peerObjectQualifier, int linkClassID, int linkDirection, int linkQualifier)
		{
            switch (peerObjectClassID)
            {
                case (BoundUser.OBJECT_CLASS_ID):
                    BoundUser user = (BoundUser)getPeerComponent(0);
                    if (user.Equals(originUser))
                    {
                        switch (linkClassID)
                        {
                            /* switch*/

                            case (SystemWeb.CONTACT_LINK_ID):
                                if (linkDirection == WebSpider.LINK_DIRECTION_OUT_UP)
                                {
                                    clientObjects.setContactUser(atUser);
                                }
                                else if ((linkQualifier & SystemWeb.CONTACT_QUALIFIER_ADDED_TO_CONTACTS) != 0)
                                {
                                    clientObjects.setAddedToContactsUser(atUser);
                                }
                                break;
                            case (SystemWeb.BLOCKED_LINK_ID):
                                if (linkDirection == WebSpider.LINK_DIRECTION_OUT_UP)
                                {
                                    clientObjects.setBlockedUser(atUser);
                                }
                                else
                                {
                                    // Every direction other than OUT_UP counts as blocked-by;
                                    // unlike the contact case there is no qualifier test.
                                    clientObjects.setBlockedByUser(atUser);
                                }
                                break;
                        }
                        /* switch*/
                    }
                    /* if*/
                    break;
            }
            // Never explores, so users met here are not walked further.
            return WebSpider.CONTINUE;
		}
	}
}
