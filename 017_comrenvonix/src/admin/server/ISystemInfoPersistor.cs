/*
 * Base read and write contract for system info, extended by IDatabaseInfoPersistor and
 * IFileInfoPersistor. It covers per-owner user system info, team definitions, team removal, and
 * team, user and repository publishing. Publishing reads take a principal Guid as well as the
 * BoundUser; the matching writes take only the owner.
 */
#pragma warning disable 1591

namespace com.renvonix.admin.server {


using System;
using com.renvonix.net;
using com.renvonix.os;

public interface ISystemInfoPersistor
{

    bool hasUserInfo( BoundUser owner );

    Publishing3 readRepositoryPublishing( BoundUser owner, com.renvonix.repository.RepositoryIdentifier repositoryIdentifier, com.renvonix.utils.Guid ownerPrincipalID );

    Team3 readTeam( BoundUser owner, TeamThumbnail teamThumbnail );

    Publishing3 readTeamPublishing( BoundUser owner, TeamThumbnail teamThumbnail, com.renvonix.utils.Guid ownerPrincipalID );

    TeamSystemInfo readTeamSystemInfo( BoundUser owner, TeamThumbnail teamThumbnail );

    Publishing3 readUserPublishing( BoundUser owner, com.renvonix.utils.Guid userPrincipalID );

    UserSystemInfo readUserSystemInfo( BoundUser owner );

    void removeTeam( BoundUser owner, TeamThumbnail teamThumbnail );

    void writeRepositoryPublishing( BoundUser owner, com.renvonix.repository.RepositoryIdentifier repositoryIdentifier, Publishing3 publishing );

    /// <summary>
    /// Besides the new Team3 and its system info, it takes a set named oldRoleIDs.
    /// </summary>
    void writeTeam( BoundUser owner, TeamThumbnail teamThumbnail, Team3 team, TeamSystemInfo teamSystemInfo, com.fenvovio.jgl.HashSet oldRoleIDs );

    void writeTeamPublishing( BoundUser owner, TeamThumbnail teamThumbnail, Publishing3 publishing );

    void writeUserPublishing( BoundUser owner, Publishing3 publishing );
}

}
