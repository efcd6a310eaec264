/*
 * Runs one collaboration session: it tracks members and who holds the baton, opens and closes
 * numbered channels, and relays replication updates between the agents on each channel. Calls that
 * change state take the synchronizer's write lock, check the caller's attribute bits through
 * checkParticipant, change the fields, release the lock, and only then post messages and note the
 * change. ChannelManager maps each channel to a ChannelRouter and each agent to its channel and
 * user, and it uses its own monitor for that. A router broadcasts an update to every agent on its
 * channel except those at the sender's endpoint. MemberData keeps per-member properties and
 * subscriptions, keyed in memberDataMap by peer endpoint.
 */
namespace com.renvonix.net.collaboration
{
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Threading;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.fenvovio.jgl;
	using com.fenvovio.jgl.algorithms;
	using com.renvonix.executive.locale;
	using com.renvonix.utils;
	using com.renvonix.net;
	using Enumeration = java.util.Enumeration;
	[JavaInterfaces("2;com/renvonix/net/collaboration/ICollaborationModerator;com/renvonix/net/IOrbEventSubscriber;")]
	public class CollaborationModerator : RemoteObservable, ICollaborationModerator, IOrbEventSubscriber
	{
		/// <summary>
		/// Values passed as checkParticipant's compareMethod. AND requires every listed bit and OR
		/// requires at least one.
		/// </summary>
		private const bool AND = true;
		private const bool OR = false;
		private static readonly System.Object MEMBER_PROPERTIES_TIP_OFF = new System.Object();
		/// <summary>
		/// Read/write lock over the moderator's maps and baton fields. Readers take lockRead, and
		/// mutators take lockWrite and release it in a finally block before any notifying call.
		/// </summary>
		private Synchronizer synchronizer = new Synchronizer();
		private HashMap inviteeMap = new HashMap();
		/// <summary>
		/// Keyed by PeerEndPoint. Every lookup of a member, including the permission checks, goes
		/// through this map, so a member with no entry here is rejected.
		/// </summary>
		private HashMap memberDataMap = new HashMap();
		private SList chatHistory = new SList();
		private HashSet sessionPropertySet = new HashSet();
		private HashSet asynchronousReplicatedMethodSet = new HashSet();
		private readonly CollaborationParticipant leader;
		private readonly string name;
		private readonly HashMap properties;
		private readonly ContextObservable contextObservable;
		private ChannelManager channelManager = new ChannelManager();
		private bool isTerminated;
		/// <summary>
		/// Participant numbers come from this counter. The constructor takes 0 for the leader, and
		/// MemberData.makeParticipant takes every later value.
		/// </summary>
		private int nextChatSequence;
		private int nextParticipantID;
		/// <summary>
		/// Baton fields. relinquishBaton moves next into current and current into previous.
		/// setMemberAttributes may hand the baton back to the leader and clear previous or
		/// requestor.
		/// </summary>
		private CollaborationParticipant currentBatonHolder;
		private CollaborationParticipant previousBatonHolder;
		private CollaborationParticipant nextBatonHolder;
		private CollaborationParticipant batonRequestor;
		/// <summary>
		/// Bit set built with OR. The constructor adds 40 (8|32), and each baton change adds 32.
		/// </summary>
		private int hints;
		/// <summary>
		/// When this is set, getLocalMember uses it in place of the endpoint the Orb reports for a
		/// local context object.
		/// </summary>
		private PeerEndPoint localMemberOnlinePeerEndPoint;
		/// <summary>
		/// The leader gets attributes 269 (256|8|4|1). That includes bit 1, which checkParticipant
		/// requires of everyone, and bit 8, which the leader-only operations demand. The leader
		/// starts as current baton holder with participant number 0, which leaves nextParticipantID
		/// at 1.
		/// </summary>
		public CollaborationModerator(ICollaborationContext leaderCollaborationContext, User leaderUser, string name, HashMap properties, Sequence chatHistory)
		{
			this.contextObservable = new ContextObservable(this);
			PeerEndPoint leaderEndPoint = Orb.getSingleton().getPeerEndPointOfObject(leaderCollaborationContext);
			this.leader = currentBatonHolder = new CollaborationParticipant(leaderEndPoint, leaderUser, 269, this.nextParticipantID++);
			memberDataMap.put(leaderEndPoint, new MemberData(this, leaderCollaborationContext, leader));
			this.name = name;
			this.properties = properties;
			// The moderator copies the given history into its own list one element at a time, so
			// later adds to the caller's Sequence do not reach it. A null history leaves the list
			// empty.
			if (chatHistory != null)
			{
				Enumeration chatElements = chatHistory.elements();
				
				while (chatElements.hasMoreElements())
				{
					this.chatHistory.@add(chatElements.nextElement());
				}
			}
			this.hints |= 40;
			this.noteStateChange();
		}
		/// <summary>
		/// Only a caller whose attributes include bit 8 passes. A targetless agent gets channel 0,
		/// which doAnyHaveTargets ignores. Adding the first numbered channel flips the result from
		/// false to true, so onSessionModeChange(true) fires. A targetless channel leaves the
		/// result unchanged and fires nothing.
		/// </summary>
		public virtual CollaborationChannel addChannel(ICollaborationContext collaborationContext, ICollaborationSessionAgent agent, string name, User user)
		{
			CollaborationChannel channel = null;
			this.synchronizer.lockWrite();
			try
			{
				checkParticipant(collaborationContext, 8, AND, "CORE_ATTEMPT_TO_ADD_CHANNEL_NOT_LEADER");
				bool hadAnyTargets = channelManager.doAnyHaveTargets();
				channel = channelManager.allocateChannel(agent, name, user);
				
				bool haveAnyTargets = channelManager.doAnyHaveTargets();
				if (hadAnyTargets != haveAnyTargets)
				{
					onSessionModeChange(haveAnyTargets);
				}
				
				// A new channel has no past updates, so its first agent starts with a null history
				// and a checksum and size of 0.
				agent.startCollaborating(this, channel, null, 0L, 0L);
			}
			finally
			{
				this.synchronizer.unlock();
			}
			// The message and the state note run after unlock, so no handler they reach runs while
			// the write lock is held.
			postSessionMessage(new LStringWithArguments("CORE_HAS_BEEN_ADDED", channel.name));
			noteStateChange();
			return channel;
		}
		/// <summary>
		/// Adds a participant's agent to an open channel and starts it from the leader's history of
		/// updates, so it catches up before new updates reach it.
		/// </summary>
		public virtual void joinChannel(ICollaborationContext collaborationContext, ICollaborationSessionAgent agent, CollaborationChannel channel, User user)
		{
			this.synchronizer.lockWrite();
			try
			{
				checkParticipant(collaborationContext, 0, AND, "CORE_ATTEMPT_TO_REQUEST_NOT_PARTICIPANT");
				// getLeaderSessionAgent throws "Channel not found" for an unknown channel, and it
				// does so before the new agent is added anywhere.
				ICollaborationSessionAgent leader = channelManager.getLeaderSessionAgent(channel);
				com.renvonix.net.Out checksum = new com.renvonix.net.Out();
				com.renvonix.net.Out size = new com.renvonix.net.Out();
				// The leader fills checksum and size as out-arguments with the same call that
				// returns the history, and toLong later unwraps them.
				Sequence history = leader.getReplicationHistory(checksum, size);
				channelManager.addAgentToChannel(agent, channel, user);
				agent.startCollaborating(this, channel, history, toLong(checksum.getArgument()), toLong(size.getArgument()));
			}
			finally
			{
				this.synchronizer.unlock();
			}
			noteStateChange();
		}

		/// <summary>
		/// The Out holder may contain a boxed java.lang.Long or a C# long. Both give their value;
		/// null or any other type gives 0L. For example, a java.lang.Long of 42 yields 42, and an
		/// Integer of 42 yields 0.
		/// </summary>
		private static long toLong(object value)
		{
			return value is java.lang.Long ? ((java.lang.Long)value).longValue() : (value is long ? (long)value : 0L);
		}

		public virtual void addMonitor(ICollaborationMonitor monitor)
		{
			this.contextObservable.addObserver(monitor);
			this.noteStateChange();
		}
		/// <summary>
		/// The target must itself have bit 4, and the caller needs bit 8 or bit 16 (24 with OR).
		/// The baton does not move yet. The call only sets nextBatonHolder, and the move happens
		/// when the current holder calls relinquishBaton.
		/// </summary>
		public virtual void assignBatonTo(ICollaborationContext collaborationContext, CollaborationParticipant participant)
		{
			synchronizer.lockWrite();
			try
			{
				// The lookup replaces the caller's copy of the participant with the moderator's
				// own instance from memberDataMap. relinquishBaton later compares these instances
				// by reference.
				participant = checkParticipant(participant.peerEndPoint, 4, AND, "CORE_ATTEMPT_TO_PASS_CAN_NOT_EDIT");
				this.checkParticipant(collaborationContext, 24, OR, "CORE_ATTEMPT_TO_PASS_NOT_LEADER_OR_BATON");
				this.nextBatonHolder = participant;
				this.hints |= 32;
			}
			finally
			{
				synchronizer.unlock();
			}
			this.noteStateChange();
		}
		public virtual void closeChannel(ICollaborationContext collaborationContext, CollaborationChannel channel)
		{
			// This is declared outside the try so the termination test after unlock can read it.
			bool haveAnyTargets = false;
			this.synchronizer.lockWrite();
			try
			{
				checkParticipant(collaborationContext, 8, AND, "CORE_ATTEMPT_TO_CLOSE_CHANNEL_NOT_LEADER");
				bool hadAnyTargets = channelManager.doAnyHaveTargets();
				channelManager.closeChannel(channel);
				
				haveAnyTargets = channelManager.doAnyHaveTargets();
				if (hadAnyTargets != haveAnyTargets)
				{
					onSessionModeChange(haveAnyTargets);
				}
			}
			finally
			{
				this.synchronizer.unlock();
			}
			
			postSessionMessage(new LStringWithArguments("CORE_HAS_BEEN_REMOVED", channel.name));
			
			// The moderator terminates when no channels remain, or when only targetless channels
			// (number 0) remain. Closing the last numbered channel therefore ends the session even
			// if targetless ones stay open.
			if (this.channelManager.getChannels().Length == 0 || !haveAnyTargets)
			{
				this.terminateModerator();
			}
			else
			{
				this.noteStateChange();
			}
		}
		public virtual Sequence getChatHistory()
		{
			Sequence result = (Sequence)chatHistory.MemberwiseClone();
			
			return result;
		}

		/// <summary>
		/// This is an identity hash, so it is stable for this object, but two moderators can return
		/// the same value.
		/// </summary>
		public virtual int getIdentifier()
		{
			return java.lang.System.identityHashCode(this);
		}
		/// <summary>
		/// The result is a fresh Array holding the invitee map's values, filled under the read
		/// lock, so later changes to the map do not reach it.
		/// </summary>
		public virtual Sequence getInvitees()
		{
			this.synchronizer.lockRead();
			try
			{
				Array all = new Array();
				Enumeration elements = this.inviteeMap.elements();
				
				while (elements.hasMoreElements())
				{
					all.@add(elements.nextElement());
				}
				
				return all;
			}
			finally
			{
				this.synchronizer.unlock();
			}
		}
		public virtual ICollaborationSessionAgent getLeaderSessionAgent(CollaborationChannel channel)
		{
			this.synchronizer.lockRead();
			try
			{
				return channelManager.getLeaderSessionAgent(channel);
			}
			finally
			{
				this.synchronizer.unlock();
			}
		}
		public virtual MemberProperty getMemberProperty(ICollaborationContext collaborationContext, CollaborationMember member, string group, string name)
		{
			// ALIAS_BATON_HOLDER stands for whoever holds the baton now. Any other member goes
			// through getLocalMember, which throws for a member not in memberDataMap.
			member = member.Equals(ICollaborationModerator.ALIAS_BATON_HOLDER)?this.currentBatonHolder:this.getLocalMember(member);
			
			this.synchronizer.lockRead();
			try
			{
				CollaborationModerator.MemberData memberData = (CollaborationModerator.MemberData) this.memberDataMap.@get(member.peerEndPoint);
				
				// Lookup is by property name only. The group argument reaches getProperty, but
				// PropertyNamePredicate compares names alone.
				return memberData.getProperty(group, name);
			}
			finally
			{
				this.synchronizer.unlock();
			}
		}
		public virtual string getName()
		{
			string result = this.name;
			
			return result;
		}
		/// <summary>
		/// Updates are forwarded whether or not the sender holds the baton. A sender that is not
		/// the baton holder calling a method not registered as asynchronous only produces a debug
		/// warning. Any exception, such as "Agent not found" for an unknown agent, is reported and
		/// is not thrown to the caller.
		/// </summary>
		public virtual void issueReplicationUpdate(ICollaborationSessionAgent agent, ReplicationUpdate[] replicationUpdates)
		{
			try
			{
				
				
				User sourceUser = channelManager.getUserForAgent(agent);
				
				// don't pass currentBatonHolder if null
				User batonUser = currentBatonHolder!=null?currentBatonHolder.user:null;
				
				
				
				for (int index = 0; index < replicationUpdates.Length; index++)
				{
					ReplicationUpdate replicationUpdate = replicationUpdates[index];
					// For example, an update for a method passed to
					// registerAsynchronousReplicatedMethod never warns, whichever user sends it.
					if (sourceUser != null && !sourceUser.Equals(batonUser) && asynchronousReplicatedMethodSet.@get(replicationUpdate.methodName) == null)
					{
						ApplicationContext.debug("CollaborationModerator.issueReplicationUpdate: " + "WARNING, method \"" + replicationUpdate.methodName + "\" was called when not baton holder");
					}
				}
				
				channelManager.issueReplicationUpdate(agent, replicationUpdates);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(e);
				
				ApplicationContext.report(exception, false, false);
			}
		}
		public virtual void ping()
		{
		}
		public virtual void postBatonRequest(ICollaborationContext collaborationContext)
		{
			// The caller must be a participant with bit 1; required bits of 0 with AND add no
			// further condition. This check runs before the lock, so its failure reaches the
			// caller, while failures inside the try are only passed to ApplicationContext.advise.
			CollaborationParticipant requestor = this.checkParticipant(collaborationContext, 0, AND, "CORE_ATTEMPT_TO_REQUEST_NOT_PARTICIPANT");
			
			bool noteChanges = false;
			
			this.synchronizer.lockWrite();
			try
			{
				// A repeated request from the current requestor changes no state and skips
				// noteStateChange, but its message is still posted.
				if (requestor != this.batonRequestor)
				{
					this.batonRequestor = requestor;
					noteChanges = true;
					this.hints |= 32;
				}
				
				this.postSessionMessage(new LStringWithArguments("CORE_REQUESTS_THE_BATON", requestor.user));
			}
			catch (System.Exception caught)
			{
				java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(caught);
				
				ApplicationContext.advise(exception.ToString());
			}
			finally
			{
				this.synchronizer.unlock();
			}
			
			if (noteChanges)
			{
				this.noteStateChange();
			}
		}
		public virtual void postSessionMessage(LStringWithArguments message)
		{
		}
		/// <summary>
		/// This does nothing unless the given participant is the current holder and assignBatonTo
		/// has already chosen a next holder. An early return skips noteStateChange, though the
		/// finally block still unlocks.
		/// </summary>
		public virtual void relinquishBaton(ICollaborationContext collaborationContext, CollaborationParticipant participant)
		{
			this.synchronizer.lockWrite();
			try
			{
				participant = (CollaborationParticipant) this.getLocalMember(participant);
				if ((participant != this.currentBatonHolder) || (this.nextBatonHolder == null))
				{
					return ;
				}
				
				// The rotation is current to previous, next to current, next cleared, and any
				// outstanding request dropped.
				this.previousBatonHolder = this.currentBatonHolder;
				this.currentBatonHolder = this.nextBatonHolder;
				this.nextBatonHolder = null;
				this.batonRequestor = null;
				this.hints |= 32;
				this.postSessionMessage(new LStringWithArguments("CORE_HAS_THE_BATON", this.currentBatonHolder.user));
			}
			finally
			{
				this.synchronizer.unlock();
			}
			this.noteStateChange();
		}
		public virtual void removeAgentForChannel(CollaborationChannel channel, ICollaborationSessionAgent agent)
		{
			channelManager.removeAgentForChannel(channel, agent);
		}
		public virtual void removeSessionProperty(SessionProperty sessionProperty)
		{
			synchronizer.lockWrite();
			try
			{
				sessionPropertySet.remove(sessionProperty);
			}
			finally
			{
				synchronizer.unlock();
			}
			noteStateChange();
		}
		/// <summary>
		/// Only bits in 260 (256|4) can be changed, and only by a caller with bit 8. All other bits
		/// of the member are kept. For example, attributes 29 with argument 256: 29 &amp; ~260 =
		/// 25, then 25 | 256 = 281.
		/// </summary>
		public virtual void setMemberAttributes(ICollaborationContext collaborationContext, CollaborationMember member, int attributes)
		{
			bool wasChanged = false;
			synchronizer.lockWrite();
			try
			{
				checkParticipant(collaborationContext, 8, AND, "CORE_ATTEMPT_TO_SET_ATTRIBUTES_NOT_LEADER");
				
				if ((attributes & ~260) != 0)
				{
					throw new CollaborationUserException(LString.getLString("CORE_ATTEMPT_TO_CHANGE_RESTRICTED_ATTRIBUTES"));
				}
				
				member = getLocalMember(member);
				int memberAttributes = member.getAttributes();
				
				memberAttributes &= ~260;
				memberAttributes |= attributes;
				
				if (memberAttributes != member.getAttributes())
				{
					member.setAttributes(memberAttributes);
					wasChanged = true;
				}
				
				// A participant whose canEdit() now returns false loses its baton roles. If it
				// held the baton, bit 16 moves to the leader, and the leader's own bits 128 and 32
				// are cleared if it was the requestor or the previous holder.
				if (member is CollaborationParticipant && !member.canEdit())
				{
					CollaborationParticipant participant = (CollaborationParticipant) member;
					int participantAttributes = participant.getAttributes();
					
					if (participant == currentBatonHolder)
					{
						participantAttributes &= ~16;
						
						int leaderAttributes = leader.getAttributes();
						if (leader == batonRequestor)
						{
							leaderAttributes &= ~128;
							batonRequestor = null;
						}
						if (leader == previousBatonHolder)
						{
							leaderAttributes &= ~32;
							previousBatonHolder = null;
						}
						leaderAttributes |= 16;
						leader.setAttributes(leaderAttributes);
						
						currentBatonHolder = leader;
						postSessionMessage(new LStringWithArguments("CORE_HAS_THE_BATON", currentBatonHolder.user));
					}
					if (participant == previousBatonHolder)
					{
						participantAttributes &= ~32;
						previousBatonHolder = null;
					}
					if (participant == batonRequestor)
					{
						participantAttributes &= ~128;
						batonRequestor = null;
					}
					
					participant.setAttributes(participantAttributes);
				}
			}
			finally
			{
				this.synchronizer.unlock();
			}
			
			// wasChanged reflects only the caller-visible bits. Baton changes made above do not on
			// their own trigger noteStateChange.
			if (wasChanged)
			{
				this.noteStateChange();
			}
		}
		public virtual void setSessionProperty(SessionProperty sessionProperty)
		{
			this.synchronizer.lockWrite();
			try
			{
				this.sessionPropertySet.put(sessionProperty);
			}
			finally
			{
				this.synchronizer.unlock();
			}
			
			this.noteStateChange();
		}
		public virtual void onOrbEvent(OrbEvent @event)
		{
		}
		private CollaborationParticipant checkParticipant(ICollaborationContext collaborationContext, int requiredAttributes, bool compareMethod, string ifNotErrorResourceID)
		{
			PeerEndPoint peerEndPoint = Orb.getSingleton().getPeerEndPointOfObject(collaborationContext);
			
			CollaborationParticipant result = this.checkParticipant(peerEndPoint, requiredAttributes, compareMethod, ifNotErrorResourceID);
			
			return result;
		}
		/// <summary>
		/// The member must exist, be a CollaborationParticipant and have bit 1; otherwise the error
		/// named by ifNotErrorResourceID is thrown. With AND, all required bits must be present.
		/// With OR, any one is enough. For example, attributes 17 against 24 give 16, so OR passes
		/// and AND fails.
		/// </summary>
		private CollaborationParticipant checkParticipant(PeerEndPoint peerEndPoint, int requiredAttributes, bool compareMethod, string ifNotErrorResourceID)
		{
			MemberData memberData = (MemberData) memberDataMap.@get(peerEndPoint);
			
			if ((memberData == null) || !(memberData.member is CollaborationParticipant) || ((memberData.member.getAttributes() & 1) == 0))
			{
				throw new CollaborationUserException(LString.getLString(ifNotErrorResourceID));
			}
			else
			{
				int existingAttributes = memberData.member.getAttributes() & requiredAttributes;
				
				if (compareMethod == AND)
				{
					if (existingAttributes != requiredAttributes)
					{
						throw new CollaborationUserException(LString.getLString(ifNotErrorResourceID));
					}
				}
				else
				{
					if (existingAttributes == 0)
					{
						throw new CollaborationUserException(LString.getLString(ifNotErrorResourceID));
					}
				}
			}
			
			return (CollaborationParticipant) memberData.member;
		}
		/// <summary>
		/// The getLocalMember overloads map a member or context onto the moderator's own member
		/// instance through its endpoint. They throw CORE_ATTEMPT_TO_ACCESS_NON_MEMBER for
		/// endpoints with no MemberData.
		/// </summary>
		private CollaborationMember getLocalMember(CollaborationMember member)
		{
			CollaborationMember result = this.getLocalMember(member.peerEndPoint);
			
			return result;
		}
		private CollaborationMember getLocalMember(ICollaborationContext collaborationContext)
		{
			PeerEndPoint peerEndPoint = null;
			if (Orb.getSingleton().isLocalObject(collaborationContext) && this.localMemberOnlinePeerEndPoint != null)
			{
				peerEndPoint = this.localMemberOnlinePeerEndPoint;
			}
			else
			{
				peerEndPoint = Orb.getSingleton().getPeerEndPointOfObject(collaborationContext);
			}
			CollaborationMember result = this.getLocalMember(peerEndPoint);
			
			return result;
		}
		private CollaborationMember getLocalMember(PeerEndPoint peerEndPoint)
		{
			MemberData memberData = (MemberData) this.memberDataMap.@get(peerEndPoint);
			
			if (memberData == null)
			{
				throw new CollaborationUserException(LString.getLString("CORE_ATTEMPT_TO_ACCESS_NON_MEMBER"));
			}
			return memberData.member;
		}
		public CollaborationChannel getFirstChannel()
		{
			return this.channelManager.getFirstChannel();
		}
		/// <summary>
		/// setChanged comes before notifyObservers, the same order ContextObservable uses.
		/// </summary>
		private void noteChanges(System.Object argument)
		{
			this.setChanged();
			this.notifyObservers(argument);
		}
		private void noteStateChange()
		{
		}
		public virtual void onCollaborationTerminate()
		{
		}
		/// <summary>
		/// The moderator unsubscribes from Orb events first, then stops every agent and empties the
		/// channel maps under the write lock. onCollaborationTerminate runs last, after the state
		/// change is noted.
		/// </summary>
		private void terminateModerator()
		{
			Orb.getSingleton().unsubscribeToEvents(this, null);
			
			synchronizer.lockWrite();
			
			isTerminated = true;
			channelManager.terminate();
			
			synchronizer.unlock();
			
			noteStateChange();
			
			onCollaborationTerminate();
		}
		/// <summary>
		/// This is an overridable hook that addChannel and closeChannel call, still holding the
		/// write lock, when the session gains its first numbered channel or loses its last one.
		/// </summary>
		public virtual void onSessionModeChange(bool haveTarget)
		{
		}
		public virtual void onSessionParticipantsChange(User current, bool wasAdded, Sequence allParticipantUsers)
		{
		}
		/// <summary>
		/// Names added here exempt their updates from the baton warning in issueReplicationUpdate.
		/// </summary>
		public virtual void registerAsynchronousReplicatedMethod(string methodName)
		{
			this.asynchronousReplicatedMethodSet.put(methodName);
		}
		/// <summary>
		/// ChannelManager keeps the data, so agents added after this call receive it too.
		/// </summary>
		public void setContextData(System.Object contextData)
		{
			this.channelManager.setContextData(contextData);
		}
		[JavaFlags(33)][InnerAttribute]
		public class ContextObservable : RemoteObservable
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private CollaborationModerator moderator;
			public virtual void noteChanges(System.Object argument)
			{
				setChanged();
				notifyObservers(argument);
			}
			public virtual void noteChanges(System.Object argument, bool @override, int overrideExtensions, BinaryPredicate where)
			{
				setChanged();
				notifyObservers(argument, @override, overrideExtensions, where);
			}
			public ContextObservable(CollaborationModerator moderator)
			{
				this.moderator = moderator;
				if (moderator == null)
				{
					System.Object temp_object = moderator;
					ObjectImpl.getClass(temp_object);
				}
			}
		}
		[JavaFlags(41)]
		public class ChannelManager
		{
			private OrderedMap channelMap;
			private HashMap agentMap;
			private int nextChannel;
			private System.Object contextData;
			public ChannelManager()
			{
				this.channelMap = new OrderedMap();
				this.agentMap = new HashMap();
				// Numbering starts at 1 because channel 0 is kept for targetless agents.
				this.nextChannel = 1;
			}
			public virtual void addAgentToChannel(ICollaborationSessionAgent agent, CollaborationChannel channel, User user)
			{
				object lockObject = this;
				System.Threading.Monitor.Enter(lockObject);
				ChannelRouter channelRouter;
				try
				{
					
					channelRouter = (ChannelRouter) this.channelMap.@get(channel);
					// This throws without touching agentMap, so an unknown channel leaves no
					// half-added agent behind.
					if (channelRouter == null)
					{
						throw new CollaborationException("Channel not found", false);
					}
					channelRouter.addAgent(agent);
					this.agentMap.put(agent, new AgentData(channel, user));
				}
				finally
				{
					System.Threading.Monitor.Exit(lockObject);
				}
				if (contextData != null)
					agent.setContextData(contextData);
				
			}
			/// <summary>
			/// The allocating agent becomes the router's leading agent and its first observer.
			/// Every targetless channel gets number 0, and other channels get 1, 2, 3 and so on in
			/// allocation order.
			/// </summary>
			public virtual CollaborationChannel allocateChannel(ICollaborationSessionAgent agent, string name, User user)
			{
				CollaborationChannel channel = null;
				ChannelRouter channelRouter;
				object lockObject = this;
				System.Threading.Monitor.Enter(lockObject);
				try
				{
					if (agent is ITargetlessAgent)
					{
						channel = new CollaborationChannel(0, name);
					}
					else
					{
						channel = new CollaborationChannel(nextChannel++, name);
					}
					
					channelRouter = new ChannelRouter(channel, agent, user);
					this.channelMap.put(channel, channelRouter);
					this.agentMap.put(agent, new AgentData(channel, user));
				}
				finally
				{
					System.Threading.Monitor.Exit(lockObject);
				}
				
				if (contextData != null)
					agent.setContextData(contextData);
				
				return channel;
			}
			/// <summary>
			/// Agents are collected under the monitor and stopped after it is released. Each stop
			/// failure is reported on its own, so the other agents are still stopped. A channel not
			/// in the map stops no one.
			/// </summary>
			public virtual void closeChannel(CollaborationChannel channel)
			{
				Array stoppedAgentList = new Array();
				ChannelRouter channelRouter;
				object lockObject = this;
				System.Threading.Monitor.Enter(lockObject);
				try
				{
					channelRouter = (ChannelRouter) this.channelMap.@remove(channel);
					if (channelRouter != null)
					{
						Enumeration agentElements = channelRouter.enumerateAgents();
						
						while (agentElements.hasMoreElements())
						{
							ICollaborationSessionAgent agent = (ICollaborationSessionAgent) agentElements.nextElement();
							this.agentMap.@remove(agent);
							stoppedAgentList.@add(agent);
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(lockObject);
				}
				
				for (int index = 0; index < stoppedAgentList.size(); index++)
				{
					try
					{
						ICollaborationSessionAgent agent = (ICollaborationSessionAgent) stoppedAgentList.at(index);
						agent.stopCollaborating();
					}
					catch (System.Exception e)
					{
						java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(e);
						
						ApplicationContext.report(exception, false, false);
					}
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual bool doAnyHaveTargets()
			{
				Enumeration channelElements = channelMap.elements();
				
				while (channelElements.hasMoreElements())
				{
					ChannelRouter channelRouter = (ChannelRouter) channelElements.nextElement();
					// Channel number 0 marks a targetless channel, so only a non-zero number
					// counts as a target.
					if (channelRouter.channel.channel != 0)
					{
						return true;
					}
				}
				
				return false;
			}
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual CollaborationChannel getChannelForAgent(ICollaborationSessionAgent agent)
			{
				AgentData agentData = (AgentData) agentMap.@get(agent);
				
				if (agentData == null)
				{
					throw new CollaborationException("Agent not found", false);
				}
				
				return agentData.channel;
			}
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual CollaborationChannel[] getChannels()
			{
				int channelCount = channelMap.size();
				
				CollaborationChannel[] channels = new CollaborationChannel[channelCount];
				
				Enumeration channelElements = channelMap.elements();
				int index = 0;
				
				while (channelElements.hasMoreElements())
				{
					ChannelRouter channelRouter = (ChannelRouter) channelElements.nextElement();
					channels[index] = channelRouter.channel;
					index++;
				}
				
				return channels;
			}
			/// <summary>
			/// This returns the first numbered channel in channelMap's order, skipping targetless
			/// ones, and throws if only channel 0 entries exist.
			/// </summary>
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual CollaborationChannel getFirstChannel()
			{
				Enumeration channelElements = this.channelMap.elements();
				
				while (channelElements.hasMoreElements())
				{
					ChannelRouter channelRouter = (ChannelRouter) channelElements.nextElement();
					if (channelRouter.channel.channel != 0)
					{
						return channelRouter.channel;
					}
				}
				
				throw new CollaborationException("Channel not found", false);
			}
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual ICollaborationSessionAgent getLeaderSessionAgent(CollaborationChannel channel)
			{
				ChannelRouter channelRouter = (ChannelRouter) channelMap.@get(channel);
				
				if (channelRouter == null)
					throw new CollaborationException("Channel not found", false);
				
				return channelRouter.leadingAgent;
			}
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual User getUserForAgent(ICollaborationSessionAgent agent)
			{
				AgentData agentData = (AgentData) agentMap.@get(agent);
				
				if (agentData == null)
					throw new CollaborationException("Agent not found", false);
				
				return agentData.user;
			}
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual void issueReplicationUpdate(ICollaborationSessionAgent agent, ReplicationUpdate[] replicationUpdates)
			{
				// An agent not in agentMap is ignored here without error.
				AgentData agentData = (AgentData) agentMap.@get(agent);
				if (agentData != null)
				{
					ChannelRouter channelRouter = (ChannelRouter) channelMap.@get(agentData.channel);
					channelRouter.issueReplicationUpdate(agent, replicationUpdates);
				}
			}
			/// <summary>
			/// The loop walks a clone of agentMap, so removing entries from the real map does not
			/// disturb the enumeration. Every agent whose endpoint matches the disconnected peer
			/// leaves both the map and its router.
			/// </summary>
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual void onUrlDisconnect(PeerEndPoint peerEndPoint)
			{
				HashMap mapClone = (HashMap) agentMap.MemberwiseClone();
				
				Enumeration enumeration = mapClone.keys();
				while (enumeration.hasMoreElements())
				{
					ICollaborationSessionAgent key = (ICollaborationSessionAgent) enumeration.nextElement();
					if (peerEndPoint.Equals(Orb.getSingleton().getPeerEndPointOfObject(key)))
					{
						AgentData agentData = (AgentData) agentMap.@remove(key);
						ChannelRouter channelRouter = (ChannelRouter) channelMap.@get(agentData.channel);
						channelRouter.removeAgent(key);
					}
				}
			}
			public virtual void removeAgentForChannel(CollaborationChannel channel, ICollaborationSessionAgent agent)
			{
				ChannelRouter channelRouter;
				object lockObject = this;
				System.Threading.Monitor.Enter(lockObject);
				try
				{
					
					channelRouter = (ChannelRouter) this.channelMap.@get(channel);
					if (channelRouter != null)
					{
						channelRouter.removeAgent(agent);
						this.agentMap.@remove(agent);
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(lockObject);
				}
				agent.stopCollaborating();
			}
			/// <summary>
			/// This uses the same clone technique, matching on AgentData.user and dropping each
			/// matching agent from agentMap and from its channel's router.
			/// </summary>
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual void removeAgentsForUser(User user)
			{
				HashMap mapClone = (HashMap) agentMap.MemberwiseClone();
				ForwardIterator iterator = mapClone.begin();
				while (!iterator.atEnd())
				{
					Pair pair = (Pair)iterator.@get();
					ICollaborationSessionAgent agent = (ICollaborationSessionAgent) pair.first;
					AgentData agentData = (AgentData) pair.second;
					
					if (agentData.user.Equals(user))
					{
						agentMap.@remove(agent);
						ChannelRouter channelRouter = (ChannelRouter) channelMap.@get(agentData.channel);
						channelRouter.removeAgent(agent);
					}
					iterator.advance();
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual void setContextData(System.Object contextData)
			{
				this.contextData = contextData;
				Enumeration channelElements = channelMap.elements();
				while (channelElements.hasMoreElements())
				{
					ChannelRouter channelRouter = (ChannelRouter) channelElements.nextElement();
					channelRouter.setContextData(contextData);
				}
			}
			/// <summary>
			/// Every router's agents are stopped and both maps are cleared, so later lookups throw
			/// "Agent not found" or "Channel not found".
			/// </summary>
			[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
			public virtual void terminate()
			{
				Enumeration channelElements = channelMap.elements();
				while (channelElements.hasMoreElements())
				{
					ChannelRouter channelRouter = (ChannelRouter) channelElements.nextElement();
					channelRouter.terminate();
				}
				channelMap.clear();
				agentMap.clear();
			}
		}
		[JavaFlags(41)]
		public class ChannelRouter : RemoteObservable
		{
			[JavaFlags(16)]
			public readonly CollaborationChannel channel;
			[JavaFlags(16)]
			public readonly ICollaborationSessionAgent leadingAgent;
			private SList agentList = new SList();
			[JavaFlags(0)]
			public ChannelRouter(CollaborationChannel channel, ICollaborationSessionAgent leadingAgent, User user)
			{
				this.channel = channel;
				this.leadingAgent = leadingAgent;
				// The leading agent is always the first entry, so it receives updates like any
				// other member of the channel.
				addAgent(leadingAgent);
			}
			[JavaFlags(0)]
			public virtual void addAgent(ICollaborationSessionAgent agent)
			{
				agentList.@add(agent);
				addObserver(agent);
			}
			[JavaFlags(0)]
			public virtual Enumeration enumerateAgents()
			{
				return this.agentList.elements();
			}
			[JavaFlags(0)]
			public virtual void issueReplicationUpdate(ICollaborationSessionAgent agent, ReplicationUpdate[] replicationUpdates)
			{
				PeerEndPoint sourcePeerEndPoint = Orb.getSingleton().getPeerEndPointOfObject(agent);
				
				setChanged();
				notifyObservers(replicationUpdates, false, 0, new SourceExcludingPredicate(this, sourcePeerEndPoint));
			}
			[JavaFlags(0)]
			public virtual void removeAgent(ICollaborationSessionAgent agent)
			{
				agentList.@remove(agent);
				deleteObserver(agent);
			}
			/// <summary>
			/// Each agent gets its own try, so one failing agent does not keep the rest from
			/// receiving the data.
			/// </summary>
			[JavaFlags(0)]
			public virtual void setContextData(System.Object contextData)
			{
				Enumeration elements = agentList.elements();
				while (elements.hasMoreElements())
				{
					try
					{
						ICollaborationSessionAgent agent = (ICollaborationSessionAgent) elements.nextElement();
						agent.setContextData(contextData);
					}
					catch (System.Exception e)
					{
						java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(e);
						
						ApplicationContext.report(exception, false, false);
					}
				}
			}
			[JavaFlags(0)]
			public virtual void terminate()
			{
				Enumeration elements = agentList.elements();
				while (elements.hasMoreElements())
				{
					try
					{
						ICollaborationSessionAgent agent = (ICollaborationSessionAgent) elements.nextElement();
						agent.stopCollaborating();
					}
					catch (System.Exception e)
					{
						java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(e);
						
						ApplicationContext.report(exception, false, false);
					}
				}
				agentList.clear();
			}
			[InnerAttribute][JavaFlags(32)]
			[JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
			public class SourceExcludingPredicate : BinaryPredicate
			{
				
				
				[JavaFlags(32770)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				private ChannelRouter router;
				
				[JavaFlags(16)]
				public readonly PeerEndPoint sourcePeerEndPoint;
				
				/// <summary>
				/// An observer that is not a session agent returns false, so it never receives
				/// updates. An agent is notified only when its endpoint differs from the source.
				/// </summary>
				public virtual bool execute(System.Object observer, System.Object argument)
				{
					if (!(observer is ICollaborationSessionAgent))
					{
						return false;
					}
					PeerEndPoint observerPeerEndPoint = Orb.getSingleton().getPeerEndPointOfObject((IRemote) observer);
					return !sourcePeerEndPoint.Equals(observerPeerEndPoint);
				}
				
				public SourceExcludingPredicate(ChannelRouter router, PeerEndPoint sourcePeerEndPoint)
				{
					this.router = router;
					if (router == null)
					{
						System.Object temp_object = router;
						com.ms.vjsharp.lang.ObjectImpl.getClass(temp_object);
					}
					this.sourcePeerEndPoint = sourcePeerEndPoint;
				}
			}
		}
		[JavaFlags(42)]
		private class AgentData
		{
			[JavaFlags(16)]
			public readonly CollaborationChannel channel;
			[JavaFlags(16)]
			public readonly User user;
			[JavaFlags(0)]
			public AgentData(CollaborationChannel channel, User user)
			{
				this.channel = channel;
				this.user = user;
			}
		}
		[JavaFlags(33)][InnerAttribute]
		[JavaInterfaces("1;com/renvonix/net/IRemoteObserver;")]
		public class MemberData : IRemoteObserver
		{
			[JavaFlags(16)]
			public readonly ICollaborationContext collaborationContext;
			[JavaFlags(0)]
			public CollaborationMember member;
			[JavaFlags(16)]
			public readonly long creationTime;
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private CollaborationModerator moderator;
			private SList propertyList = new SList();
			private HashMap propertySubscriptionMap = new HashMap();
			private HashSet pendingMemberPropertySet = new HashSet();
			[JavaFlags(0)]
			public MemberData(CollaborationModerator moderator, ICollaborationContext collaborationContext, CollaborationMember member)
			{
				this.moderator = moderator;
				if (moderator == null)
				{
					System.Object temp_object = moderator;
					ObjectImpl.getClass(temp_object);
				}
				creationTime = java.lang.System.currentTimeMillis();
				this.collaborationContext = collaborationContext;
				this.member = member;
			}
			public virtual void update(IRemoteObservable observable, System.Object argument)
			{
			}
			[JavaFlags(0)]
			public virtual void getProperties(Array propertyArray)
			{
				Enumeration enumeration = propertyList.elements();
				while (enumeration.hasMoreElements())
				{
					propertyArray.@add(enumeration.nextElement());
				}
			}
			[JavaFlags(0)]
			public virtual MemberProperty getProperty(string group, string name)
			{
				MemberProperty property = (MemberProperty) Finding.detect(propertyList, new PropertyNamePredicate(this, name));
				
				return property;
			}
			[JavaFlags(0)]
			public virtual bool isSubscribingToPropertyGroup(PeerEndPoint source, string group)
			{
				HashSet set = (HashSet) propertySubscriptionMap.@get(source);
				bool result = (set != null) && (set.@get(group) != null);
				
				return result;
			}
			/// <summary>
			/// The current member is wrapped into a CollaborationParticipant with the given
			/// attributes, taking the next number from the moderator's shared counter and advancing
			/// it.
			/// </summary>
			[JavaFlags(0)]
			public virtual CollaborationParticipant makeParticipant(int attributes)
			{
				member = new CollaborationParticipant(member, attributes, moderator.nextParticipantID++);
				
				return (CollaborationParticipant) member;
			}
			/// <summary>
			/// A null value removes the property from the list. Otherwise Replacing.replace swaps
			/// every element equal to it for the new one and returns how many it replaced, and a
			/// count of 0 means the property is appended instead.
			/// </summary>
			[JavaFlags(0)]
			public virtual void setProperty(MemberProperty property)
			{
				if (property.value == null)
				{
					propertyList.remove(property);
				}
				else
				{
					if (Replacing.replace(propertyList, property, property) == 0)
					{
						propertyList.pushBack(property);
					}
				}
			}
			/// <summary>
			/// Groups are kept per source endpoint. unsubscribeToPropertyGroup drops a source's set
			/// once it is empty, so an entry exists only while the source has at least one group.
			/// </summary>
			[JavaFlags(0)]
			public virtual void subscribeToPropertyGroup(PeerEndPoint source, string group)
			{
				HashSet set = (HashSet) propertySubscriptionMap.@get(source);
				if (set == null)
				{
					set = new HashSet();
					propertySubscriptionMap.put(source, set);
				}
				set.put(group);
			}
			[JavaFlags(0)]
			public virtual void unsubscribeToPropertyGroup(PeerEndPoint source, string group)
			{
				HashSet set = (HashSet) propertySubscriptionMap.@get(source);
				if (set != null)
				{
					set.@remove(group);
					if (set.isEmpty())
					{
						propertySubscriptionMap.@remove(source);
					}
				}
			}
			[JavaFlags(4227077)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			[JavaFlags(32)][InnerAttribute]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
			public class PropertyNamePredicate : UnaryPredicate
			{
				
				
				
				
				[JavaFlags(32770)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				private MemberData memberData;
				
				
				[JavaFlags(16)]
				public readonly string propertyName;
				
				/// <summary>
				/// The test matches on name alone, which is what getProperty relies on.
				/// </summary>
				public virtual bool execute(System.Object @object)
				{
					MemberProperty memberProperty = (MemberProperty) @object;
					return com.ms.vjsharp.lang.StringImpl.equals(memberProperty.name, propertyName);
				}
				
				
				public PropertyNamePredicate(MemberData memberData, string propertyName)
				{
					this.memberData = memberData;
					if (memberData == null)
					{
						System.Object temp_object = memberData;
						com.ms.vjsharp.lang.ObjectImpl.getClass(temp_object);
					}
					this.propertyName = propertyName;
				}
				[JavaFlags(4227077)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				public virtual System.Object MemberwiseClone()
				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				[JavaFlags(4227073)]
				public override System.String ToString()
				{
					return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				}
			}
		}
	}
}
