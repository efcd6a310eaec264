using System;
using java.lang;

namespace com.renvonix.admin
{
	/// <summary>
	/// The admin server's services to a client: sessions, users, teams, publishing policies,
	/// mailboxes, appointments and the server's files. AdminSurrogate forwards each of them.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemote;")]
	public interface IAdmin : com.renvonix.net.IRemote
	{
		void answerAppointmentInvite(UserContext userContext, com.renvonix.utils.Guid identifier, bool accept, int attributes, com.fenvovio.jgl.Sequence properties, Reminder[] inviteeReminders);

		BoundUser assignRenvonixAssistantToUser(UserContext userContext, RenvonixAssistant renvonixAssistant);

		void blockUsers(UserContext userContext, com.fenvovio.jgl.Sequence targetUsers, bool block);

		void cancelAppointment(UserContext userContext, com.renvonix.utils.Guid identifier, int attributes, com.fenvovio.jgl.Sequence properties);

		void clientIsReady(UserContext userContext);

		void createMailbox(UserContext userContext, String parentMailboxName, String newMailboxName);

		TeamThumbnail createTeam(UserContext userContext, String teamName);

		void deleteMessage(UserContext userContext, String mailboxName, long messageId);

		void destroyMailbox(UserContext userContext, String mailboxName);

		void destroyTeam(UserContext userContext, String teamName);

		void disconnectRenvonixAssistantAssistee(UserContext userContext, BoundUser assistee, RenvonixAssistant assistantGroup, BoundUser assistant);

		void emptyMailbox(UserContext userContext, String mailboxName);

		com.renvonix.utils.NameValuePair[] establishSession(IClientContext clientContext, UserContext userContext, String clientHostnameUrl, long localUserProfileChecksum, com.fenvovio.jgl.Sequence clientAuditEvents);

		com.renvonix.utils.NameValuePair[] establishSession(IClientContext clientContext, UserContext userContext, String clientHostnameUrl, long localUserProfileChecksum, com.fenvovio.jgl.Sequence clientAuditEvents, com.renvonix.utils.NameValuePair[] clientProperties);

		com.renvonix.utils.IEncryptor getEncryptor();

		com.renvonix.messaging.Mailbox getMailboxesForUser(UserContext userContext);

		com.renvonix.messaging.Message[] getMessagesInMailbox(UserContext userContext, String mailboxName);

		com.renvonix.net.RemoteFile getRemoteFile(int fileIndex, String localeCode);

		com.renvonix.repository.RepositoryIdentifier getRepositoryIdentifierForV3Name(String repositoryName);

		PublishingPolicy getRepositoryPublishingPolicy(UserContext userContext, com.renvonix.repository.RepositoryIdentifier identifier);

		long getServerTime();

		Team3 getTeamByName(String teamName);

		PublishingPolicy getTeamPublishingPolicy(UserContext userContext, String teamName);

		com.renvonix.net.PeerEndPoint getUserPeerEndPoint(BoundUser user);

		com.fenvovio.jgl.Sequence getUsers(UserContext userContext);

		com.fenvovio.jgl.Sequence getUsersForPolicy(PublishingPolicy policy);

		UserStatus getUserStatus(UserContext userContext, BoundUser ofUser);

		bool isValidImpersonationContext(ImpersonationContext impersonationContext);

		void logoffUser(UserContext userContext, com.fenvovio.jgl.Sequence clientAuditEvents);

		AppointmentRequest modifyAppointment(UserContext userContext, AppointmentRequest appointmentRequest, bool commit);

		void monitorUsers(UserContext userContext, BoundUser[] addTheseUsers);

		void moveMailbox(UserContext userContext, String mailboxName, String newParentName);

		void moveMessage(UserContext userContext, String fromMailboxName, String toMailboxName, long messageId);

		AppointmentRequest newAppointment(UserContext userContext, AppointmentRequest appointmentRequest, bool commit);

		void noteRepositoryRenamed(UserContext userContext, com.renvonix.repository.RepositoryIdentifier currentIdentifier, com.renvonix.repository.RepositoryIdentifier newIdentifier);

		com.renvonix.messaging.Message readMessage(long messageID);

		com.renvonix.audio.AudioSegment[] readMessageAudioSegments(long messageID, int startingSegment);

		long[] readMessageReferencesInMailbox(UserContext userContext, String mailboxName);

		com.renvonix.messaging.Message[] readMessages(UserContext userContext, String mailboxName, long[] messageIDs);

		void removeCalendarEvent(UserContext userContext, com.renvonix.utils.Guid identifier);

		void renameMailbox(UserContext userContext, String oldMailboxName, String newMailboxName);

		void saveUserProfile(UserContext userContext, com.renvonix.utils.Profile userProfile);

		com.fenvovio.jgl.Sequence searchUsers(UserContext userContext, String fullNameFilter, String emailAddressFilter);

		long sendUserMessage(UserContext userContext, com.renvonix.messaging.Message message);

		void setRenvonixAssistantStatus(UserContext userContext, int status);

		void setContacts(UserContext userContext, com.fenvovio.jgl.Sequence contactUsers);

		void setRepositoryPublishingPolicy(UserContext userContext, com.renvonix.repository.RepositoryIdentifier identifier, PublishingPolicy policy);

		void setTeamPublishingPolicy(UserContext userContext, String teamName, PublishingPolicy policy);

		void setUserExtendedStatus(UserContext userContext, int status);

		void setUserProperties(UserContext userContext, UserProperties userProperties);

		void transferRenvonixAssistantAssistee(UserContext userContext, BoundUser assistee, RenvonixAssistant fromAssistantGroup, BoundUser fromAssistant, RenvonixAssistant toAssistantGroup, BoundUser toAssistant);

		void updateTeam(UserContext userContext, Team3 team);

		bool verifyIdentity(String username, String password);

		void verifyPublishing(PublishingPolicy publishing);
	}
}
