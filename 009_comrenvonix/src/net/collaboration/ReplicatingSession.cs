/*
 * Keeps the state of one replicated, observable session: per origin, an array of its objects
 * indexed by object ID, a running checksum of stored objects, an optional source file and a
 * busy-body context. Each session registers with its collaboration agent when built, takes its
 * session ID from it and unregisters in closeSession. Objects enter through storeObject and are
 * found with getObjectForToken, and getNextTokenValue gives the next free ID for an origin.
 * Recorded data, replication level and invocation bracketing are forwarded to the agent, and
 * noteChanges passes changes on to observers.
 */
namespace com.renvonix.net.collaboration {
	using com.renvonix.os;
	using com.renvonix.utils;
	using com.fenvovio.jgl;
	
	/// <summary><p> Part of the replication framework. This class extends 
	/// RemoteObservable to support replication sessions.
	/// </p></summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/collaboration/IReplicatingSession;")]
	public abstract class ReplicatingSession 
		: RemoteObservable, IReplicatingSession {
		public const int REPLICATION_REPLAY = 1;
		
		public const int REPLICATION_CAN_JOIN_WITH_COPY = 2;
		
		/// <summary>
		/// REPLICATION_REPLAY and REPLICATION_CAN_JOIN_WITH_COPY are distinct bits, 1 and 2, so a
		/// value of 3 carries both.
		/// </summary>
		public readonly int replicationFlags;
		
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly int sessionID;
		
		private readonly ICollaborationSessionAgent agent;
		
		private IBusyBodyContextObject busyBodyContext;
		
		/// <remarks><p> Map that keeps track of objects indexed by TokenValue token while
		/// replication is occurring. It is reset when replication is not occurring.
		/// </p></remarks>
		private readonly HashMap originMap;
		
		/// <remarks><p> Remote file that is the source of data of this session. This
		/// variable is only used for sessions that are opened from remote files.
		/// </p></remarks>
		private RemoteFile source;
		
		/// <summary>
		/// Sum of getHashCodeForObject over every stored object, so the order of storeObject calls
		/// does not change it; closeSession leaves it as it is.
		/// </summary>
		private long sessionChecksum;
		
		private Guid identifier;
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public ReplicatingSession(ICollaborationSessionAgent agent, int replicationFlags) : base(agent) {
			originMap = new HashMap();
			this.agent = agent;
			this.replicationFlags = replicationFlags;
			busyBodyContext = new BusyBodyContext();
			// The agent receives this session before any subclass constructor body has run, so it
			// sees subclass fields at their defaults; its return value becomes the read-only
			// sessionID.
			sessionID = agent.addSession(this);
			identifier = OSAdapter.getSingleton().createNewGuid();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public ICollaborationSessionAgent getCollaborationSessionAgent() {
			return agent;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public ReplicatableObject getReplicatableObjectForToken(TokenValue tokenValue) {
			return getObjectForToken(tokenValue);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public int getReplicationFlags() {
			return replicationFlags;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public long getSessionChecksum() {
			return sessionChecksum;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public long getSessionSize() {
			RemoteFile remoteFile = getSource();
			// 0 for a session with no source file.
			return remoteFile == null ? 0 : remoteFile.getSize();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public int getSessionID() {
			return sessionID;
		}
		
		public virtual void initializeTransfer(long size) {
		}
		
		public virtual Guid getIdentifier() {
			return identifier;
		}
		
		public virtual void closeSession() {
			// Observers are detached before the agent is told, and a failure in removeSession is
			// only logged, so the local state below is still cleared.
			deleteObservers();
			try {
				if (agent != null) {
					agent.removeSession(sessionID);
				}
			}
			catch (System.Exception ex) {
				java.lang.Throwable jex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ApplicationContext.advise("closeSession: exception = " + jex);
			}
			// After this every token lookup returns null and the source is released, even when
			// removeSession threw.
			originMap.clear();
			source = null;
		}
		
		public virtual IBusyBodyContextObject getBusyBodyContext() {
			return busyBodyContext;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public object getRecordedData(object key1, object key2) {
			// With an agent it must be a CollaborationSessionAgent for the cast to succeed; with
			// no agent the result is null.
			return agent != null ? ((CollaborationSessionAgent)(agent)).getRecordedData(key1, key2) : (null);
		}

		/// <summary>
		/// Forgets the data replayed under key1, so that later lookups fetch it afresh.
		/// </summary>
		public void resetRecordedData(object key1) {
			if (agent != null) {
				((CollaborationSessionAgent)(agent)).resetRecordedData(key1);
			}
		}
		
		public virtual IRemoteFileCallback getRemoteFileCallback() {
			return agent == null ? null : agent.getRemoteFileCallback();
		}
		
		public virtual void noteChanges() {
			noteChanges(null);
		}
		
		public virtual void noteChanges(object argument) {
			ApplicationContext.logReplication(new java.lang.StringBuffer().append("noteChanges: argument=").append(argument).append(",observable=").append(this).ToString());
			// The changed flag is set before notifying, and the argument, null from the overload
			// above, is handed on to observers.
			setChanged();
			notifyObservers(argument);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void recordData(object key1, object key2, object data) {
			if (agent != null) {
				((CollaborationSessionAgent)(agent)).recordData(key1, key2, data);
			}
		}
		
		public virtual void setBusyBodyContext(IBusyBodyContextObject value) {
			busyBodyContext = value;
		}
		
		public override string ToString() {
			// Reports the runtime subclass, e.g. session 3 prints as that class's name followed by
			// "(sessionID=3)".
			string className = com.ms.wfc.util.Utils.stripClassName(com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName());
			return (className + "(sessionID=" + sessionID + ')');
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual ReplicatableObject getObjectForToken(TokenValue tokenValue) {
			Array originObjects = ((Array)(originMap.get(tokenValue.origin)));
			// Null when the origin is unknown, when objectID is at or beyond the array size, or
			// when the slot is an unfilled gap; for an array of size 3, objectID 5 returns null
			// without reading it.
			return originObjects == null ? null : tokenValue.objectID < originObjects.size() ? ((ReplicatableObject)(originObjects.at(tokenValue.objectID))) : null;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual TokenValue getNextTokenValue(object origin) {
			Array originObjects = ((Array)(originMap.get(origin)));
			// The next ID is the array size, not the count of stored objects: storing only ID 4
			// for a new origin makes the size 5, so the next token is 5.
			return originObjects == null ? new TokenValue(origin, 0) : new TokenValue(origin, originObjects.size());
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual RemoteFile getSource() {
			return source;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void setSource(RemoteFile source) {
			this.source = source;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void storeObject(ReplicatableObject @object, string condition) {
			TokenValue tokenValue = @object.getTokenValue();
			ErrorHandling.assert((tokenValue != null), "Invalid token value");
			Array originObjects = ((Array)(originMap.get(tokenValue.origin)));
			if (originObjects == null) {
				originObjects = new Array();
				originMap.put(tokenValue.origin, originObjects);
			}
			// Growing to objectID + 1 creates the slot and fills any new ones with null, e.g.
			// storing ID 4 into an empty array leaves 0 to 3 empty.
			if (tokenValue.objectID >= originObjects.size()) {
				originObjects.setSize(tokenValue.objectID + 1);
			}
			// A token may be stored once; storing the same origin and ID again fails here.
			ErrorHandling.assert((originObjects.at(tokenValue.objectID) == null), "Token already assigned: " + tokenValue);
			// Only an object with no session yet is bound to this one; an object that already has
			// a session keeps it but is still stored.
			if (@object.getSession() == null) {
				@object.setTokenValue(this, tokenValue);
			}
			originObjects.put(tokenValue.objectID, @object);
			sessionChecksum += getHashCodeForObject(@object);
			// Called once the object is already reachable through getObjectForToken.
			CollaborationSessionAgent.onStoreObject(this, @object, condition);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public int getNumberOfUpdatesRemaining() {
			// These four forward to the agent and need a non-null one.
			return agent.getNumberOfUpdatesRemaining();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public int getReplicationLevel() {
			return agent.getReplicationLevel();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public void preReplicateInvocation(string methodName, java.lang.Class[] argumentClasses, object[] arguments) {
			agent.preReplicateInvocation(this, methodName, argumentClasses, arguments);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public void postReplicateInvocation() {
			agent.postReplicateInvocation(this);
		}
		
		private static long getHashCodeForObject(object @object) {
			// Starts from the runtime class name's hash, so two objects of one class that add
			// nothing else give equal values.
			int hashCode = com.ms.vjsharp.lang.StringImpl.hashCode(com.ms.vjsharp.lang.ObjectImpl.getClass(@object).getName());
			if (@object is ReplicatableObject) {
				ReplicatableObject replicatableObject = (ReplicatableObject)@object;
				hashCode += replicatableObject.getTokenValue().GetHashCode();
			}
			else if (com.ms.vjsharp.lang.ObjectImpl.getClass(@object).isPrimitive() || com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.isInstanceOfString(@object)) {
				// Values passing the check above add their own hash, and other objects add nothing
				// beyond the class name; the int sum wraps on overflow before it is widened to
				// long.
				hashCode += @object is string ? com.ms.vjsharp.lang.StringImpl.hashCode(((string)@object)) : com.ms.vjsharp.lang.ObjectImpl.hashCode(@object);
			}
			return hashCode;
		}
		
		/// <summary>
		/// Default context set by the constructor, holding no state, until setBusyBodyContext
		/// replaces it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IBusyBodyContextObject;")]
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class BusyBodyContext 
			: IBusyBodyContextObject {
			[com.ms.vjsharp.cor.JavaFlags(2)]
			public BusyBodyContext() {
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone() {
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString() {
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
