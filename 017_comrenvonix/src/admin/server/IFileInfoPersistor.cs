/*
 * Also extends ISystemInfoPersistor, adding file-based operations: locating domain, local-user,
 * mail and repository directories, reading and writing user profiles, restoring users, teams and
 * repositories, searching for an owner's server repositories, flushing, and backing up.
 */
#pragma warning disable 1591

namespace com.renvonix.admin.server {


using System;
using com.renvonix.net;
using com.renvonix.os;

public interface IFileInfoPersistor
    : ISystemInfoPersistor
{

    /// <summary>
    /// Takes a backup log array and an ISystemInfoSynchronizerCallback, whose getSynchronizer
    /// returns a Synchronizer for an owner, a file ID constant and an identifier; AdminException is
    /// its only declared exception.
    /// </summary>
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    void backup( java.io.File backupDir, com.renvonix.utils.User[] users, String serverAlias, com.renvonix.repository.server.RepositoryService repositoryService, com.fenvovio.jgl.Array backupLog, ISystemInfoSynchronizerCallback callback );

    void flush();

    bool getCanPublishRepositoryToAll( BoundUser owner, com.renvonix.repository.RepositoryIdentifier repositoryIdentifier );

    java.io.File getDomainsDirectory();

    java.io.File getLocalUsersDirectory();

    java.io.File getMailDirectory();

    java.io.File getRepositoryDirectory( com.renvonix.utils.User owner, com.renvonix.repository.RepositoryIdentifier repositoryIdentifier );

    java.io.File getRepositoryPublishToAllFile( com.renvonix.utils.User owner, com.renvonix.repository.RepositoryIdentifier repositoryIdentifier );

    com.renvonix.utils.Profile getUserProfile( BoundUser owner );

    /// <summary>
    /// Creates a profile from just a publish-to-all flag and forwarding options, with no owner;
    /// setUserProfile then stores a profile for an owner.
    /// </summary>
    com.renvonix.utils.Profile newUserProfile( bool isPublishedToAll, int forwardingOptions );

    void resetRepositoryNameExternal( BoundUser owner, com.renvonix.repository.RepositoryIdentifier repositoryIdentifier );

    java.io.File restoreRepository( BoundUser owner, com.renvonix.repository.RepositoryIdentifier repositoryIdentifier );

    void restoreTeam( BoundUser owner, TeamThumbnail teamThumbnail );

    void restoreUser( BoundUser owner );

    com.fenvovio.jgl.Sequence searchForServerRepositories( BoundUser owner );

    void setUserProfile( BoundUser owner, com.renvonix.utils.Profile userProfile );

    void writeUserSystemInfo( BoundUser owner, UserSystemInfo userSystemInfo );
}

}
