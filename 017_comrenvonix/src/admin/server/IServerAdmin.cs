/*
 * Server administration interface extending IRemote and IAdmin. It covers repository lookup and
 * registration, lock and policy conversion, collaboration session publishing and change notices,
 * server messages, federation and help settings, log level, client kill and server lock. Calls
 * that change server-wide state take an IEncryptor, an admin User and an encrypted admin password,
 * while calls made on a user's behalf take a UserContext.
 */
#pragma warning disable 1591

namespace com.renvonix.admin.server {


using System;
using com.renvonix.collaboration;
using com.renvonix.messaging;
using com.renvonix.net;
using com.renvonix.repository.server;
using com.renvonix.utils;

public interface IServerAdmin
    : IRemote, com.renvonix.admin.IAdmin
{

    /// <summary>
    /// Two lookups, by repository name and by V3 name; both report failure as RepositoryException,
    /// unlike the other declared exceptions here, which include AdminException.
    /// </summary>
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
    com.renvonix.repository.RepositoryIdentifier getRepositoryIdentifierForName( String repositoryName ) ;

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
    com.renvonix.repository.RepositoryIdentifier getRepositoryIdentifierForV3Name( String repositoryName ) ;

    /// <summary>
    /// Runs an IAdminAuxiliaryFunction for the user context and returns its result as a plain
    /// Object, which callers must cast.
    /// </summary>
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    Object executeAuxiliaryFunction( UserContext userContext, IAdminAuxiliaryFunction function ) ;

    /// <summary>
    /// Returns an IEncryptor; the credentialed admin calls below instead receive a sourceEncryptor
    /// argument with the encrypted password.
    /// </summary>
    IEncryptor getEncryptor();

    /// <summary>
    /// Federation configuration is read without credentials, but setFederationConfiguration needs
    /// an admin user and encrypted password.
    /// </summary>
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    com.fenvovio.jgl.Sequence getFederationConfiguration() ;

    String getHelpLocation();

    /// <summary>
    /// Declares no exception, unlike IPrincipalExchange.userToUserID, which declares AdminException
    /// and UserNotFoundException.
    /// </summary>
    com.renvonix.utils.Guid getPrincipalIDForUser( BoundUser user );

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    com.renvonix.repository.IRepository getRepository( UserContext userContext, com.renvonix.repository.RepositoryIdentifier identifier ) ;

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    com.fenvovio.jgl.Sequence getRepositoryPublishedToPrincipals( com.renvonix.repository.RepositoryIdentifier identifier ) ;

    String getServerAlias();

    long getServerTime();

    BoundUser getSystemUser();

    UserContextPrincipalData getUserContextPrincipalData( UserContext userContext );

    /// <summary>
    /// Identifies the client by PeerEndPoint and returns a bool; unlike the other credentialed
    /// calls it declares no exception.
    /// </summary>
    bool killClient( IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, String encryptedAdminPassword, PeerEndPoint clientPeerEndPoint ) ;

    /// <summary>
    /// lockToPolicy and policyToLock convert between SecureObjectLock3 and SecureObjectPolicy.
    /// lockToPolicy takes an owner, a requester and an admin flag, and policyToLock also declares
    /// PrincipalsNotFoundException.
    /// </summary>
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    SecureObjectPolicy lockToPolicy( BoundUser owner, BoundUser requester, bool admin, SecureObjectLock3 secureObjectLock ) ;

    [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/PrincipalsNotFoundException;com/renvonix/admin/AdminException;")]
    SecureObjectLock3 policyToLock( BoundUser owner, SecureObjectPolicy secureObjectPolicy ) ;

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    CollaborationSessionData publishCollaborationSession( UserContext userContext, com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail, PublishingPolicy policy ) ;

    /// <summary>
    /// Hands the server an IRepository instance to register under the given identifier.
    /// </summary>
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    void registerNonServicedRepository( UserContext userContext, com.renvonix.repository.RepositoryIdentifier repositoryIdentifier, com.renvonix.repository.IRepository repository ) ;

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    void sendRepositoryMessage( com.renvonix.messaging.Message repositoryMessage ) ;

    /// <summary>
    /// This overload adds a sequence of team IDs to the message.
    /// </summary>
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    void sendRepositoryMessage( com.renvonix.messaging.Message repositoryMessage, com.fenvovio.jgl.Sequence teamIds ) ;

    /// <summary>
    /// Three server-message calls: to online users, to all users, and sendServerMessage, which
    /// alone returns a bool.
    /// </summary>
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    void sendServerMessageToOnlineUsers( IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, String encryptedAdminPassword, com.renvonix.messaging.Message message ) ;

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    void sendServerMessageToAllUsers( IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, String encryptedAdminPassword, com.renvonix.messaging.Message message ) ;

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    bool sendServerMessage( IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, String encryptedAdminPassword, com.renvonix.messaging.Message message ) ;

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    void setFederationConfiguration( IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, String encryptedAdminPassword, com.fenvovio.jgl.Sequence federationInfos ) ;

    /// <summary>
    /// setHelpLocation and setLogLevel return a bool; getHelpLocation reads the location without
    /// credentials.
    /// </summary>
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    bool setHelpLocation( IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, String encryptedAdminPassword, String helpURL ) ;

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    bool setLogLevel( IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, String encryptedAdminPassword, int logLevel ) ;

    /// <summary>
    /// Participant notices: a mode change passes all participant users; a participants change also
    /// names the current user and whether that user was added.
    /// </summary>
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    void noteCollaborationSessionModeChange( UserContext userContext, com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail, com.fenvovio.jgl.Sequence participantUsers ) ;

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    void noteCollaborationSessionParticipantsChange( UserContext userContext, com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail, BoundUser currentUser, bool wasAdded, com.fenvovio.jgl.Sequence allParticipantUsers ) ;

    /// <summary>
    /// Returns whether the server is locked; lockServer takes a lock message and unlockServer takes
    /// none.
    /// </summary>
    bool getServerLocked( Out serverLockMessageOut );

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    void lockServer( IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, String encryptedAdminPassword, String serverLockedMessage ) ;

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    void unlockServer( IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, String encryptedAdminPassword ) ;
}

}
