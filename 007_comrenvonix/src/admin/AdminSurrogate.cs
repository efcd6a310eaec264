/*
 * Stands in for an IAdmin that may be set later or found at run time: every interface method
 * forwards its arguments unchanged to the object from getAdminForMethodCall and returns that
 * object's result. setAdmin stores a target, and when none is stored, getAdmin may look one up
 * under the name "Admin" through the Orb singleton. If neither gives an object, the forwarded call
 * fails with a RuntimeException carrying nullExceptionMessage. The lock that the synchronized
 * methods take covers only picking the target; the forwarded call runs after the lock is released.
 */
using System;
using java.lang;

namespace com.renvonix.admin
{
	public class AdminSurrogate : IAdmin
	{
/*----------------------------------------- InstanceFields --------------------------------------*/
		public readonly String nullExceptionMessage;
		/// <summary>
		/// Target set by setAdmin; it is null until then, or after setAdmin(null).
		/// </summary>
		private IAdmin admin = null;
/*---------------------------------------- Constructors -----------------------------------------*/
/*----------------------------------------- Constructor -----------------------------------------*/
		public AdminSurrogate(String nullExceptionMessage)
		{
			// Kept for getAdminForMethodCall, which puts it in the RuntimeException raised when no
			// target is found.
			this.nullExceptionMessage = nullExceptionMessage;
		} //constructor
/*---------------------------------------- InstanceMethods --------------------------------------*/
		public virtual void answerAppointmentInvite(UserContext userContext, com.renvonix.utils.Guid identifier, bool accept, int attributes, com.fenvovio.jgl.Sequence properties, Reminder[] inviteeReminders)
		{
			// As in every forwarder here, thiz is only an alias for this; the target is resolved
			// on each call, so a later setAdmin redirects the next call.
			AdminSurrogate thiz = this;
			// Any exception the target throws reaches the caller unchanged, because nothing here
			// catches it.
			thiz.getAdminForMethodCall().answerAppointmentInvite(userContext, identifier, accept, attributes, properties, inviteeReminders);
		} //method answerAppointmentInvite
		public virtual BoundUser assignRenvonixAssistantToUser(UserContext userContext, RenvonixAssistant renvonixAssistant)
		{
			AdminSurrogate thiz = this;
			BoundUser dummy1 = default(BoundUser);
			// The local's default is always overwritten: this line either assigns the target's
			// result or throws.
			dummy1 = thiz.getAdminForMethodCall().assignRenvonixAssistantToUser(userContext, renvonixAssistant);
			return dummy1;
		} //method assignRenvonixAssistantToUser
		public virtual void blockUsers(UserContext userContext, com.fenvovio.jgl.Sequence targetUsers, bool block)
		{
			AdminSurrogate thiz = this;
			// targetUsers and block go to the target as given; the surrogate checks neither.
			thiz.getAdminForMethodCall().blockUsers(userContext, targetUsers, block);
		} //method blockUsers
		public virtual void cancelAppointment(UserContext userContext, com.renvonix.utils.Guid identifier, int attributes, com.fenvovio.jgl.Sequence properties)
		{
			AdminSurrogate thiz = this;
			// identifier, attributes and properties pass as given; the surrogate leaves the
			// meaning of the attribute bits to the target.
			thiz.getAdminForMethodCall().cancelAppointment(userContext, identifier, attributes, properties);
		} //method cancelAppointment
		public virtual void clientIsReady(UserContext userContext)
		{
			AdminSurrogate thiz = this;
			// The surrogate keeps no session state; it passes userContext on and does nothing
			// else.
			thiz.getAdminForMethodCall().clientIsReady(userContext);
		} //method clientIsReady
		public virtual void createMailbox(UserContext userContext, String parentMailboxName, String newMailboxName)
		{
			AdminSurrogate thiz = this;
			// Mailbox names pass through without checks, so empty or null names reach the target
			// as they are.
			thiz.getAdminForMethodCall().createMailbox(userContext, parentMailboxName, newMailboxName);
		} //method createMailbox
		public virtual TeamThumbnail createTeam(UserContext userContext, String teamName)
		{
			AdminSurrogate thiz = this;
			TeamThumbnail dummy2 = default(TeamThumbnail);
			// Returns whatever TeamThumbnail the target gives back, null included.
			dummy2 = thiz.getAdminForMethodCall().createTeam(userContext, teamName);
			return dummy2;
		} //method createTeam
		public virtual void deleteMessage(UserContext userContext, String mailboxName, long messageId)
		{
			AdminSurrogate thiz = this;
			thiz.getAdminForMethodCall().deleteMessage(userContext, mailboxName, messageId);
		} //method deleteMessage
		public virtual void destroyMailbox(UserContext userContext, String mailboxName)
		{
			AdminSurrogate thiz = this;
			// No existence check on mailboxName is made here; failures surface as whatever the
			// target throws.
			thiz.getAdminForMethodCall().destroyMailbox(userContext, mailboxName);
		} //method destroyMailbox
		public virtual void destroyTeam(UserContext userContext, String teamName)
		{
			AdminSurrogate thiz = this;
			thiz.getAdminForMethodCall().destroyTeam(userContext, teamName);
		} //method destroyTeam
		public virtual void disconnectRenvonixAssistantAssistee(UserContext userContext, BoundUser assistee, RenvonixAssistant assistantGroup, BoundUser assistant)
		{
			AdminSurrogate thiz = this;
			// assistantGroup and assistant are forwarded together with the assistee; none of them
			// is checked for null here.
			thiz.getAdminForMethodCall().disconnectRenvonixAssistantAssistee(userContext, assistee, assistantGroup, assistant);
		} //method disconnectRenvonixAssistantAssistee
		public virtual void emptyMailbox(UserContext userContext, String mailboxName)
		{
			AdminSurrogate thiz = this;
			thiz.getAdminForMethodCall().emptyMailbox(userContext, mailboxName);
		} //method emptyMailbox
		public virtual com.renvonix.utils.NameValuePair[] establishSession(IClientContext clientContext, UserContext userContext, String clientHostnameUrl, long localUserProfileChecksum, com.fenvovio.jgl.Sequence clientAuditEvents)
		{
			AdminSurrogate thiz = this;
			com.renvonix.utils.NameValuePair[] dummy3 = null;
			// The five-argument overload calls the target's five-argument overload, so the
			// surrogate itself supplies no default for clientProperties.
			dummy3 = thiz.getAdminForMethodCall().establishSession(clientContext, userContext, clientHostnameUrl, localUserProfileChecksum, clientAuditEvents);
			return dummy3;
		} //method establishSession
		public virtual com.renvonix.utils.NameValuePair[] establishSession(IClientContext clientContext, UserContext userContext, String clientHostnameUrl, long localUserProfileChecksum, com.fenvovio.jgl.Sequence clientAuditEvents, com.renvonix.utils.NameValuePair[] clientProperties)
		{
			AdminSurrogate thiz = this;
			com.renvonix.utils.NameValuePair[] dummy4 = null;
			// Forwards clientProperties to the target's six-argument overload; the two overloads
			// never call each other here.
			dummy4 = thiz.getAdminForMethodCall().establishSession(clientContext, userContext, clientHostnameUrl, localUserProfileChecksum, clientAuditEvents, clientProperties);
			return dummy4;
		} //method establishSession
		public virtual com.renvonix.utils.IEncryptor getEncryptor()
		{
			AdminSurrogate thiz = this;
			com.renvonix.utils.IEncryptor dummy5 = null;
			// Takes no user context; the encryptor returned is the target's own, not one held by
			// the surrogate.
			dummy5 = thiz.getAdminForMethodCall().getEncryptor();
			return dummy5;
		} //method getEncryptor
		public virtual com.renvonix.messaging.Mailbox getMailboxesForUser(UserContext userContext)
		{
			AdminSurrogate thiz = this;
			com.renvonix.messaging.Mailbox dummy6 = default(com.renvonix.messaging.Mailbox);
			// A single Mailbox comes back, whatever structure the target builds for the user.
			dummy6 = thiz.getAdminForMethodCall().getMailboxesForUser(userContext);
			return dummy6;
		} //method getMailboxesForUser
		public virtual com.renvonix.messaging.Message[] getMessagesInMailbox(UserContext userContext, String mailboxName)
		{
			AdminSurrogate thiz = this;
			com.renvonix.messaging.Message[] dummy7 = null;
			dummy7 = thiz.getAdminForMethodCall().getMessagesInMailbox(userContext, mailboxName);
			return dummy7;
		} //method getMessagesInMailbox
		public virtual com.renvonix.net.RemoteFile getRemoteFile(int fileIndex, String localeCode)
		{
			AdminSurrogate thiz = this;
			com.renvonix.net.RemoteFile dummy8 = default(com.renvonix.net.RemoteFile);
			// fileIndex and localeCode are passed unchanged; no range check on the index is done
			// here.
			dummy8 = thiz.getAdminForMethodCall().getRemoteFile(fileIndex, localeCode);
			return dummy8;
		} //method getRemoteFile
		public virtual com.renvonix.repository.RepositoryIdentifier getRepositoryIdentifierForV3Name(String repositoryName)
		{
			AdminSurrogate thiz = this;
			com.renvonix.repository.RepositoryIdentifier dummy9 = default(com.renvonix.repository.RepositoryIdentifier);
			dummy9 = thiz.getAdminForMethodCall().getRepositoryIdentifierForV3Name(repositoryName);
			return dummy9;
		} //method getRepositoryIdentifierForV3Name
		public virtual PublishingPolicy getRepositoryPublishingPolicy(UserContext userContext, com.renvonix.repository.RepositoryIdentifier identifier)
		{
			AdminSurrogate thiz = this;
			PublishingPolicy dummy10 = default(PublishingPolicy);
			dummy10 = thiz.getAdminForMethodCall().getRepositoryPublishingPolicy(userContext, identifier);
			return dummy10;
		} //method getRepositoryPublishingPolicy
		public virtual long getServerTime()
		{
			AdminSurrogate thiz = this;
			long dummy11 = 0;
			// Each call asks the current target for its time; nothing is cached, so two calls may
			// reach different targets if setAdmin runs between them.
			dummy11 = thiz.getAdminForMethodCall().getServerTime();
			return dummy11;
		} //method getServerTime
		public virtual Team3 getTeamByName(String teamName)
		{
			AdminSurrogate thiz = this;
			Team3 dummy12 = default(Team3);
			// No UserContext is passed, so the target receives only the team name.
			dummy12 = thiz.getAdminForMethodCall().getTeamByName(teamName);
			return dummy12;
		} //method getTeamByName
		public virtual PublishingPolicy getTeamPublishingPolicy(UserContext userContext, String teamName)
		{
			AdminSurrogate thiz = this;
			PublishingPolicy dummy13 = default(PublishingPolicy);
			dummy13 = thiz.getAdminForMethodCall().getTeamPublishingPolicy(userContext, teamName);
			return dummy13;
		} //method getTeamPublishingPolicy
		public virtual com.renvonix.net.PeerEndPoint getUserPeerEndPoint(BoundUser user)
		{
			AdminSurrogate thiz = this;
			com.renvonix.net.PeerEndPoint dummy14 = default(com.renvonix.net.PeerEndPoint);
			// Only the user is passed, with no caller context.
			dummy14 = thiz.getAdminForMethodCall().getUserPeerEndPoint(user);
			return dummy14;
		} //method getUserPeerEndPoint
		public virtual com.fenvovio.jgl.Sequence getUsers(UserContext userContext)
		{
			AdminSurrogate thiz = this;
			com.fenvovio.jgl.Sequence dummy15 = default(com.fenvovio.jgl.Sequence);
			dummy15 = thiz.getAdminForMethodCall().getUsers(userContext);
			return dummy15;
		} //method getUsers
		public virtual com.fenvovio.jgl.Sequence getUsersForPolicy(PublishingPolicy policy)
		{
			AdminSurrogate thiz = this;
			com.fenvovio.jgl.Sequence dummy16 = default(com.fenvovio.jgl.Sequence);
			// The policy object is the only input; the returned Sequence is the target's.
			dummy16 = thiz.getAdminForMethodCall().getUsersForPolicy(policy);
			return dummy16;
		} //method getUsersForPolicy
		public virtual UserStatus getUserStatus(UserContext userContext, BoundUser ofUser)
		{
			AdminSurrogate thiz = this;
			UserStatus dummy17 = default(UserStatus);
			dummy17 = thiz.getAdminForMethodCall().getUserStatus(userContext, ofUser);
			return dummy17;
		} //method getUserStatus
		public virtual bool isValidImpersonationContext(ImpersonationContext impersonationContext)
		{
			AdminSurrogate thiz = this;
			bool dummy18 = false;
			// The answer is the target's; false comes back only when the target returns false,
			// since a missing target throws instead.
			dummy18 = thiz.getAdminForMethodCall().isValidImpersonationContext(impersonationContext);
			return dummy18;
		} //method isValidImpersonationContext
		public virtual void logoffUser(UserContext userContext, com.fenvovio.jgl.Sequence clientAuditEvents)
		{
			AdminSurrogate thiz = this;
			thiz.getAdminForMethodCall().logoffUser(userContext, clientAuditEvents);
		} //method logoffUser
		public virtual AppointmentRequest modifyAppointment(UserContext userContext, AppointmentRequest appointmentRequest, bool commit)
		{
			AdminSurrogate thiz = this;
			AppointmentRequest dummy19 = default(AppointmentRequest);
			// commit is forwarded as it is; the surrogate returns the target's AppointmentRequest
			// without inspecting it.
			dummy19 = thiz.getAdminForMethodCall().modifyAppointment(userContext, appointmentRequest, commit);
			return dummy19;
		} //method modifyAppointment
		public virtual void monitorUsers(UserContext userContext, BoundUser[] addTheseUsers)
		{
			AdminSurrogate thiz = this;
			// The array reference itself is handed on, so the target works on the caller's array.
			thiz.getAdminForMethodCall().monitorUsers(userContext, addTheseUsers);
		} //method monitorUsers
		public virtual void moveMailbox(UserContext userContext, String mailboxName, String newParentName)
		{
			AdminSurrogate thiz = this;
			thiz.getAdminForMethodCall().moveMailbox(userContext, mailboxName, newParentName);
		} //method moveMailbox
		public virtual void moveMessage(UserContext userContext, String fromMailboxName, String toMailboxName, long messageId)
		{
			AdminSurrogate thiz = this;
			// The source and destination mailbox names and the message id go in the same order the
			// target declares them.
			thiz.getAdminForMethodCall().moveMessage(userContext, fromMailboxName, toMailboxName, messageId);
		} //method moveMessage
		public virtual AppointmentRequest newAppointment(UserContext userContext, AppointmentRequest appointmentRequest, bool commit)
		{
			AdminSurrogate thiz = this;
			AppointmentRequest dummy20 = default(AppointmentRequest);
			dummy20 = thiz.getAdminForMethodCall().newAppointment(userContext, appointmentRequest, commit);
			return dummy20;
		} //method newAppointment
		public virtual void noteRepositoryRenamed(UserContext userContext, com.renvonix.repository.RepositoryIdentifier currentIdentifier, com.renvonix.repository.RepositoryIdentifier newIdentifier)
		{
			AdminSurrogate thiz = this;
			// Both identifiers are forwarded; the surrogate does not compare them.
			thiz.getAdminForMethodCall().noteRepositoryRenamed(userContext, currentIdentifier, newIdentifier);
		} //method noteRepositoryRenamed
		public virtual com.renvonix.messaging.Message readMessage(long messageID)
		{
			AdminSurrogate thiz = this;
			com.renvonix.messaging.Message dummy21 = default(com.renvonix.messaging.Message);
			dummy21 = thiz.getAdminForMethodCall().readMessage(messageID);
			return dummy21;
		} //method readMessage
		public virtual com.renvonix.audio.AudioSegment[] readMessageAudioSegments(long messageID, int startingSegment)
		{
			AdminSurrogate thiz = this;
			com.renvonix.audio.AudioSegment[] dummy22 = null;
			// startingSegment reaches the target unchanged; any bounds handling is left to the
			// target.
			dummy22 = thiz.getAdminForMethodCall().readMessageAudioSegments(messageID, startingSegment);
			return dummy22;
		} //method readMessageAudioSegments
		public virtual long[] readMessageReferencesInMailbox(UserContext userContext, String mailboxName)
		{
			AdminSurrogate thiz = this;
			long[] dummy23 = null;
			// The returned long array is the target's own result, passed back as received.
			dummy23 = thiz.getAdminForMethodCall().readMessageReferencesInMailbox(userContext, mailboxName);
			return dummy23;
		} //method readMessageReferencesInMailbox
		public virtual com.renvonix.messaging.Message[] readMessages(UserContext userContext, String mailboxName, long[] messageIDs)
		{
			AdminSurrogate thiz = this;
			com.renvonix.messaging.Message[] dummy24 = null;
			dummy24 = thiz.getAdminForMethodCall().readMessages(userContext, mailboxName, messageIDs);
			return dummy24;
		} //method readMessages
		public virtual void removeCalendarEvent(UserContext userContext, com.renvonix.utils.Guid identifier)
		{
			AdminSurrogate thiz = this;
			thiz.getAdminForMethodCall().removeCalendarEvent(userContext, identifier);
		} //method removeCalendarEvent
		public virtual void renameMailbox(UserContext userContext, String oldMailboxName, String newMailboxName)
		{
			AdminSurrogate thiz = this;
			thiz.getAdminForMethodCall().renameMailbox(userContext, oldMailboxName, newMailboxName);
		} //method renameMailbox
		public virtual void saveUserProfile(UserContext userContext, com.renvonix.utils.Profile userProfile)
		{
			AdminSurrogate thiz = this;
			// The Profile reference goes straight through; nothing is saved in the surrogate.
			thiz.getAdminForMethodCall().saveUserProfile(userContext, userProfile);
		} //method saveUserProfile
		public virtual com.fenvovio.jgl.Sequence searchUsers(UserContext userContext, String fullNameFilter, String emailAddressFilter)
		{
			AdminSurrogate thiz = this;
			com.fenvovio.jgl.Sequence dummy25 = default(com.fenvovio.jgl.Sequence);
			dummy25 = thiz.getAdminForMethodCall().searchUsers(userContext, fullNameFilter, emailAddressFilter);
			// Either filter may be empty or null; the surrogate passes both on without
			// interpreting them.
			return dummy25;
		} //method searchUsers
		public virtual long sendUserMessage(UserContext userContext, com.renvonix.messaging.Message message)
		{
			AdminSurrogate thiz = this;
			long dummy26 = 0;
			// The long result is the target's return value; the initial 0 is never returned.
			dummy26 = thiz.getAdminForMethodCall().sendUserMessage(userContext, message);
			return dummy26;
		} //method sendUserMessage
		public virtual void setRenvonixAssistantStatus(UserContext userContext, int status)
		{
			AdminSurrogate thiz = this;
			// status is a plain int here; any check against the RenvonixAssistant status constants
			// happens in the target.
			thiz.getAdminForMethodCall().setRenvonixAssistantStatus(userContext, status);
		} //method setRenvonixAssistantStatus
		public virtual void setContacts(UserContext userContext, com.fenvovio.jgl.Sequence contactUsers)
		{
			AdminSurrogate thiz = this;
			thiz.getAdminForMethodCall().setContacts(userContext, contactUsers);
		} //method setContacts
		public virtual void setRepositoryPublishingPolicy(UserContext userContext, com.renvonix.repository.RepositoryIdentifier identifier, PublishingPolicy policy)
		{
			AdminSurrogate thiz = this;
			thiz.getAdminForMethodCall().setRepositoryPublishingPolicy(userContext, identifier, policy);
		} //method setRepositoryPublishingPolicy
		public virtual void setTeamPublishingPolicy(UserContext userContext, String teamName, PublishingPolicy policy)
		{
			AdminSurrogate thiz = this;
			thiz.getAdminForMethodCall().setTeamPublishingPolicy(userContext, teamName, policy);
		} //method setTeamPublishingPolicy
		public virtual void setUserExtendedStatus(UserContext userContext, int status)
		{
			AdminSurrogate thiz = this;
			// status is forwarded as an unchecked int.
			thiz.getAdminForMethodCall().setUserExtendedStatus(userContext, status);
		} //method setUserExtendedStatus
		public virtual void setUserProperties(UserContext userContext, UserProperties userProperties)
		{
			AdminSurrogate thiz = this;
			thiz.getAdminForMethodCall().setUserProperties(userContext, userProperties);
		} //method setUserProperties
		public virtual void transferRenvonixAssistantAssistee(UserContext userContext, BoundUser assistee, RenvonixAssistant fromAssistantGroup, BoundUser fromAssistant, RenvonixAssistant toAssistantGroup, BoundUser toAssistant)
		{
			AdminSurrogate thiz = this;
			// All six arguments go across in the same order; the surrogate does not check that the
			// from and to groups differ.
			thiz.getAdminForMethodCall().transferRenvonixAssistantAssistee(userContext, assistee, fromAssistantGroup, fromAssistant, toAssistantGroup, toAssistant);
		} //method transferRenvonixAssistantAssistee
		public virtual void updateTeam(UserContext userContext, Team3 team)
		{
			AdminSurrogate thiz = this;
			// The whole Team3 object is sent; the surrogate does not read its name.
			thiz.getAdminForMethodCall().updateTeam(userContext, team);
		} //method updateTeam
		public virtual bool verifyIdentity(String username, String password)
		{
			AdminSurrogate thiz = this;
			bool dummy27 = false;
			// username and password are handed straight to the target; the surrogate neither
			// stores nor inspects them.
			dummy27 = thiz.getAdminForMethodCall().verifyIdentity(username, password);
			return dummy27;
		} //method verifyIdentity
		public virtual void verifyPublishing(PublishingPolicy publishing)
		{
			AdminSurrogate thiz = this;
			// Returns nothing and forwards as it is; an exception from the target is the only
			// signal back to the caller.
			thiz.getAdminForMethodCall().verifyPublishing(publishing);
		} //method verifyPublishing
		// synchronized required to ensure getAdmin is not called by setAdmin till this
		// method returns.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public bool haveAdmin()
		{
			// Tests only the stored field, so it gives false even when getAdmin could still find a
			// target through the Orb lookup.
			bool dummy28 = false;
			dummy28 = this.admin != null;
			return dummy28;
		} //method haveAdmin
		// synchronized required to ensure setAdmin is not called by haveAdmin till this
		// method returns.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void setAdmin(IAdmin admin)
		{
			// Accepts null, which clears the target and lets getAdmin fall back to the Orb lookup
			// again.
			this.admin = admin;
		} //method setAdmin
		// synchronized required to ensure getAdmin is not called by setAdmin till this
		// method returns.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public IAdmin getAdmin()
		{
			IAdmin dummy29 = null;
			// if we don't have a server then use the single Admin instance for this server.
			if (this.admin == null && com.renvonix.net.Orb.getSingleton().getMode() == 1)
			{
				// Reached only when no target is stored and the Orb singleton's mode equals 1; the
				// local peer's domain endpoint is asked for an object named "Admin".
				try
				{
					com.renvonix.net.PeerEndPoint peer = com.renvonix.net.Orb.getSingleton().getLocalPeerEndPoint().getDomainPeerEndPoint();
					// The lookup result is returned without being stored in admin, so each later
					// call with admin still null repeats the lookup.
					dummy29 = (IAdmin) com.renvonix.net.Orb.getSingleton().lookup(peer, "Admin");
				}
				catch (System.Exception)
				{
					// Any exception from the lookup is swallowed; admin is null on this path, so
					// the result is null and getAdminForMethodCall turns that into its
					// RuntimeException.
					dummy29 = this.admin;
				}
			} //checking for the existence of a server
			else
			{
				// When a target is stored, or the Orb is in any other mode, the stored value is
				// returned as it is, null included.
				dummy29 = this.admin;
			} //returning the valid admin whether it's the instance admin or the server admin
			return dummy29;
		} //method getAdmin
		// synchronized required to insure that getAdmin() does not return null after the
		// isNull test.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private IAdmin getAdminForMethodCall()
		{
			// The instance lock is reentrant, so calling the synchronized getAdmin while holding
			// it does not block.
			IAdmin result = this.getAdmin();
			// implies that we are neither in a server app nor have admin instance.
			if (result == null)
			{
				// Raised as a RuntimeException carrying the message given to the constructor.
				RuntimeException thrownException_0x0 = new RuntimeException(nullExceptionMessage);
				throw thrownException_0x0;
			} //checking to see if the admin instance is valid
			// The lock is released on return, so the forwarded call runs outside it with this
			// reference, even if setAdmin changes the field in the meantime.
			return result;
		} //method getAdminForMethodCall
		public virtual Object MemberwiseClone()
		{
			Object dummy1 = null;
			// The returned object comes from base.MemberwiseClone, a shallow copy, so the clone
			// shares the same admin target reference.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			dummy1 = base.MemberwiseClone();
			return dummy1;
		} //method MemberwiseClone
		public override String ToString()
		{
			String dummy30 = null;
			// The text comes from ObjectImpl.jloToString, not from the target's ToString.
			dummy30 = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return dummy30;
		} //method ToString
	} //class AdminSurrogate
} //namespace com.renvonix.admin
