/*
 * Keeps the local side of one collaboration session and turns its requests into calls on an
 * ICollaborationModerator. leadCollaboration must run first: it gets the moderator from the agent
 * and subscribes to orb events from the moderator's peer, and until then getModerator throws
 * CollaborationException. Remote updates and orb events are handed to the thread broker, where
 * UpdateFunction and OrbEventFunction do the work. Updates pass through the router to this
 * context's observers. A type-2 orb event from the moderator's peer calls terminate, which clears
 * the moderator and sends one ContextTerminateEvent.
 */
#region Using directives

using System;

using com.renvonix.executive.locale;

using com.renvonix.utils;

using com.fenvovio.jgl;

#endregion

namespace com.renvonix.net.collaboration
{

	public sealed class CollaborationContext : ExtendedObservable, ICollaborationContext, IOrbEventSubscriber
	{

		/// <summary>
		/// Read once from the Orb singleton in the constructor and then fixed.
		/// </summary>
		public readonly PeerEndPoint localPeerEndPoint;
		/// <summary>
		/// In the constructor, CollaborationEvent is registered here with a RouteConnector.
		/// Arguments that UpdateFunction routes this way are rebroadcast to this context's
		/// observers.
		/// </summary>
		private readonly Router updateRouter = new Router();
		private readonly IThreadBroker updateThreadBroker;
		private readonly User thisUser;
		private readonly ICollaborationChannelActivator channelActivator;

		private ICollaborationModerator moderator;
		/// <summary>
		/// isBatonHolder, isLeader, isSelf and getSelfMember all read this; the first three give
		/// false while it is null.
		/// </summary>
		private CollaborationMember thisMember; // maintained locally for fast access.

		private bool terminated; // true only after calling terminate

		/// <summary>
		/// Set by the first getInvitees call. Later calls return the stored sequence without asking
		/// the moderator again.
		/// </summary>
		private bool isInviteesCacheCurrent = false;
		private Sequence inviteesCache = null;

		private readonly SList propertyCache = new SList();

		/// <summary>
		/// Keys are lowercased on every get, put and remove, so "Color" and "color" name the same
		/// entry.
		/// </summary>
		private readonly HashMap localProperties = new HashMap();
		private readonly HashSet channelsOutOfSyncSet = new HashSet();
		private readonly HashSet channelsClosedSet = new HashSet();
		/// <summary>
		/// Maps a boxed channel number (channel.channel) to the agent that asked for it, filled by
		/// addChannel and joinChannel.
		/// </summary>
		private readonly HashMap pendingChannelAgentMap = new HashMap();
		private readonly HashMap confirmedChannelAgentMap = new HashMap();


		// COMMENT-net_public_V2.1.1 01F, combined Collaboration and GeneralCollaborationContext classes
		//**//GeneralCollaborationContext.gcc01
		public CollaborationContext(
				IThreadBroker updateThreadBroker,
				User thisUser,
				ICollaborationChannelActivator channelActivator
				) {
			this.updateThreadBroker = updateThreadBroker;
			this.thisUser = thisUser;
			this.channelActivator = channelActivator;
			localPeerEndPoint = Orb.getSingleton().getLocalPeerEndPoint();
			// Events routed as CollaborationEvent reach RouteConnector.execute, which passes them
			// to noteChanges.
			updateRouter.registerConnector(java.lang.Class.FromType(typeof(CollaborationEvent)), new RouteConnector(this));
		}

		//**//WithContext.wc66
		public void update(IRemoteObservable observable, Object argument) {
			// Hands the argument to the broker with executeAsync, so the router and observer
			// notification run on the broker's side, not in this call.
			updateThreadBroker.executeAsync(null, new UpdateFunction(this, argument), null, null);
		}

		//**//GeneralCollaborationContext.gcc02
		public void onOrbEvent(OrbEvent orbEvent) {
			// Uses the broker's execute rather than executeAsync, which update uses.
			updateThreadBroker.execute(null, new OrbEventFunction(this, orbEvent), null, null);
		}

		//**//GeneralCollaborationContext.gcc03
		// COMMENT-net_public_V2.1.1 01G, added this method
		public CollaborationChannel addChannel(ICollaborationSessionAgent agent, String name) {
			CollaborationChannel channel = getModerator().addChannel(this, agent, name, thisUser);
			// The channel number from the moderator is the key, so later lookups must use the same
			// boxed integer.
			pendingChannelAgentMap.put(new java.lang.Integer(channel.channel), agent);
			return channel;
		}

		//**//Collaboration.c31
		public override bool addObserver(IExtendedObserver observer) {
			return base.addObserver(observer);
		}

		//**//Collaboration.c34
		// COMMENT-net_public_V2.1.1 01Q, modifed this method
		public bool canEdit() {
			return true;
		}

		//**//Collaboration.c35
		// COMMENT-net_public_V2.1.1 01Q, modifed this method
		public bool canSave() {
			return true;
		}

		//**//Collaboration.c37
		public void channelIsReady(CollaborationChannel channel) {
			channelActivator.channelIsReady(channel);
		}

		//**//Collaboration.c38b
		public void checkSession() {
			try {
				// A terminated context is treated like a failed ping, so both lead to the same
				// user exception below.
				if (terminated) throw new System.Exception();
				getModerator().ping();
			} catch (System.Exception) {
				// Every exception is replaced here, including the CollaborationException that
				// getModerator throws when no moderator is set.
				throw new CollaborationUserException(LString.getLString("CORE_THIS_SESSION_IS"));
			}
		}

		//**//Collaboration.c39
		// COMMENT-net_public_V2.1.1 01R, added this method
		public void closeChannel(CollaborationChannel channel) {
			getModerator().closeChannel(this, channel);
		}

		//**//Collaboration.c40
		public CollaborationChannel getActiveChannel() {
			return channelActivator.getActiveChannel(this);
		}

		//**//Collaboration.c41
		public CollaborationParticipant getBatonHolder() {
			return null;
		}

		//**//Collaboration.c42
		public CollaborationParticipant getBatonRequestor() {
			return null;
		}

		//**//Collaboration.c43
		public CollaborationChannel getChannelByIdentifier(int identifier) {
			return null;
		}

		//**//Collaboration.c44
		public CollaborationChannel getChannelByIndex(int index) {
			return null;
		}

		//**//Collaboration.c45
		public int getChannelCount() {
			return 0;
		}

		//**//Collaboration.c46b
		public Sequence getChatEventHistory() {
			return getModerator().getChatHistory();
		}

		//**//Collaboration.c47
		public Sequence getInvitees() {
			if (!isInviteesCacheCurrent) {
				inviteesCache = getModerator().getInvitees();
				isInviteesCacheCurrent = true;
			}
			return inviteesCache;
		}

		//**//Collaboration.c48
		public CollaborationParticipant getLeader() {
			return null;
		}

		//**//Collaboration.c50
		public Object getLocalProperty(String name) {
			// A null name throws NullReferenceException at ToLower before the map is read.
			return localProperties.get(name.ToLower());
		}

		//**//Collaboration.c50b
		// COMMENT-net_public_V2.1.1 01C, modified this method
		public ICollaborationModerator getModerator() {
			// This is the precondition for most session calls. It fails before leadCollaboration
			// and again after terminate clears the field.
			if (moderator == null) throw new CollaborationException("Not attached to moderator", false);
			return moderator;
		}

		//**//Collaboration.c51
		public CollaborationParticipant getNextBatonHolder() {
			return null;
		}

		//**//Collaboration.c52
		public CollaborationParticipant getPreviousBatonHolder() {
			return null;
		}

		//COMMENT-xlate 01-18
		//**//TwoPeerCollaboration.c30
		public MemberProperty getMemberProperty(CollaborationMember member, String group, String name) {
			return getModerator().getMemberProperty(this, member, group, name);
		}

		//**//Collaboration.c53
		// COMMENT-net_public_V2.1.1 01T, modified this method
		public CollaborationMember getSelfMember() {
			return this.thisMember;
		}

		//**//Collaboration.c55
		// COMMENT-net_public_V2.1.1 01D, added this method
		public bool isBatonHolder() {
			// Tests one bit of the member's attribute mask: for attributes 0x0018, 0x0018 & 0x0010
			// is nonzero, so true; isLeader below is also true, because the 0x0008 bit is set.
			return (thisMember == null) ? false : ((thisMember.getAttributes() & CollaborationMember.ATTRIBUTE_BATON_CURRENT) != 0);
		}

		//**//Collaboration.c56
		// COMMENT-net_public_V2.1.1 01E, added this method
		public bool isLeader() {
			return (thisMember == null) ? false : ((thisMember.getAttributes() & CollaborationMember.ATTRIBUTE_LEADER) != 0);
		}

		//**//Collaboration.c58
		public bool isPassingBaton() {
			// getNextBatonHolder in this class returns null, so this yields false.
			return (getNextBatonHolder() != null);
		}

		//**//Collaboration.c59
		public bool isParticipant(CollaborationParticipant participant) {
			return false;
		}

		//**//Collaboration.c60
		// COMMENT-net_public_V2.1.1 01I, added this method
		public bool isSelf(CollaborationMember member) {
			// CollaborationMember.Equals compares only peerEndPoint, so two member objects from
			// the same peer count as self.
			return (member != null) && (thisMember != null) && member.Equals(thisMember);
		}

		//**//Collaboration.c61
		// COMMENT-net_public_V2.1.1 01F, modified this method
		public bool isTerminated() {
			return terminated;
		}

		//**//Collaboration.c62
		// COMMENT-net_public_V2.1.1 01G, added this method
		public void joinChannel(ICollaborationSessionAgent agent, CollaborationChannel channel) {
			// Reads the field directly, not through getModerator, so with no moderator this throws
			// NullReferenceException rather than CollaborationException.
			moderator.joinChannel(this, agent, channel, thisUser);
			pendingChannelAgentMap.put(new java.lang.Integer(channel.channel), agent);
		}

		//**//Collaboration.c63
		// COMMENT-net_public_V2.1.1 01A
		public ICollaborationModerator leadCollaboration(
				ICollaborationSessionAgent agent,
				String name,
				HashMap properties,
				Sequence chatHistory
				) {
			ICollaborationModerator moderator = agent.hostCollaborationModerator(this, thisUser,
						name, properties, chatHistory);
			// Stored before the subscription attempt, so the context is usable even when
			// subscribing fails.
			this.moderator = moderator;
			PeerEndPoint moderatorPeerEndPoint = Orb.getSingleton().getPeerEndPointOfObject(moderator);
			// The moderator's endpoint is found again in OrbEventFunction, and an event from that
			// peer with type 2 ends this session.
			try {
				// If subscribing fails, the failure is only passed to ApplicationContext.advise;
				// the moderator is kept and returned anyway.
				Orb.getSingleton().subscribeToEvents(this, 2, moderatorPeerEndPoint);
			} catch (System.Exception exception) {
				// COMMENT-net_public_V2.1.1 01F, added this catch
				ApplicationContext.advise("CollaborationContext.requestToJoin: " + com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
			}
			return moderator;
		}

		//**//TwoPeerCollaboration.c31
		public void postSessionMessage(LStringWithArguments message) {
			getModerator().postSessionMessage(message);
		}

		//**//Collaboration.c67
		public void requestBaton() {
			getModerator().postBatonRequest(this);
		}

		//**//Collaboration.c68
		public void setActiveChannel(CollaborationChannel channel, bool force) {
			channelActivator.activateChannel(this, channel, force);
		}

		//**//Collaboration.c69
		public void setLocalProperty(String name, Object value) {
			// A null value removes the entry instead of storing null, so getLocalProperty returns
			// null either way.
			if (value == null)
				localProperties.remove(name.ToLower());
			else
				localProperties.put(name.ToLower(), value);
		}

		//**//TwoPeerCollaboration.c33
		public void setMemberAttributes(CollaborationMember member, int attributes) {
			getModerator().setMemberAttributes(this, member, attributes);
		}

		//**//Collaboration.c70
		// COMMENT-net_public_V2.1.1 01J, modified this method
		public void terminate() {
			// COMMENT-net_public_V2.1.1 01K, bug fix code
			terminate(0);
		}

		//**//Collaboration.c70
		// COMMENT-net_public_V2.1.1 01J, modified this method
		private void terminate(int reason) {
			// Repeat calls do nothing, so observers get only one ContextTerminateEvent: reason 0
			// from the public terminate, 1 from a moderator orb event.
			if (!terminated) {
				terminated = true;
				try {
					// After this, getModerator throws and OrbEventFunction ignores further orb
					// events.
					this.moderator = null;
				} catch (System.Exception) {
					// COMMENT-net_public_V2.1.1 01K, added this bug fix code
					this.moderator = null;
				}
				// CollaborationContextHolder reacts to this event from its own context by
				// reporting it and dropping its references.
				noteChanges(
					new ContextTerminateEvent(reason)
				);
			}
		}

		/// <summary>
		/// Joins the router to this context: each routed object is sent unchanged to the context's
		/// observers.
		/// </summary>
		public class RouteConnector : IRouteConnector {
			private CollaborationContext context;

			public virtual void execute(Object @object, Object argument) {
				context.noteChanges(@object);
			}

			public RouteConnector(CollaborationContext context) {
				this.context = context;
			}
		}

		public class UpdateFunction : BinaryFunction {
			private CollaborationContext context;
			public readonly Object argument;

			/// <summary>
			/// Both parameters are ignored; only the argument captured at construction is routed.
			/// </summary>
			public virtual Object execute(Object first, Object second) {
				context.updateRouter.execute(argument);
				return null;
			}

			public UpdateFunction(CollaborationContext context, Object argument) {
				this.context = context;
				this.argument = argument;
			}
		}

		public class OrbEventFunction : BinaryFunction {
			private CollaborationContext context;
			public readonly OrbEvent orbEvent;

			public virtual Object execute(Object first, Object second) {
				// A null moderator means the context has not led a session or has been terminated,
				// so the event is dropped.
				if (context.moderator != null) {
					PeerEndPoint moderatorPeerEndPoint = Orb.getSingleton().getPeerEndPointOfObject(context.moderator);
					// Both conditions must hold: an event of another type from the moderator, or a
					// type-2 event from any other peer, is ignored.
					if (orbEvent.type == 2 && orbEvent.originPeerEndPoint.Equals(moderatorPeerEndPoint)) {
						context.terminate(1);
					}
				}
				return null;
			}

			public OrbEventFunction(CollaborationContext context, OrbEvent orbEvent) {
				this.context = context;
				this.orbEvent = orbEvent;
			}
		}
	}
}
