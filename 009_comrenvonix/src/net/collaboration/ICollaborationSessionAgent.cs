/*
 * Per-session agent that observes remote changes and also serves as an auxiliary notifier. It
 * registers replicating sessions, which addSession numbers by an int id, and can look them up or
 * remove them by that id. Around each replicated invocation it takes pre and post calls, and it
 * queues replication updates that it can flush and count. It starts collaborating with a
 * moderator, channel, pending updates, checksum and size, and stops again, and it can host a new
 * moderator or hand out a remote file callback.
 */
namespace com.renvonix.net.collaboration
{
	[ComExtensions.JavaInterface]
	public interface ICollaborationSessionAgent : IRemoteObserver, RemoteObservable.IRemoteAuxiliaryNotifier
	{
		int addSession(IReplicatingSession session);

		void flushReplicationUpdates();

		int getNumberOfUpdatesRemaining();

		/// <summary>
		/// Besides the returned history sequence, the checksum and size come back through the two
		/// Out parameters.
		/// </summary>
		com.fenvovio.jgl.Sequence getReplicationHistory(Out checksumOut, Out sizeOut);

		int getReplicationLevel();

		ICollaborationModerator hostCollaborationModerator(ICollaborationContext leaderCollaborationContext, com.renvonix.utils.User leaderUser, string name, com.fenvovio.jgl.HashMap properties, com.fenvovio.jgl.Sequence chatHistory);

		bool isReplicating();

		ReplicatableObject lookupObjectForToken(ReplicationToken token);

		[ComExtensions.JavaThrownExceptions("1;com/renvonix/net/collaboration/ReplicationException;")]
		ReplicatingSession lookupSession(int sessionID);

		void noteInitialized();

		void postReplicateInvocation(ReplicatingSession session);

		void postSessionMessage(com.renvonix.executive.locale.LStringWithArguments message);

		void preReplicateInvocation(ReplicatingSession session, string methodName, java.lang.Class[] argumentClasses, object[] arguments);

		[ComExtensions.JavaThrownExceptions("1;com/renvonix/net/collaboration/ReplicationException;")]
		void removeSession(int sessionID);

		void runThreadInCurrentContext(ReplicatingSession session, string threadName, bool isLowPriority, java.lang.Runnable runnable);

		void setContextData(object contextData);

		void startCollaborating(ICollaborationModerator moderator, CollaborationChannel channel, com.fenvovio.jgl.Sequence pendingUpdates, long checksum, long size);

		void stopCollaborating();

		IRemoteFileCallback getRemoteFileCallback();
	}
}
