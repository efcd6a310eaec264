/*
 * Remote observable that moderates a collaboration session. Callers use it to add, join and close
 * channels and to pass a baton among participants, by request, assignment or relinquishment. It
 * reads member properties, sets member attributes, sets or removes session properties, and serves
 * chat history and invitees. Session agents send replication updates through
 * issueReplicationUpdate. Most calls that take a collaboration context declare
 * CollaborationException, so callers must be ready to handle it.
 */
namespace com.renvonix.net.collaboration
{
	[ComExtensions.JavaInterface]
	public interface ICollaborationModerator : IRemoteObservable
	{
		/// <summary>
		/// The attribute string lists the declared Java exceptions as a count, here 1, followed by
		/// each exception's class path.
		/// </summary>
		[ComExtensions.JavaThrownExceptions("1;com/renvonix/net/collaboration/CollaborationException;")]
		CollaborationChannel addChannel(ICollaborationContext collaborationContext, ICollaborationSessionAgent agent, string name, com.renvonix.utils.User user);

		void addMonitor(ICollaborationMonitor monitor);

		[ComExtensions.JavaThrownExceptions("1;com/renvonix/net/collaboration/CollaborationException;")]
		void assignBatonTo(ICollaborationContext collaborationContext, CollaborationParticipant participant);

		[ComExtensions.JavaThrownExceptions("1;com/renvonix/net/collaboration/CollaborationException;")]
		void closeChannel(ICollaborationContext collaborationContext, CollaborationChannel channel);

		com.fenvovio.jgl.Sequence getChatHistory();

		int getIdentifier();

		com.fenvovio.jgl.Sequence getInvitees();

		[ComExtensions.JavaThrownExceptions("1;com/renvonix/net/collaboration/CollaborationException;")]
		MemberProperty getMemberProperty(ICollaborationContext collaborationContext, CollaborationMember member, string group, string name);

		string getName();

		void issueReplicationUpdate(ICollaborationSessionAgent agent, ReplicationUpdate[] replicationUpdates);

		[ComExtensions.JavaThrownExceptions("1;com/renvonix/net/collaboration/CollaborationException;")]
		void joinChannel(ICollaborationContext collaborationContext, ICollaborationSessionAgent agent, CollaborationChannel channel, com.renvonix.utils.User user);

		void ping();

		[ComExtensions.JavaThrownExceptions("1;com/renvonix/net/collaboration/CollaborationException;")]
		void postBatonRequest(ICollaborationContext collaborationContext);

		[ComExtensions.JavaThrownExceptions("1;com/renvonix/net/collaboration/CollaborationException;")]
		void postSessionMessage(com.renvonix.executive.locale.LStringWithArguments message);

		[ComExtensions.JavaThrownExceptions("1;com/renvonix/net/collaboration/CollaborationException;")]
		void relinquishBaton(ICollaborationContext collaborationContext, CollaborationParticipant participant);

		void removeAgentForChannel(CollaborationChannel channel, ICollaborationSessionAgent agent);

		void removeSessionProperty(SessionProperty sessionProperty);

		[ComExtensions.JavaThrownExceptions("1;com/renvonix/net/collaboration/CollaborationException;")]
		void setMemberAttributes(ICollaborationContext collaborationContext, CollaborationMember member, int attributes);

		void setSessionProperty(SessionProperty sessionProperty);

		/// <summary>
		/// The property flags are distinct powers of two, 1, 2 and 4, so they can be combined with
		/// OR; for example, broadcast | persistent = 1 | 4 = 5, and testing 5 &amp; 2 gives 0,
		/// which means exclude-origin is not set.
		/// </summary>
		public const int PROPERTY_BROADCAST = 1;

		public const int PROPERTY_EXCLUDE_ORIGIN = 2;

		public const int PROPERTY_PERSISTENT = 4;

		/// <summary>
		/// The value -1 stands for no channel.
		/// </summary>
		public const int NULL_CHANNEL = -1;

		/// <summary>
		/// A single shared participant built once from the null peer endpoint, a null argument, 0
		/// and -1, and named as an alias for the baton holder.
		/// </summary>
		public static readonly CollaborationParticipant ALIAS_BATON_HOLDER = new CollaborationParticipant(PeerEndPoint.NULL_PEER_END_POINT, null, 0, -1);
	}
}
