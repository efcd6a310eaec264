/*
 * Holds a fixed, serializable snapshot of one collaboration session: the leader's hostname and
 * user, the moderator, a numeric identifier, a name, and a property map. The PROPERTY_ constants
 * are names for entries in that map. Equality needs both identifier and moderator to match, while
 * the hash uses only identifier, so equal snapshots hash alike.
 */
using com.renvonix.admin;
using com.renvonix.net.collaboration;
using com.fenvovio.jgl;
using System;
namespace com.renvonix.collaboration {

/**
* A lightweight snapshot of a collaboration session
*
* @version $Revision: 4 $
*/



[Serializable()]
public sealed class CollaborationSessionThumbnail {
    public const int OBJECT_CLASS_ID = 10;

    public const String PROPERTY_IS_CHAT = "IsChat";

    public const String PROPERTY_CALENDAR_EVENT_ID = "CalendarEventIdentifier";

    public const String PROPERTY_START_TIME = "StartTime";

    public const String PROPERTY_REPLICATION_FLAGS = "ReplicationFlags";

    /**
    * The human-readable hostname of the current session leader.
    */

    public readonly String leaderHostname;

    /**
    * The user which owns the session.
    */

    public readonly BoundUser leaderUser;

    /**
    * The current moderator
    */

    public readonly ICollaborationModerator moderator;

    public readonly int identifier;

    public readonly String name;

    /// <summary>
    /// The constructor keeps the map reference as passed, so readonly fixes the reference but not
    /// its entries.
    /// </summary>
    public readonly HashMap properties;

    public CollaborationSessionThumbnail(
                                        String leaderHostname, 
                                        BoundUser leaderUser, 
                                        ICollaborationModerator moderator, 
                                        int identifier, 
                                        String name, 
                                        HashMap properties) {
        this.leaderHostname = leaderHostname;
        this.leaderUser = leaderUser;
        this.moderator = moderator;
        this.identifier = identifier;
        this.name = name;
        this.properties = properties;
    }

    public override bool Equals(Object that) {
        bool result;
        if(!(that is CollaborationSessionThumbnail)) {
            result = false;
        }
        else {
            CollaborationSessionThumbnail s = (CollaborationSessionThumbnail)that;
            bool same;
            // Name, leader hostname, leader user and properties are ignored. Two snapshots with
            // identifier 10 and equal moderators are equal even if their names differ.
            if(s.identifier != identifier || !s.moderator.Equals(moderator))
                same = false;
            else
                same = true;
            result = same;
        }
        return (result);
    }

    /// <summary>
    /// Hashing on identifier alone agrees with Equals, which already requires matching identifiers.
    /// </summary>
    public override int GetHashCode() {
        int hash = identifier;
        return (hash);
    }
}
}
