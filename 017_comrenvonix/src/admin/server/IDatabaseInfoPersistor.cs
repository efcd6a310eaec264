/*
 * Persists server system info, extending ISystemInfoPersistor's reads and writes with insert
 * methods for teams, publishing and user info. It adds collect methods that fill maps the caller
 * passes in, plus per-user setters for contact, blocked and added-to-contact sets, privileges,
 * properties, calendar and forwarding options. It also has calls to add, remove and rename owned
 * repositories.
 */
#pragma warning disable 1591

namespace com.renvonix.admin.server {
using com.renvonix.net;
using com.renvonix.os;

public interface IDatabaseInfoPersistor
    : ISystemInfoPersistor
{

    void addOwnedRepository( BoundUser owner, com.renvonix.repository.RepositoryIdentifier repositoryIdentifier, Publishing3 publishing );

    void collectAllPublishing( com.fenvovio.jgl.HashMap collectivePublishingMap );

    /// <summary>
    /// Results go into the caller's maps rather than being returned. collectAllUsersSystemInfo
    /// takes the same kinds of maps as the two calls before it, plus a user-to-info map and a
    /// team-to-publishing map.
    /// </summary>
    void collectAllTeamSystemInfo( com.fenvovio.jgl.HashMap teamThumbnailToTeamMap, com.fenvovio.jgl.HashMap teamThumbnailToInfoMap );

    void collectAllUsersSystemInfo( com.fenvovio.jgl.HashMap collectivePublishingMap, com.fenvovio.jgl.HashMap userToInfoMap, com.fenvovio.jgl.HashMap teamThumbnailToTeamMap, com.fenvovio.jgl.HashMap teamThumbnailToInfoMap, com.fenvovio.jgl.HashMap teamThumbnailToPublishingMap );

    void endRestoration();

    /// <summary>
    /// Same signature as ISystemInfoPersistor.hasUserInfo, so one public method in an implementing
    /// class satisfies both.
    /// </summary>
    bool hasUserInfo( BoundUser user );

    void insertRepositoryPublishing( BoundUser owner, com.renvonix.repository.RepositoryIdentifier repositoryIdentifier, Publishing3 publishing );

    void insertTeam( BoundUser owner, TeamThumbnail teamThumbnail, Team3 team, TeamSystemInfo teamSystemInfo );

    void insertTeamPublishing( BoundUser owner, TeamThumbnail teamThumbnail, Publishing3 publishing );

    void insertUserPublishing( BoundUser owner, Publishing3 publishing );

    void insertUserSystemInfo( BoundUser owner, UserSystemInfo userSystemInfo );

    /// <summary>
    /// Takes a user-to-info map, the same kind that collectAllUsersSystemInfo fills.
    /// </summary>
    void persistFromFile( com.fenvovio.jgl.HashMap userToInfoMap );

    void printProfilingInfo();

    java.lang.Integer readUserForwardingOptions( BoundUser owner );

    void removeOwnedRepository( BoundUser owner, com.renvonix.repository.RepositoryIdentifier repositoryIdentifier );

    void renameRepository( BoundUser owner, com.renvonix.repository.RepositoryIdentifier currentIdentifier, com.renvonix.repository.RepositoryIdentifier newIdentifier );

    void setCalendar( BoundUser owner, SystemUserCalendar calendar );

    void setUserAddedToContactSet( BoundUser owner, com.fenvovio.jgl.HashSet addedToContactSet );

    void setUserBlockedUserSet( BoundUser owner, com.fenvovio.jgl.HashSet blockedUserSet );

    void setUserContactSet( BoundUser owner, com.fenvovio.jgl.HashSet contactSet );

    void setUserForwardingOptions( BoundUser owner, int forwardingOptions );

    void setUserPrivileges( BoundUser owner, long userPrivileges );

    void setUserProperties( BoundUser owner, UserProperties userProperties );
}

}
