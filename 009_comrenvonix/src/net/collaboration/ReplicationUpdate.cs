/*
 * Records a method call on a replicating session so that it can be sent to other processes or
 * recorded and replayed. The constructor serializes the arguments at once through
 * RemoteFileSubstitute, which swaps each remote file agent for an index token and collects the
 * remote files it meets. The class's own writeObject and readObject then carry those agents or
 * files with the update, the format chosen by the NetSerializing thread property. A received
 * update needs prepareToInvoke before invoke, which rebuilds the arguments and turns tokens back
 * into agents; invoke then calls the named method on the session by reflection.
 */
namespace com.renvonix.net.collaboration {
	using System;
	using Array = com.fenvovio.jgl.Array;
	
	/// <summary><p> A replication update is a custom set of information associated with
	/// the method invocation on a remote method call.
	/// </p></summary>
	[Serializable]
	public sealed class ReplicationUpdate {
		/// <remarks><p> The sequence number of this update. Sequence numbers are used
		/// by the upstream agent to resolve race-conditions for concurrent object
		/// creation.
		/// </p></remarks>
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly long sequenceNumber;
		
		/// <summary>
		/// Instance ID of the process that built the update; with sequenceNumber it decides
		/// equality.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly object origin;
		
		/// <remarks><p> Name of the method invoked during the update.
		/// This is needed for the invoke method.
		/// </p></remarks>
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly string methodName;
		
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly int sessionID;
		
		/// <summary>
		/// Argument types kept as names and resolved again with Class.forName in invoke.
		/// </summary>
		private readonly string[] argumentClassNames;
		
		/// <summary>
		/// The only form of the arguments that is serialized, since the arguments field is not.
		/// </summary>
		private readonly sbyte[] tokenizedArguments;
		
		private readonly TokenValue nextTokenValue;
		
		/// <remarks><p> Array of RemoteFile agent objects cached locally for creating remote file
		/// objects </p></remarks>
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private Array remoteFileAgents;
		
		/// <remarks><p> Array of RemoteFile objects referenced by the arguments. </p></remarks>
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private Array remoteFiles;
		
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private int lastSessionID;
		
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private IReplicatingSession lastSession;
		
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private ReplicationToken failedToken;
		
		/// <remarks><p> Temporary copy of arguments for replication </p></remarks>
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private object[] arguments;
		
		/// <summary>
		/// The record of one replicated call on the session: the method's name, its argument
		/// classes by name and the arguments, kept as they are for invoking here and serialized in
		/// tokenizedArguments for another process or a recording. An update is made only for a call
		/// that starts a change, so its origin is this instance.
		/// </summary>
		public ReplicationUpdate(ReplicatingSession session, string methodName, java.lang.Class[] argumentClasses, object[] arguments, long sequenceNumber) {
			this.sequenceNumber = sequenceNumber;
			this.origin = com.renvonix.executive.Executive.getInstanceID();
			this.methodName = methodName;
			this.sessionID = session.getSessionID();
			// argumentClasses must be non-null, and its length sets how many types invoke
			// resolves.
			this.argumentClassNames = new string[argumentClasses.Length];
			for (int index = 0; index < argumentClasses.Length; index++) {
				this.argumentClassNames[index] = argumentClasses[index].getName();
			}
			// Kept live so invoke can run in this process without deserializing.
			this.arguments = arguments;
			java.io.ByteArrayOutputStream stream = new java.io.ByteArrayOutputStream();
			// Serializing through the substitute fills remoteFileAgents and remoteFiles as a side
			// effect, so both are ready before the update itself is written.
			com.renvonix.executive.system.Serializer.writeObject(arguments, stream, new RemoteFileSubstitute(this));
			this.tokenizedArguments = stream.toByteArray();
		}
				public override bool Equals(object that) {
			ReplicationUpdate rr;
			bool RET;
			if (!(that is ReplicationUpdate)) {
				RET = false;
			}
			else {
				rr = (ReplicationUpdate)that;
				int d;
				// Only sequence number and origin count; method, session and arguments play no
				// part.
				if (rr.sequenceNumber != sequenceNumber || !rr.origin.Equals(origin)) {
					d = 0;
				}
				else {
					d = 1;
				}
				RET = d != 0;
			}
			return RET;
		}
		
		public override int GetHashCode() {
			object o = origin;
			// Hashes the origin alone, a string by its content, so updates from one origin share a
			// hash and Equals tells them apart.
			return (!(o is string) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(o) : com.ms.vjsharp.lang.StringImpl.hashCode((string)o));
		}
		
		public override string ToString() {
			return (new java.lang.StringBuffer().append("ReplicationUpdate: ").append("sequenceNumber=").append(sequenceNumber).append(",methodName=").append(methodName).append(",sessionID=").append(sessionID).ToString());
		}
		
		/// <returns> true if remote files have been added to this replication update
		/// object.
		/// </returns>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool hasRemoteFiles() {
			// Set once any agent was collected while serializing the arguments, or by readObject
			// with a count above zero; addRemoteFile does not set it.
			return remoteFileAgents != null;
		}
		
		/// <exception cref="Exception">bloody damn well anything, okay?</exception>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public void invoke(ReplicatingSession session) {
			com.renvonix.utils.ApplicationContext.logReplication("invoke");
			// Every argument type must be loadable here by its name.
			java.lang.Class[] argumentClasses = new java.lang.Class[argumentClassNames.Length];
			for (int index = 0; index < argumentClassNames.Length; index++) {
				System.String argumentClassName = argumentClassNames[index];
				java.lang.Class result = null;
				argumentClasses[index] = result == null ? java.lang.Class.forName(argumentClassName) : result;
			}
			// getMethod finds a public method with exactly these parameter types on the session's
			// runtime class, which may be a subclass.
			java.lang.reflect.Method method = com.ms.vjsharp.lang.ObjectImpl.getClass(session).getMethod(methodName, argumentClasses);
			// On an update that arrived by deserialization, arguments stays null until
			// prepareToInvoke fills it.
			method.invoke(session, arguments);
		}
		
		/// <exception cref="Exception">bloody damn well anything, okay?</exception>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public void prepareToInvoke(ReplicatingSession session) {
			// Only a deserialized update lacks arguments; the update built in this process keeps
			// its live ones.
			if (arguments == null) {
				// Reading with a substitute on this update turns each RemoteFileAgentToken back
				// into the agent at its index, so remoteFileAgents must already hold what
				// readObject restored.
				arguments = (object[])com.renvonix.executive.system.Serializer.readObject(new java.io.ByteArrayInputStream(tokenizedArguments), null, new RemoteFileSubstitute(this));
			}
		}
		
		/// <summary><p> Adds a remote file agent to the remote file agent array. </p></summary>
		/// <param name="remoteFileAgent"> object to add to local cache
		/// </param>
		/// <returns> token that is substituted in for serialization
		/// </returns>
		private RemoteFileAgentToken addRemoteFileAgent(IRemoteFileAgent remoteFileAgent) {
			if (remoteFileAgents == null) {
				remoteFileAgents = new Array();
			}
			// indexOf removes duplicates, so one agent always gets one index: with A and B stored,
			// B returns token 1 and a new C is appended and returns token 2.
			int index = remoteFileAgents.indexOf(remoteFileAgent);
			if (index == -1) {
				index = remoteFileAgents.size();
				remoteFileAgents.add(remoteFileAgent);
			}
			return new RemoteFileAgentToken(index);
		}
		
		/// <summary><p> Adds remote file to list of remote files referenced by arguments. </p></summary>
		private void addRemoteFile(RemoteFile remoteFile) {
			if (remoteFiles == null) {
				remoteFiles = new Array();
			}
			// Each remote file is listed once however often the arguments refer to it.
			if (remoteFiles.indexOf(remoteFile) == -1) {
				remoteFiles.add(remoteFile);
			}
		}
		
		private IRemoteFileAgent getRemoteFileAgent(RemoteFileAgentToken remoteFileAgentToken) {
			return (IRemoteFileAgent)remoteFileAgents.at(remoteFileAgentToken.index);
		}
		
		/// <param name="stream"></param>
		/// <exception cref="IOException">if one of the streams has a problem</exception>
		/// <exception cref="ClassNotFoundException">if one of the classes is not found, although
		/// this exception should never happen because the classes are automatically
		/// downloaded
		/// </exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;java/io/IOException;java/lang/ClassNotFoundException;")]
		private void readObject(java.io.ObjectInputStream stream) {
			stream.defaultReadObject();
			// The same NetSerializing value must hold on the reading thread as on the writing one,
			// or the counts and objects that follow are misread.
			java.lang.Boolean netSerializingBoolean = (java.lang.Boolean)com.renvonix.utils.ThreadPool.getThreadProperty("NetSerializing");
			if (java.lang.Boolean.TRUE.Equals(netSerializingBoolean)) {
				// Network format: a count, then the agents in order, so each token's index points
				// at the same agent after reading.
				int remoteFileAgentCount = stream.readInt();
				if (remoteFileAgentCount > 0) {
					remoteFileAgents = new Array();
					for (int index = 0; index < remoteFileAgentCount; index++) {
						remoteFileAgents.add(stream.readObject());
					}
				}
			}
			else {
				// Other format: a count, then for each file its agent's index and the file itself;
				// a count of 0 leaves both lists null.
				int remoteFileCount = stream.readInt();
				if (remoteFileCount != 0) {
					remoteFiles = new Array(remoteFileCount);
					remoteFileAgents = new Array(remoteFileCount);
					for (int index = 0; index < remoteFileCount; index++) {
						int agentIndex = stream.readInt();
						RemoteFile remoteFile = (RemoteFile)stream.readObject();
						remoteFiles.put(index, remoteFile);
						// The agent is rebuilt from its file and put back at the index it had when
						// written, so tokens stay valid and files sharing one agent fill the same
						// slot.
						remoteFileAgents.put(agentIndex, remoteFile.getAgent());
					}
				}
			}
		}
		
		/// <param name="stream"></param>
		/// <exception cref="IOException">if one of the streams has a problem</exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private void writeObject(java.io.ObjectOutputStream stream) {
			stream.defaultWriteObject();
			java.lang.Boolean netSerializingBoolean = (java.lang.Boolean)com.renvonix.utils.ThreadPool.getThreadProperty("NetSerializing");
			if (java.lang.Boolean.TRUE.Equals(netSerializingBoolean)) {
				// 0 when no agent was collected, so the reader's loop does not run.
				stream.writeInt(remoteFileAgents != null ? remoteFileAgents.size() : 0);
				for (int index = 0; remoteFileAgents != null && index < remoteFileAgents.size(); index++) {
					stream.writeObject(remoteFileAgents.at(index));
				}
			}
			else {
				// Each file follows its agent's position, e.g. a file whose agent is second is
				// written as 1 and then the file.
				stream.writeInt(remoteFiles != null ? remoteFiles.size() : 0);
				for (int index = 0; remoteFiles != null && index < remoteFiles.size(); index++) {
					RemoteFile remoteFile = (RemoteFile)remoteFiles.at(index);
					int agentIndex = remoteFileAgents.indexOf(remoteFile.getAgent());
					if (agentIndex == -1) {
						// A file whose agent was never collected cannot be tied to an index, so
						// writing stops with an IOException.
						throw new java.io.IOException("ReplicationUpdate.writeObject: Remote file agent not found");
					}
					stream.writeInt(agentIndex);
					stream.writeObject(remoteFile);
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		/// <summary><p> Token substituted for a remote file agent during serialization.
		/// </p></summary>
		[Serializable]
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class RemoteFileAgentToken {
			/// <summary>
			/// Position in the owning update's remoteFileAgents; it has no meaning for any other
			/// update.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int index;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public RemoteFileAgentToken(int index) {
				this.index = index;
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
		
		/// <summary><p> Used to store the remote file agent object arguments in
		/// separate streams. This object collects the remote file agents and
		/// substitutes tokens for them, and collects the remote files
		/// referenced by the arguments.
		/// </p></summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/executive/system/ISubstitute;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class RemoteFileSubstitute : com.renvonix.executive.system.ISubstitute {
			/// <summary>
			/// The update whose lists are filled while writing and read while reading; the same
			/// substitute class serves both directions.
			/// </summary>
			private ReplicationUpdate update;
			
			public RemoteFileSubstitute(ReplicationUpdate update) {
				this.update = update;
			}
			
			public virtual object substituteObject(object @object) {
				// Replicated objects match first and pass unchanged, so none is swapped or
				// collected even if it is also one of the types below.
				if (@object is ReplicatableObject) {
				}
				else if (@object is IRemoteFileAgent) {
					// While writing, an agent becomes a token holding its index.
					@object = update.addRemoteFileAgent((IRemoteFileAgent)@object);
				}
				else if (@object is RemoteFile) {
					// A remote file stays in the stream but is recorded so that writeObject can
					// send it with its agent's index.
					update.addRemoteFile((RemoteFile)@object);
				}
				else if (@object is RemoteFileAgentToken) {
					// While reading, a token becomes the agent at its index again.
					@object = update.getRemoteFileAgent((RemoteFileAgentToken)@object);
				}
				return @object;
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
