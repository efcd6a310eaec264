/*
 * Base for serializable objects that carry a replication token value bound to a session. The
 * session reference is not serialized, so a deserialized object has no session until setTokenValue
 * runs, and until then updateDomain does nothing.
 */
#define TRACE
#define DEBUG

using System;
using com.renvonix.utils;

namespace com.renvonix.net.collaboration
{
	[Serializable]
	public abstract class ReplicatableObject : TraceableObject
	{
		[NonSerialized] private ReplicatingSession session;
		private TokenValue tokenValue;

		/// <summary>
		/// Reads session.sessionID, so setTokenValue must have supplied a session first.
		/// </summary>
		public virtual ReplicationToken makeReplicationToken()
		{ return new ReplicationToken(session.sessionID, tokenValue); }

		public virtual void updateDomain(RemoteFile source) { if (session != null) session.setSource(source); }

		public virtual ReplicatingSession getSession() { return session; }

		public virtual TokenValue getTokenValue() { return tokenValue; }

		/// <summary>
		/// The assert allows the first assignment, or assigning an equal value again; the session
		/// is replaced on every call.
		/// </summary>
		public virtual void setTokenValue(ReplicatingSession session, TokenValue tokenValue)
		{
			ErrorHandling.assert(
				this.tokenValue == null || this.tokenValue.Equals(tokenValue),
				"ReplicatableObject.setTokenValue: Attempt to reset replication token value");
			this.session = session;
			this.tokenValue = tokenValue;
		}
	}
}
