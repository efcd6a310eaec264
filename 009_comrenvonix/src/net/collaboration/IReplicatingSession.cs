/*
 * Remote observable replicating session: it exposes its agent, id, identifier, flags, checksum,
 * size and busy-body context, resolves token values to replicatable objects, and prepares a
 * transfer of a given size.
 */
using System;

namespace com.renvonix.net.collaboration
{
	[ComExtensions.JavaInterface]
	public interface IReplicatingSession : IRemoteObservable
	{
		ICollaborationSessionAgent getCollaborationSessionAgent();

		ReplicatableObject getReplicatableObjectForToken(TokenValue tokenValue);

		int getReplicationFlags();

		long getSessionChecksum();

		long getSessionSize();

		int getSessionID();

		void initializeTransfer(long size);

		com.renvonix.utils.IBusyBodyContextObject getBusyBodyContext();

		com.renvonix.utils.Guid getIdentifier();
	}
}
