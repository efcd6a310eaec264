/*
 * Stands in for an IServerAdmin that may not be attached yet. Nearly every interface method
 * fetches the current delegate through getServerAdminForMethodCall and forwards its arguments and
 * result unchanged. The delegate is kept in the AdminSurrogate base through setServerAdmin and
 * read back by getServerAdmin. Both are synchronized on this instance, as is
 * getServerAdminForMethodCall. A call made while no delegate is held fails with a RuntimeException
 * carrying the message given to the constructor. getServerAlias alone tolerates a missing
 * delegate, falling back to the application-wide ServerAlias property.
 */
using System;
using java.lang;
using com.renvonix.admin;
using com.renvonix.admin.server;
using com.renvonix.messaging;
using com.renvonix.utils;
using com.renvonix.repository;
using com.renvonix.executive;
using com.renvonix.os;
using com.fenvovio.jgl;

namespace com.renvonix.admin.server
{
	/// <summary>
	/// Implements IServerAdmin purely by forwarding. The class is sealed, so any member added to
	/// that interface needs a forwarder written here.
	/// </summary>
	public sealed class ServerAdminSurrogate : AdminSurrogate, IServerAdmin
	{
		/// <summary>
		/// nullExceptionMessage goes to the base and becomes the text of the RuntimeException
		/// thrown when a call arrives with no delegate held.
		/// </summary>
		public ServerAdminSurrogate(System.String nullExceptionMessage)
            : base(nullExceptionMessage)
        {
        }

		/// <exception cref="AdminException">
		/// </exception>
		public object executeAuxiliaryFunction(UserContext userContext, IAdminAuxiliaryFunction function)
		{
			// Like every forwarder below, this looks the delegate up afresh on each call, so a
			// delegate swapped in by setServerAdmin takes effect from the next call; the forwarded
			// call itself runs after the lock is released.
			return getServerAdminForMethodCall().executeAuxiliaryFunction(userContext, function);
		}

		/// <exception cref="RepositoryException">
		/// </exception>
		public RepositoryIdentifier getRepositoryIdentifierForName(System.String repositoryName)
		{
			return getServerAdminForMethodCall().getRepositoryIdentifierForName(repositoryName);
		}

		/// <exception cref="RepositoryException">
		/// </exception>
		public override RepositoryIdentifier getRepositoryIdentifierForV3Name(System.String repositoryName )
		{
			// Although it overrides a base declaration, it still goes to the delegate and so also
			// throws when none is held.
			return getServerAdminForMethodCall().getRepositoryIdentifierForV3Name(repositoryName);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public Sequence getFederationConfiguration()
		{
			return getServerAdminForMethodCall().getFederationConfiguration();
		}

		public System.String getHelpLocation()
		{
			return getServerAdminForMethodCall().getHelpLocation();
		}

		public com.renvonix.utils.Guid getPrincipalIDForUser(BoundUser user)
		{
			return getServerAdminForMethodCall().getPrincipalIDForUser(user);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public IRepository getRepository(UserContext userContext, RepositoryIdentifier identifier)
		{
			return getServerAdminForMethodCall().getRepository(userContext, identifier);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public Sequence getRepositoryPublishedToPrincipals(RepositoryIdentifier identifier)
		{
			return getServerAdminForMethodCall().getRepositoryPublishedToPrincipals(identifier);
		}

		public System.String getServerAlias()
		{
			IServerAdmin serverAdminl = this.getServerAdmin();
			// Uses getServerAdmin rather than getServerAdminForMethodCall so that a missing
			// delegate gives the configured alias instead of an exception. For example, before
			// setServerAdmin runs, the value is ApplicationContext's ServerAlias instance property
			// cast to string.
			return (serverAdminl != null) ? serverAdminl.getServerAlias() : (System.String) com.renvonix.utils.ApplicationContext.getSingleton().getInstanceProperty("ServerAlias");
		}

		public BoundUser getSystemUser()
		{
			return getServerAdminForMethodCall().getSystemUser();
		}

		public UserContextPrincipalData getUserContextPrincipalData(UserContext userContext)
		{
			return getServerAdminForMethodCall().getUserContextPrincipalData(userContext);
		}

		public bool killClient(com.renvonix.utils.IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, System.String encryptedAdminPassword, com.renvonix.net.PeerEndPoint clientPeerEndPoint)
		{
			// The encryptor, admin user and encrypted password travel untouched to the delegate,
			// here and in every admin-credential method below; no credential check happens in this
			// class.
			return getServerAdminForMethodCall().killClient(sourceEncryptor, adminUser, encryptedAdminPassword, clientPeerEndPoint);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public SecureObjectPolicy lockToPolicy(BoundUser owner, BoundUser requester, bool admin, SecureObjectLock3 secureObjectLock)
		{
			return getServerAdminForMethodCall().lockToPolicy(owner, requester, admin, secureObjectLock);
		}

		/// <exception cref="PrincipalsNotFoundException">
		/// </exception>
		/// <exception cref="AdminException">
		/// </exception>
		public SecureObjectLock3 policyToLock(BoundUser owner, SecureObjectPolicy secureObjectPolicy)
		{
			return getServerAdminForMethodCall().policyToLock(owner, secureObjectPolicy);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public CollaborationSessionData publishCollaborationSession(UserContext userContext, com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail, PublishingPolicy policy)
		{
			return getServerAdminForMethodCall().publishCollaborationSession(userContext, thumbnail, policy);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public void registerNonServicedRepository(UserContext userContext, RepositoryIdentifier repositoryIdentifier, IRepository repository)
		{
			getServerAdminForMethodCall().registerNonServicedRepository(userContext, repositoryIdentifier, repository);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public void sendRepositoryMessage(Message repositoryMessage)
		{
			getServerAdminForMethodCall().sendRepositoryMessage(repositoryMessage);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public void sendRepositoryMessage(Message repositoryMessage, Sequence teamIds)
		{
			// Overload taking teamIds. The compiler picks between the two sendRepositoryMessage
			// forms by argument list, and each maps to the same-shaped delegate overload.
			getServerAdminForMethodCall().sendRepositoryMessage(repositoryMessage, teamIds);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public void sendServerMessageToOnlineUsers(com.renvonix.utils.IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, System.String encryptedAdminPassword, Message message)
		{
			getServerAdminForMethodCall().sendServerMessageToOnlineUsers(sourceEncryptor, adminUser, encryptedAdminPassword, message);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public void sendServerMessageToAllUsers(com.renvonix.utils.IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, System.String encryptedAdminPassword, Message message)
		{
			getServerAdminForMethodCall().sendServerMessageToAllUsers(sourceEncryptor, adminUser, encryptedAdminPassword, message);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public bool sendServerMessage(com.renvonix.utils.IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, System.String encryptedAdminPassword, Message message)
		{
			return getServerAdminForMethodCall().sendServerMessage(sourceEncryptor, adminUser, encryptedAdminPassword, message);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public void setFederationConfiguration(com.renvonix.utils.IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, System.String encryptedAdminPassword, Sequence federationInfos)
		{
			getServerAdminForMethodCall().setFederationConfiguration(sourceEncryptor, adminUser, encryptedAdminPassword, federationInfos);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public bool setHelpLocation(com.renvonix.utils.IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, System.String encryptedAdminPassword, System.String helpURL)
		{
			return getServerAdminForMethodCall().setHelpLocation(sourceEncryptor, adminUser, encryptedAdminPassword, helpURL);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public bool setLogLevel(com.renvonix.utils.IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, System.String encryptedAdminPassword, int logLevel)
		{
			return getServerAdminForMethodCall().setLogLevel(sourceEncryptor, adminUser, encryptedAdminPassword, logLevel);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public void noteCollaborationSessionModeChange(UserContext userContext, com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail, Sequence participantUsers)
		{
			getServerAdminForMethodCall().noteCollaborationSessionModeChange(userContext, thumbnail, participantUsers);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public void noteCollaborationSessionParticipantsChange(UserContext userContext, com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail, BoundUser currentUser, bool wasAdded, Sequence allParticipantUsers)
		{
			getServerAdminForMethodCall().noteCollaborationSessionParticipantsChange(userContext, thumbnail, currentUser, wasAdded, allParticipantUsers);
		}

		public bool getServerLocked(com.renvonix.net.Out serverLockMessage)
		{
			// serverLockMessage is an out holder for the delegate to fill; this wrapper neither
			// reads nor resets it.
			return getServerAdminForMethodCall().getServerLocked(serverLockMessage);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public void lockServer(com.renvonix.utils.IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, System.String encryptedAdminPassword, System.String serverLockedMessage)
		{
			getServerAdminForMethodCall().lockServer(sourceEncryptor, adminUser, encryptedAdminPassword, serverLockedMessage);
		}

		/// <exception cref="AdminException">
		/// </exception>
		public void unlockServer(com.renvonix.utils.IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, System.String encryptedAdminPassword)
		{
			getServerAdminForMethodCall().unlockServer(sourceEncryptor, adminUser, encryptedAdminPassword);
		}

		/// <summary>
		/// Synchronized on this instance, like getServerAdmin and getServerAdminForMethodCall, so
		/// storing the delegate and reading it are ordered by the same monitor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void setServerAdmin(IServerAdmin serverAdmin)
		{
			base.setAdmin(serverAdmin);
		}

		/// <returns>
		/// com.renvonix.admin.server.IServerAdmin.
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private IServerAdmin getServerAdmin()
		{
			// The cast relies on the base holding an IServerAdmin, which holds for any value
			// stored through setServerAdmin.
			return (IServerAdmin) getAdmin();
		}

		/// <returns>
		/// com.renvonix.admin.server.IServerAdmin.
		/// </returns>
		/// <exception cref="java.lang.RuntimeException">
		/// java.lang.RuntimeException
		/// </exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public IServerAdmin getServerAdminForMethodCall()
		{
			// The read and the null check happen under one lock, but the caller invokes the
			// returned delegate after that lock is released.
			IServerAdmin serverAdmin = getServerAdmin();
			if (serverAdmin == null)
			{
				// This is an unchecked java.lang.RuntimeException, not AdminException, so callers
				// that catch only the documented AdminException will not catch the no-delegate
				// case.
				throw new java.lang.RuntimeException(nullExceptionMessage);
			}
			return serverAdmin;
		}

		/// <exception cref="CloneNotSupportedException">
		/// </exception>
		public override System.Object MemberwiseClone()
		{
			// ObjectImpl.clone runs first, so when it throws the documented
			// CloneNotSupportedException, base.MemberwiseClone is never reached. A successful copy
			// is shallow and shares the delegate reference held in the base.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			// The text comes from ObjectImpl.jloToString, not from the delegate.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
