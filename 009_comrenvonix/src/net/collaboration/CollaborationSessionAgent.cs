/*
 * Coordinates replicated method calls for one collaboration channel: outgoing calls, incoming
 * updates, deferred threads and the notifications that follow them. A local call wrapped in
 * preReplicateInvocation/postReplicateInvocation gets a class-wide sequence number at the
 * outermost level. It is then added to the session history, recorded, and handed to
 * ReplicationUpdateQueue. That queue batches updates until an idle event or an explicit flush,
 * then passes each batch to the moderator. Incoming batches arrive through update(). There they
 * are either buffered in a list or applied by invokeReplicationUpdate. replicationLevel counts
 * nesting; when it drops back to zero, queued client notifications are flushed and deferred
 * threads start. A static per-thread stack of capture contexts records which session and origin
 * the current thread is acting for.
 */
namespace com.renvonix.net.collaboration
{
	using System;
	using System.ComponentModel;
	using global::System.Runtime.CompilerServices;
	using com.renvonix.executive;
	using com.renvonix.executive.locale;
	using com.renvonix.utils;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.fenvovio.jgl;
	using com.ms.wfc.util;
	using com.ms.win32;
	using java.lang;
	using java.lang.reflect;
	
	/// <summary>
	/// Subclasses supply hostCollaborationModerator and may override
	/// onStartCollaborating/onStopCollaborating. An override that skips the base call leaves
	/// collaborationInProgress unchanged, and getNumberOfUpdatesRemaining reads that flag.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/net/collaboration/ICollaborationSessionAgent;")]
	public abstract class CollaborationSessionAgent : ICollaborationSessionAgent
	{
		
		/// <summary>
		/// Serializes whole incoming batches in update() and the history replay in
		/// startCollaborating, so two batches are never applied interleaved.
		/// </summary>
		private readonly global::System.Object updateMethodSynchronizer = new global::System.Object();
		
		/// <summary>
		/// Guards preInitializationUpdateList, updateHistoryList and the read in
		/// getNumberOfUpdatesRemaining, which is taken separately from updateMethodSynchronizer.
		/// </summary>
		private readonly global::System.Object updateHistorySynchronizer = new global::System.Object();
		
		private readonly CollaborationSessionAgent.SessionManager sessionManager = new CollaborationSessionAgent.SessionManager();
		
		/// <summary>
		/// Null unless playback logging is enabled and bit 1 of replicationFlags is clear; each
		/// record method checks for null first.
		/// </summary>
		private readonly EventRecorder recorder;
		
		/// <summary>
		/// When bit 1 (value 1) is set, update() invokes incoming updates at once even on a
		/// follower, and no recorder is created.
		/// </summary>
		private readonly int replicationFlags;
		
		/// <summary>
		/// Runnables deferred by runThreadInCurrentContext; drained by QueuedThreadRunner only
		/// after replicationLevel returns to zero.
		/// </summary>
		private readonly com.fenvovio.jgl.Queue replicatedThreadQueue = new com.fenvovio.jgl.Queue();
		
		private readonly CollaborationSessionAgent.ReplicationUpdateQueue replicationUpdateQueue;
		
		/// <summary>
		/// Each lock() taken for a replicated invocation is paired with an unlock(), in
		/// postReplicateInvocation, invokeReplicationUpdate or QueuedThreadRunner.
		/// </summary>
		private readonly IThreadNegotiator threadNegotiator = ThreadNegotiatorFactory.getSingleton().newNegotiator();
		
		/// <summary>
		/// Nesting depth of replicated invocations on this agent; any value above zero makes
		/// isReplicating() true.
		/// </summary>
		private int replicationLevel;
		
		/// <summary>
		/// Native thread ID captured when the level goes from 0 to 1; used only to log a warning
		/// when a nested call comes from another thread.
		/// </summary>
		private int replicationThreadID;
		
		/// <summary>
		/// Cleared by the first ReplicationException caught in invokeReplicationUpdate.
		/// </summary>
		private bool isReplicationInSync = true;
		
		private bool areSessionNotificationsEnabled = true;
		
		private IRemoteFileCallback remoteFileCallback;
		
		/// <summary>
		/// Non-null only until startCollaborating runs. Until then, update() appends incoming
		/// updates here on a non-leader without flag bit 1.
		/// </summary>
		private SList preInitializationUpdateList = new SList();
		
		/// <summary>
		/// Null for a leader. A follower gets an empty list in startCollaborating, and later
		/// incoming updates are appended to it instead of being invoked.
		/// </summary>
		private SList updateHistoryList;
		
		private ICollaborationModerator moderator;
		
		private CollaborationChannel channel;
		
		/// <summary>
		/// True only when startCollaborating was given a null pendingUpdates; cleared by
		/// stopCollaborating.
		/// </summary>
		private bool isLeader;
		
		private EventPlayer player;
		
		/// <summary>
		/// Origin of the incoming update whose invoke() is running, and null otherwise. Nested
		/// local calls and deferred threads inherit it instead of this instance's ID.
		/// </summary>
		private global::System.Object updateOrigin;
		
		/// <summary>
		/// Sequence number of the outermost local call or of the incoming update being applied;
		/// nested calls leave it unchanged.
		/// </summary>
		private long currentSequenceNumber;
		
		private bool collaborationInProgress;
		
		public const global::System.String ORIGIN_THREAD_ID = "CollaborationSessionAgent.OriginThreadID";
		
		
		[JavaFlags(24)]
		public const global::System.String CONDITION_UPDATE_DESERIALIZATION = "update deserialization";
		
		
		[JavaFlags(24)]
		public const global::System.String CONDITION_UPDATE_SERIALIZATION = "update serialization";
		
		[JavaFlags(24)]
		public const global::System.String CONDITION_OBJECT_CONSTRUCTION = "object construction";
		
		/// <summary>
		/// Sentinel pushed onto a thread's capture stack by suspendCapturingObjects; while it is on
		/// top, getCurrentCaptureContext returns null.
		/// </summary>
		private static readonly global::System.Object SUSPENDED = new global::System.Object();
		
		/// <summary>
		/// Maps each Thread to a stack of CaptureContext entries. It is static and shared by all
		/// agents, and is touched only inside static synchronized methods, so the type lock guards
		/// it.
		/// </summary>
		private static readonly com.fenvovio.jgl.HashMap threadToSessionMap = new com.fenvovio.jgl.HashMap();
		
		/// <summary>
		/// Class-wide counter shared by every agent; the first allocated value is 0.
		/// </summary>
		private static long nextSequenceNumber;
		
		[JavaFlags(4)]
		public CollaborationSessionAgent(int targetObjectType, int replicationFlags):base()
		{
			// The queue keeps a reference back to this agent so it can read the current moderator
			// when queuing and issuing.
			replicationUpdateQueue = new ReplicationUpdateQueue(this);
			
			this.replicationFlags = replicationFlags;
			// Example: flags 0 with log level 3 creates a recorder; flags 1, or any other log
			// level, leaves it null.
			recorder = ((replicationFlags & 1) != 0 || !CollaborationSessionAgent.shouldEnablePlayback())?null:new EventRecorder(targetObjectType);
		}
		
		public static bool shouldEnablePlayback()
		{
			// Playback is enabled only when the log level is exactly 3.
			return ApplicationContext.getSingleton().getLogLevel() == 3;
		}
		
		[JavaFlags(17)]
		public void update(IRemoteObservable observable, global::System.Object argument)
		{
			// Arguments other than a ReplicationUpdate array are ignored. Each batch is handled
			// entirely under this lock, in array order.
			lock (updateMethodSynchronizer)
			{
				if (argument is ReplicationUpdate[])
				{
					ReplicationUpdate[] updateList = (ReplicationUpdate[]) argument;
					for (int i = 0; i < updateList.Length; ++i)
					{
						ReplicationUpdate replicationUpdate = updateList[i];
						// The decision to buffer or to apply is made per update, under the history
						// lock.
						lock (updateHistorySynchronizer)
						{
							// A leader, or an agent with flag bit 1, falls through and invokes the
							// update. Other agents buffer it before startCollaborating, or append
							// it to the follower history afterwards.
							if (!isLeader && (replicationFlags & 1) == 0)
							{
								if (preInitializationUpdateList != null)
								{
									preInitializationUpdateList.pushBack(replicationUpdate);
									replicationUpdate = null;
								}
								else if (updateHistoryList != null)
								{
									// An update the list already contains, by its equality test,
									// is dropped, but it is still not invoked.
									if (!updateHistoryList.contains(replicationUpdate))
									{
										updateHistoryList.pushBack(replicationUpdate);
									}
									replicationUpdate = null;
								}
							}
						}
						// Invocation runs outside the history lock, so getNumberOfUpdatesRemaining
						// can answer during a long update. It stays inside
						// updateMethodSynchronizer, so the next update waits.
						if (replicationUpdate != null)
						{
							invokeReplicationUpdate(replicationUpdate);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Intra-session observers are called synchronously. Other observers are queued on the
		/// negotiator and flushed at once only outside replication; otherwise clearReplicating
		/// flushes them when the level reaches zero. Exceptions are reported rather than thrown,
		/// and the result is true on every path.
		/// </summary>
		public virtual bool notify(IRemoteObserver observer, IRemoteObservable observable, global::System.Object argument)
		{
			try
			{
				if (observer is IIntraSessionObserver)
				{
					observer.update(observable, argument);
				}
				else
				{
					threadNegotiator.queueClientNotification(observer, observable, argument);
					if (!isReplicating())
					{
						threadNegotiator.flushClientNotifications();
					}
				}
			}
			catch (global::System.Exception exception)
			{
				Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.report(throwable, false, false);
			}
			return true;
		}
		
		/// <summary>
		/// No-op when no recorder was created.
		/// </summary>
		private void recordReplicationUpdate(ReplicationUpdate replicationUpdate)
		{
			if (recorder != null)
			{
				recorder.recordReplicationUpdate(replicationUpdate);
			}
		}
		
		private void recordSessionMessage(LStringWithArguments message)
		{
			if (recorder != null)
			{
				recorder.recordSessionMessage(message);
			}
		}
		
		[JavaFlags(17)]
		public int addSession(IReplicatingSession session)
		{
			// Session IDs come from SessionManager, starting at 0 for each agent.
			return sessionManager.addSession(session);
		}
		
		[JavaFlags(17)]
		public void flushReplicationUpdates()
		{
			ApplicationContext.logReplication("flushReplicationUpdates");
			// Blocks until the run queue has finished issuing what was queued.
			replicationUpdateQueue.flush(true);
		}
		
		[JavaFlags(17)]
		public int getNumberOfUpdatesRemaining()
		{
			lock (updateHistorySynchronizer)
			{
				// Returns -1 when not collaborating or when leader, 0 for a follower without a
				// history list, and otherwise the list size. Example: a follower holding three
				// stored updates returns 3.
				return (!collaborationInProgress || isLeader)?- 1:(updateHistoryList != null)?updateHistoryList.size():0;
			}
		}
		
		[JavaFlags(17)]
		public Sequence getReplicationHistory(Out checksumOut, Out sizeOut)
		{
			// The history holds every outermost local call, plus incoming updates only when this
			// agent is leader.
			ErrorHandling.assert(isLeader, "getReplicationHistory: called when not leader");
			return sessionManager.getReplicationHistory(checksumOut, sizeOut);
		}
		
		[JavaFlags(17)]
		public int getReplicationLevel()
		{
			return replicationLevel;
		}
		
		[JavaFlags(17)]
		public bool isReplicating()
		{
			return replicationLevel > 0;
		}
		
		[JavaFlags(17)]
		public ReplicatableObject lookupObjectForToken(ReplicationToken token)
		{
			// Resolves the session first, then the token value within it; an unknown session ID
			// yields null.
			IReplicatingSession idleSession = sessionManager.lookupSession(token.sessionID);
			if (idleSession is ReplicatingSession)
			{
				ReplicatingSession session = (ReplicatingSession) idleSession;
				return session.getReplicatableObjectForToken(token.tokenValue);
			}
			else
			{
				return null;
			}
		}
		
		[JavaFlags(17), JavaThrownExceptions("1;com/renvonix/net/collaboration/ReplicationException;")]
		public ReplicatingSession lookupSession(int sessionID)
		{
			return sessionManager.lookupSession(sessionID);
		}
		
		[JavaFlags(17)]
		public void noteInitialized()
		{
			if (recorder != null)
			{
				recorder.noteInitialized();
			}
		}
		
		/// <summary>
		/// Must follow preReplicateInvocation on the same thread. It pops the capture context that
		/// call pushed, lowers the level, and releases the negotiator lock taken there.
		/// </summary>
		[JavaFlags(17)]
		public void postReplicateInvocation(ReplicatingSession session)
		{
			try
			{
				ApplicationContext.getSingleton();
				ApplicationContext.logReplication("postReplicateInvocation");
				CollaborationSessionAgent.stopCapturingObjects(this);
				
				clearReplicating();
				if (replicationLevel == 0)
				{
					// Logged only when this call closed the outermost invocation.
					ApplicationContext.logReplication(new StringBuffer().append("----- Origin (channel=").append(channel).append(",session=").append(session).append(") ---------------").ToString());
				}
			}
			finally
			{
				// Runs in finally, so the negotiator lock is released even if popping or lowering
				// the level throws.
				threadNegotiator.unlock();
			}
		}
		
		[JavaFlags(17)]
		public void postSessionMessage(LStringWithArguments message)
		{
			// Recording failures are only logged as advice; callers never see them.
			try
			{
				recordSessionMessage(message);
			}
			catch (global::System.Exception exception)
			{
				Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.advise(new StringBuffer().append("postSessionMessage: ").append(throwable).ToString());
			}
		}
		
		[JavaFlags(17)]
		public void preReplicateInvocation(ReplicatingSession session, global::System.String methodName, Class[] argumentClasses, global::System.Object[] arguments)
		{
			// Only an outermost call allocates a number. Example: an outer call takes N; a nested
			// call while the level is 1 allocates nothing, and currentSequenceNumber stays N.
			long newSequenceNumber = !isReplicating()?CollaborationSessionAgent.allocateSequenceNumber():0L;
			if (!isReplicating())
			{
				currentSequenceNumber = newSequenceNumber;
			}
			if (replicationLevel == 0)
			{
				ApplicationContext.logReplication(new StringBuffer().append("+++++ Origin (sequence=").append(currentSequenceNumber).append(",channel=").append(channel).append(",session=").append(session).append(") ++++++++++++++++").ToString());
			}
			logInvocation("preReplicateInvocation", methodName, argumentClasses, arguments);
			// Held until the matching postReplicateInvocation, not released in this method.
			threadNegotiator.@lock();
			try
			{
				global::System.Object origin;
				// Inside an incoming update's invoke(), nested local calls are tagged with that
				// update's remote origin.
				if (updateOrigin != null)
				{
					origin = updateOrigin;
				}
				else
				{
					Executive.getSingleton();
					origin = Executive.getInstanceID();
				}
				// Pushes a context onto this thread's stack; postReplicateInvocation pops it.
				CollaborationSessionAgent.captureObjectsForSession(this, session, origin);
				// Only the outermost call becomes an update: added to history, recorded, and
				// queued for sending. Nested calls produce no update of their own.
				if (!isReplicating())
				{
					ReplicationUpdate replicationUpdate = new ReplicationUpdate(session, methodName, argumentClasses, arguments, newSequenceNumber);
					sessionManager.addReplicationUpdate(replicationUpdate);
					recordReplicationUpdate(replicationUpdate);
					replicationUpdateQueue.queue(replicationUpdate);
				}
				// Raising the level makes nested calls and notify() see isReplicating() as true.
				setReplicating();
			}
			catch (global::System.Exception exception)
			{
				Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.report(throwable, false, false);
			}
		}
		
		[JavaFlags(17), JavaThrownExceptions("1;com/renvonix/net/collaboration/ReplicationException;")]
		public void removeSession(int sessionID)
		{
			ApplicationContext.logReplication(new StringBuffer().append("removeSession: channel=").append(channel).append(",sessionID=").append(sessionID).ToString());
			sessionManager.removeSession(sessionID);
			
			// Removing session 0, the first ID assigned, also detaches this agent from the
			// moderator's channel.
			if (moderator != null && sessionID == 0)
			{
				moderator.removeAgentForChannel(channel, this);
			}
		}
		
		public virtual void runThreadInCurrentContext(ReplicatingSession session, global::System.String threadName, bool isLowPriority, Runnable runnable)
		{
			ApplicationContext.logReplication(new StringBuffer().append("runThreadInCurrentContext: channel=").append(channel).append(",threadName=").append(threadName).ToString());
			
			// The deferred thread inherits the origin using the same rule as
			// preReplicateInvocation.
			global::System.Object origin = (updateOrigin == null)?Executive.getInstanceID():updateOrigin;
			// Only queued here. It starts when clearReplicating brings the level back to zero.
			replicatedThreadQueue.push(new CollaborationSessionAgent.ReplicatedThread(this, threadName, isLowPriority, runnable, session, origin));
		}
		
		public virtual void  setContextData(global::System.Object contextData)
		{
		}
		
		/// <summary>
		/// Joins the moderator's channel. The leader starts with no pending updates; a follower
		/// first applies the leader's history and keeps later updates in order after it.
		/// </summary>
		public void startCollaborating(ICollaborationModerator moderator, CollaborationChannel channel, Sequence pendingUpdates, long checksum, long size)
		{
			ApplicationContext.debug("startCollaborating");
			this.moderator = moderator;
			this.channel = channel;
			// An empty but non-null sequence still makes this agent a follower, with nothing to
			// replay.
			isLeader = pendingUpdates == null;
			lock (updateHistorySynchronizer)
			{
				// Switching both lists under the history lock moves update() from buffering to
				// history mode in one step.
				preInitializationUpdateList = null;
				updateHistoryList = isLeader ? null : new SList();
			}
			// Runs before the replay, so collaborationInProgress is already true while history is
			// applied.
			onStartCollaborating();
			if (pendingUpdates != null && pendingUpdates.size() > 0)
			{
				// The sequence is copied into an array first. The replay then runs under
				// updateMethodSynchronizer, so incoming batches wait until the whole history is
				// applied.
				ReplicationUpdate[] updates = new ReplicationUpdate[pendingUpdates.size()];
				for (int i = 0; i < updates.Length; i++)
				{
					updates[i] = (ReplicationUpdate)pendingUpdates.at(i);
				}
				lock (updateMethodSynchronizer)
				{
					for (int i = 0; i < updates.Length; i++)
					{
						// Applied in sequence order. isLeader is false here, so these are not
						// added to the session history again.
						invokeReplicationUpdate(updates[i]);
					}
				}
			}
		}

		[JavaFlags(17)]
		public void stopCollaborating()
		{
			ApplicationContext.debug("stopCollaborating");
			try
			{
				// A failing hook does not prevent the moderator and leader state from being
				// cleared below.
				onStopCollaborating();
			}
			catch (global::System.Exception throwable)
			{
				Throwable wrappedThrowable = ThrowableWrapper.wrapThrowable(throwable);
			}
			
			// With no moderator, ReplicationUpdateQueue.queue and UpdateIssuer drop updates
			// instead of sending them.
			moderator = null;
			isLeader = false;
		}
		
		public virtual IRemoteFileCallback getRemoteFileCallback()
		{
			return this.remoteFileCallback;
		}
		
		public override global::System.String ToString()
		{
			// Produces the stripped class name followed by the hash code in parentheses.
			global::System.String className = Utils.stripClassName(ObjectImpl.getClass(this).getName());
			global::System.String str = new StringBuffer().append(className).append('(').append(ObjectImpl.hashCode(this)).append(')').ToString();
			return str;
		}
		
		[JavaFlags(8)]
		public static void  onStoreObject(ReplicatingSession session, ReplicatableObject @object, global::System.String condition)
		{
			// Only logs the token pairing this session's ID with the object's token value, plus
			// the condition.
			ReplicationToken token = new ReplicationToken(session.sessionID, @object.getTokenValue());
			global::System.String className = Utils.stripClassName(ObjectImpl.getClass(@object).getName());
			ApplicationContext.logReplication(new StringBuffer().append("assigned token (").append(token).append(") to a ").append(className).append(" during ").append(condition).ToString());
		}
		
		public abstract ICollaborationModerator hostCollaborationModerator(ICollaborationContext leaderCollaborationContext, User leaderUser, global::System.String name, com.fenvovio.jgl.HashMap properties, Sequence chatHistory);
		
		[JavaFlags(4)]
		public virtual ICollaborationModerator getModerator()
		{
			return this.moderator;
		}
		
		[JavaFlags(4)]
		public virtual void  onStartCollaborating()
		{
			collaborationInProgress = true;
		}
		
		[JavaFlags(4)]
		public virtual void  onStopCollaborating()
		{
			collaborationInProgress = false;
		}
		
		[JavaFlags(16)]
		public global::System.Object getRecordedData(global::System.Object key1, global::System.Object key2)
		{
			// Null when no player has been set.
			global::System.Object recordedData = (player != null)?player.getRecordedData(key1, key2):null;
			return recordedData;
		}

		[JavaFlags(16)]
		public void resetRecordedData(global::System.Object key1)
		{
			if (player != null)
			{
				player.resetRecordedData(key1);
			}
		}
		
		[JavaFlags(16)]
		public void  recordData(global::System.Object key1, global::System.Object key2, global::System.Object data)
		{
			// No-op when no recorder was created.
			if (recorder != null)
			{
				recorder.recordData(key1, key2, data);
			}
		}
		
		[JavaFlags(16)]
		public void setPlayer(EventPlayer player)
		{
			this.player = player;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static long allocateSequenceNumber()
		{
			// Post-increment, so the first caller gets 0. The type-level lock makes numbers unique
			// across all agents.
			return nextSequenceNumber++;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static void  captureObjectsForSession(global::System.Object caller, ReplicatingSession session, global::System.Object origin)
		{
			ApplicationContext.logReplication(new StringBuffer().append("captureObjectsForSession (").append(caller).append(")").ToString());
			Thread currentThread = Thread.currentThread();
			com.fenvovio.jgl.Stack captureContextStack = (com.fenvovio.jgl.Stack) CollaborationSessionAgent.threadToSessionMap.get(currentThread);
			if (captureContextStack == null)
			{
				captureContextStack = new com.fenvovio.jgl.Stack();
				CollaborationSessionAgent.threadToSessionMap.put(currentThread, captureContextStack);
			}
			captureContextStack.push(new CollaborationSessionAgent.CaptureContext(session, origin));
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static CollaborationSessionAgent.CaptureContext getCurrentCaptureContext()
		{
			com.fenvovio.jgl.Stack captureContextStack = (com.fenvovio.jgl.Stack) CollaborationSessionAgent.threadToSessionMap.get(Thread.currentThread());
			if (captureContextStack == null)
			{
				return null;
			}
			else
			{
				global::System.Object top = captureContextStack.top();
				return (top != SUSPENDED)?(CollaborationSessionAgent.CaptureContext) top:null;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static void  resumeCapturingObjects()
		{
			ApplicationContext.logReplication("resumeCapturingObjects");
			Thread currentThread = Thread.currentThread();
			com.fenvovio.jgl.Stack captureContextStack = (com.fenvovio.jgl.Stack) CollaborationSessionAgent.threadToSessionMap.get(currentThread);
			if (captureContextStack != null)
			{
				global::System.Object top = captureContextStack.pop();
				if (top != SUSPENDED)
				{
					ApplicationContext.logReplication("suspendCapturingObjects: ERROR not suspended");
				}
			}
			else
			{
				ApplicationContext.logReplication("suspendCapturingObjects: ERROR not capturing objects");
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static void  stopCapturingObjects(global::System.Object caller)
		{
			ApplicationContext.logReplication(new StringBuffer().append("stopCapturingObjects (").append(caller).append(")").ToString());
			Thread currentThread = Thread.currentThread();
			com.fenvovio.jgl.Stack captureContextStack = (com.fenvovio.jgl.Stack) CollaborationSessionAgent.threadToSessionMap.get(currentThread);
			if (captureContextStack != null)
			{
				captureContextStack.pop();
				if (captureContextStack.isEmpty())
				{
					CollaborationSessionAgent.threadToSessionMap.remove(currentThread);
				}
			}
			else
			{
				ApplicationContext.logReplication("stopCapturingObjects: ERROR not capturing objects");
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static void  suspendCapturingObjects()
		{
			ApplicationContext.logReplication("suspendCapturingObjects");
			Thread currentThread = Thread.currentThread();
			com.fenvovio.jgl.Stack captureContextStack = (com.fenvovio.jgl.Stack) CollaborationSessionAgent.threadToSessionMap.get(currentThread);
			if (captureContextStack != null)
			{
				captureContextStack.push(SUSPENDED);
			}
			else
			{
				ApplicationContext.logReplication("suspendCapturingObjects: WARNING not capturing objects");
			}
		}
		
		/// <summary>
		/// Lowers the level by one. Example: 2→1 does nothing more, while 1→0 flushes the
		/// notifications queued by notify() and then starts deferred threads.
		/// </summary>
		private void  clearReplicating()
		{
			ApplicationContext.logReplication(new StringBuffer().append("clearReplicating: level changing ").append(replicationLevel).append(" -> ").append(replicationLevel - 1).ToString());
			// The assertion checks the level before the decrement.
			ErrorHandling.assert(replicationLevel > 0, new StringBuffer().append("clearReplicating: WARNING - level corrupted, = ").append(replicationLevel).ToString());
			
			if (--replicationLevel == 0)
			{
				threadNegotiator.flushClientNotifications();
				runQueuedThreads();
			}
		}
		
		[JavaThrownExceptions("1;com/renvonix/utils/UserCanceledOperationException;")]
		private void  invokeReplicationUpdate(ReplicationUpdate replicationUpdate)
		{
			currentSequenceNumber = replicationUpdate.sequenceNumber;
			ApplicationContext.logReplication(new StringBuffer().append("+++++ Update (sequence=").append(currentSequenceNumber).append(",channel=").append(channel).append(",sessionID=").append(replicationUpdate.sessionID).append(") +++++++++++++++").ToString());
			threadNegotiator.@lock();
			setReplicating();
			ReplicatingSession session = null;
			
			try
			{
				Throwable throwable;
				if (isLeader)
				{
					// Only the leader keeps received updates, so getReplicationHistory can hand
					// them to joiners.
					sessionManager.addReplicationUpdate(replicationUpdate);
				}
				
				// Updates carrying remote files are recorded after invoke() instead of before it.
				if (!replicationUpdate.hasRemoteFiles())
				{
					recordReplicationUpdate(replicationUpdate);
				}
				
				session = lookupSession(replicationUpdate.sessionID);
				// A missing session throws ReplicationException. The outer catch logs it and the
				// update is skipped, but the finally block still lowers the level and unlocks.
				if (session == null)
				{
					throw new ReplicationException(new StringBuffer().append("invokeReplicationUpdate: WARNING - session ").append(replicationUpdate.sessionID).append(" not found").ToString(), false);
				}
				// This capture context covers only prepareToInvoke; the finally block pops it
				// before invoke() runs.
				CollaborationSessionAgent.captureObjectsForSession(this, session, replicationUpdate.origin);
				try
				{
					replicationUpdate.prepareToInvoke(session);
				}
				catch (InvocationTargetException throwable2)
				{
					// The target exception is unwrapped. Cancellation and runtime exceptions are
					// rethrown as they are; any other target exception becomes a
					// ReplicationException for the outer catch.
					throwable = throwable2.getTargetException();
					if (throwable is UserCanceledOperationException)
					{
						throw (UserCanceledOperationException) throwable;
					}
					if (throwable is RuntimeException)
					{
						throw (RuntimeException) throwable;
					}
					throw new ReplicationException(throwable);
				}
				catch (ReplicationException)
				{
					throw;
				}
				catch (global::System.Exception exception)
				{
					// Any other failure is reported, and processing continues to invoke().
					throwable = ThrowableWrapper.wrapThrowable(exception);
					ApplicationContext.report(throwable, false, false);
				}
				finally
				{
					CollaborationSessionAgent.stopCapturingObjects(this);
				}
				
				// Set only for the duration of invoke(). Nested preReplicateInvocation and
				// runThreadInCurrentContext calls pick it up, and the finally block clears it.
				updateOrigin = replicationUpdate.origin;
				try
				{
					replicationUpdate.invoke(session);
				}
				catch (InvocationTargetException throwable3)
				{
					throwable = throwable3.getTargetException();
					if (throwable is UserCanceledOperationException)
					{
						throw (UserCanceledOperationException) throwable;
					}
					if (throwable is RuntimeException)
					{
						throw (RuntimeException) throwable;
					}
					throw new ReplicationException(throwable);
				}
				catch (ReplicationException)
				{
					throw;
				}
				catch (global::System.Exception exception_6)
				{
					throwable = ThrowableWrapper.wrapThrowable(exception_6);
					ApplicationContext.report(throwable, false, false);
				}
				finally
				{
					updateOrigin = null;
				}
				if (replicationUpdate.hasRemoteFiles())
				{
					recordReplicationUpdate(replicationUpdate);
				}
			}
			catch (ReplicationException replicationException)
			{
				// Logged rather than rethrown, so the caller's loop moves on to the next update.
				ApplicationContext.logException(replicationException);
				
				// Only the first failure changes the flag.
				if (isReplicationInSync)
				{
					isReplicationInSync = false;
				}
			}
			finally
			{
				// Undoes setReplicating and the negotiator lock taken at the top, in reverse
				// order.
				clearReplicating();
				threadNegotiator.unlock();
			}
			ApplicationContext.logReplication(new StringBuffer().append("----- Update (channel=").append(channel).append(",sessionID=").append(replicationUpdate.sessionID).append(") ---------------").ToString());
		}
		
		/// <summary>
		/// Logs argument class names, not values. Example: "preReplicateInvocation:
		/// move(Point,null)". It expects a non-null arguments array.
		/// </summary>
		private void  logInvocation(global::System.String caller, global::System.String methodName, Class[] argumentClasses, global::System.Object[] arguments)
		{
			StringBuffer buffer = new StringBuffer(caller);
			buffer.append(": ");
			buffer.append(methodName);
			buffer.append('(');
			for (int i = 0; i < arguments.Length; ++i)
			{
				if (i > 0)
				{
					buffer.append(',');
				}
				if (arguments[i] == null)
				{
					buffer.append("null");
				}
				else
				{
					global::System.String className = Utils.stripClassName(ObjectImpl.getClass(arguments[i]).getName());
					buffer.append(className);
				}
			}
			buffer.append(')');
			ApplicationContext.logReplication(buffer.ToString());
		}
		
		/// <summary>
		/// Runs only when something is queued. The handoff number from setupHandoff lets the runner
		/// thread take over the negotiator lock.
		/// </summary>
		private void  runQueuedThreads()
		{
			if (!replicatedThreadQueue.isEmpty())
			{
				int overrideThreadNumber = threadNegotiator.setupHandoff();
				
				ApplicationContext.assignThreadTo(new QueuedThreadRunner(this, overrideThreadNumber), "CollaborationSessionAgent.runQueuedThreads");
			}
		}
		
		/// <summary>
		/// Records the thread on 0→1, warns when a nested call comes from another thread, and
		/// increments the level in every case.
		/// </summary>
		private void  setReplicating()
		{
			global::System.String oldLevel = new StringBuffer().append("setReplicating: level changing ").append(replicationLevel).append(" -> ").append(replicationLevel + 1).ToString();
			oldLevel = new StringBuffer().append(oldLevel).append(", threads: replication=").append(replicationThreadID).append(",current=").append(Kernel32.GetCurrentThreadId()).ToString();
			ApplicationContext.logReplication(oldLevel);
			
			if (replicationLevel == 0)
			{
				replicationThreadID = Kernel32.GetCurrentThreadId();
			}
			else if (replicationLevel > 0 && replicationThreadID != Kernel32.GetCurrentThreadId())
			{
				ApplicationContext.trace(new StringBuffer().append("setReplicating: WARNING - replication started with thread ").append(replicationThreadID).append(", now called by thread ").append(Kernel32.GetCurrentThreadId()).ToString());
			}
			replicationLevel++;
		}
		[InnerAttribute, JavaInterfaces("1;java/lang/Runnable;"), JavaFlags(34)]
		private class ReplicationUpdateQueue:Runnable
		{
			
			private readonly EventNotifier idleNotifier = ApplicationContext.getSingleton().getIdleNotifier();
			
			private readonly com.fenvovio.jgl.Array updateQueue = new com.fenvovio.jgl.Array();
			
			private readonly RunnableQueue runQueue = new RunnableQueue();
			
			/// <summary>
			/// -1 means no waiter thread is scheduled. Otherwise it holds the idle-event marker
			/// captured when the first update of the batch was queued.
			/// </summary>
			[JavaFlags(66)]
			private volatile int idleEventMarker = - 1;
			
			/// <summary>
			/// True while an UpdateIssuer is inside the moderator call. The waiter keeps waiting
			/// while it is set.
			/// </summary>
			[JavaFlags(66)]
			private volatile bool isIssuing;
			
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private CollaborationSessionAgent agent;
			/// <summary> Process queued replication updates when there is a lull in activity.</summary>
			public virtual void  run()
			{
				while (true)
				{
					idleNotifier.waitForEvent(idleEventMarker, 500L);
					if (!isIssuing)
					{
						
						lock (this)
						{
							idleEventMarker = - 1;
							ApplicationContext.logReplication("ReplicationUpdateQueue.run: flushing in response to idle event");
							flush(false);
						}
						break;
					}
				}
			}
			[JavaFlags(0)]
			public virtual void  flush(bool waitUntilDone)
			{
				lock (this)
				{
					if (!updateQueue.isEmpty())
					{
						int itemCount = updateQueue.size();
						ReplicationUpdate[] replicationUpdateArray = new ReplicationUpdate[itemCount];
						updateQueue.copyTo(replicationUpdateArray);
						updateQueue.clear();
						runQueue.queue(new ReplicationUpdateQueue.UpdateIssuer(this, replicationUpdateArray));
					}
				}
				if (waitUntilDone)
				{
					runQueue.waitUntilDone();
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual void queue(ReplicationUpdate replicationUpdate)
			{
				lock (this)
				{
					// Updates are dropped while there is no moderator, that is, before
					// startCollaborating or after stopCollaborating.
					if (agent.moderator == null)
						return;
					updateQueue.add(replicationUpdate);
					// Only the first update after a reset starts a waiter. Example: three quick
					// calls produce one thread and one batch of three.
					if (idleEventMarker == - 1)
					{
						idleEventMarker = idleNotifier.getEventMarker();
						ApplicationContext.assignThreadTo(this, "ReplicationUpdateQueue.idle");
					}
				}
			}
			[InnerAttribute, JavaInterfaces("1;java/lang/Runnable;"), JavaFlags(32)]
			public class UpdateIssuer:Runnable
			{
				[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
				private ReplicationUpdateQueue owner;
				[JavaFlags(16)]
				public readonly ReplicationUpdate[] updates;
				public virtual void  run()
				{
					if (owner.agent.moderator == null)
						return;
					ApplicationContext.logReplication(new StringBuffer().append("ReplicationUpdateQueue.flush: ").append(updates.Length).append(" updates").ToString());
				
					owner.isIssuing = true;
					try
					{
						owner.agent.moderator.issueReplicationUpdate(owner.agent, updates);
					}
					finally
					{
						owner.isIssuing = false;
						owner.idleNotifier.signalEvent();
					}
				}
				
				public UpdateIssuer(ReplicationUpdateQueue owner, ReplicationUpdate[] updates):base()
				{
					this.owner = owner;
					this.updates = updates;
				}
			}
			[JavaFlags(2)]
			public ReplicationUpdateQueue(CollaborationSessionAgent agent)
			{
				this.agent = agent;
			}
		}
		/// <summary>
		/// Per-agent session table and history. Each method locks the instance, so updates from
		/// different threads do not interleave.
		/// </summary>
		[JavaFlags(42)]
		private class SessionManager
		{
			
			private readonly com.fenvovio.jgl.HashMap sessionMap = new com.fenvovio.jgl.HashMap();
			
			private int nextSessionID;
			
			private readonly com.fenvovio.jgl.Array replicationHistory = new com.fenvovio.jgl.Array();
			
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual void addReplicationUpdate(ReplicationUpdate replicationUpdate)
			{
				lock (this)
				{
					replicationHistory.add(replicationUpdate);
				}
			}
			
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual int addSession(IReplicatingSession session)
			{
				lock (this)
				{
					// IDs increase from 0 and are never reused after removeSession.
					Integer sessionID = new Integer(nextSessionID++);
					this.sessionMap.put(sessionID, session);
					return sessionID.intValue();
				}
			}
			
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual Sequence getReplicationHistory(Out checksumOut, Out sizeOut)
			{
				lock (this)
				{
					// Computed under the same lock that guards addReplicationUpdate, so no update
					// is added between the checksum and the history copy.
					long[] checksumAndSize = calculateChecksumAndSize();
					if (checksumOut != null)
					{
						checksumOut.setArgument(new Long(checksumAndSize[0]));
					}
					if (sizeOut != null)
					{
						sizeOut.setArgument(new Long(checksumAndSize[1]));
					}
					return (Sequence) this.replicationHistory.MemberwiseClone();
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual ReplicatingSession lookupSession(int sessionID)
			{
				lock (this)
				{
					return (ReplicatingSession) this.sessionMap.get(new Integer(sessionID));
				}
			}
			
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual void removeSession(int sessionID)
			{
				lock (this)
				{
					this.sessionMap.remove(new Integer(sessionID));
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual long[] calculateChecksumAndSize()
			{
				lock (this)
				{
					long[] result = new long[2];
					java.util.Enumeration sessionIDs = this.sessionMap.elements();
					while (sessionIDs.hasMoreElements())
					{
						IReplicatingSession item = (IReplicatingSession) sessionIDs.nextElement();
						result[0] += item.getSessionChecksum();
						result[1] += item.getSessionSize();
					}
					return result;
				}
			}
			[JavaFlags(2)]
			public SessionManager()
			{
			}
		}
		[JavaFlags(42)]
		private class CaptureContext
		{
			[JavaFlags(16)]
			public readonly ReplicatingSession session;
			[JavaFlags(16)]
			public readonly global::System.Object origin;
			[JavaFlags(0)]
			public CaptureContext(ReplicatingSession session, global::System.Object origin):base()
			{
				this.session = session;
				this.origin = origin;
			}
		}
		[InnerAttribute, JavaFlags(34)]
		private class ReplicatedThread
		{
			[JavaFlags(16)]
			public readonly global::System.String name;
			[JavaFlags(16)]
			public readonly bool isLowPriority;
			[JavaFlags(16)]
			public readonly Runnable runnable;
			[JavaFlags(16)]
			public readonly ReplicatingSession session;
			[JavaFlags(16)]
			public readonly global::System.Object origin;
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private CollaborationSessionAgent agent;
			[JavaFlags(0)]
			public ReplicatedThread(CollaborationSessionAgent agent, global::System.String name, bool isLowPriority, Runnable runnable, ReplicatingSession session, global::System.Object origin):base()
			{
				this.agent = agent;
				this.name = name;
				this.isLowPriority = isLowPriority;
				this.runnable = runnable;
				this.session = session;
				this.origin = origin;
			}
		}
		[InnerAttribute, JavaInterfaces("1;java/lang/Runnable;"), JavaFlags(32)]
		public class QueuedThreadRunner:Runnable
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private CollaborationSessionAgent agent;
			[JavaFlags(16)]
			public readonly int handoffThreadNumber;
			public virtual void  run()
			{
				ApplicationContext.logReplication("runQueuedThreads: thread start");
				try
				{
					// Emptiness is rechecked on every pass, so threads queued by a running item
					// are also drained here.
					while (!agent.replicatedThreadQueue.isEmpty())
					{
						ReplicatedThread replicatedThread = (ReplicatedThread) agent.replicatedThreadQueue.pop();
						global::System.String threadName = new StringBuffer().append("ReplicatedThread (").append(replicatedThread.name).append(")").ToString();
						Thread.currentThread().setName(threadName);
						// Accepts the lock using the number from setupHandoff; the finally block
						// below releases it.
						agent.threadNegotiator.lockAcceptHandoff(handoffThreadNumber);
						if (replicatedThread.isLowPriority)
						{
							Thread.currentThread().setPriority(Thread.MIN_PRIORITY);
						}
						CollaborationSessionAgent.captureObjectsForSession(this, replicatedThread.session, replicatedThread.origin);
						agent.setReplicating();
						try
						{
							ApplicationContext.getSingleton();
							ApplicationContext.logReplication(new StringBuffer().append("runQueuedThreads: running ").append(replicatedThread.name).ToString());
							replicatedThread.runnable.run();
						}
						catch (global::System.Exception throwable)
						{
							Throwable wrappedThrowable = ThrowableWrapper.wrapThrowable(throwable);
							ApplicationContext.getSingleton();
							ApplicationContext.report(wrappedThrowable, false, false);
						}
						finally
						{
							CollaborationSessionAgent.stopCapturingObjects(this);
							agent.clearReplicating();
							if (replicatedThread.isLowPriority)
							{
								Thread.currentThread().setPriority(Thread.NORM_PRIORITY);
							}
							agent.threadNegotiator.unlock();
						}
					}
				}
				finally
				{
					ApplicationContext.logReplication("runQueuedThreads: thread stop");
				}
			}
			
			public QueuedThreadRunner(CollaborationSessionAgent agent, int handoffThreadNumber):base()
			{
				this.agent = agent;
				this.handoffThreadNumber = handoffThreadNumber;
			}
		}
	}
}
