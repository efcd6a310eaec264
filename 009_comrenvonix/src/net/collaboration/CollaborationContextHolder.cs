#region Using directives

using System;

using com.renvonix.utils;

#endregion

namespace com.renvonix.net.collaboration
{

	/// <summary>
	/// Holds the current context and channel and republishes their state as
	/// CollaborationHolderEvents, so observers can follow a context that is replaced or terminated.
	/// </summary>
	public sealed class CollaborationContextHolder : ExtendedObservable, IExtendedObserver
	{
		// COMMENT-net_public_V2.1.1 01F, bug fix declared nonnull; removed final qualifier
		private CollaborationContext collaborationContext;
		private CollaborationChannel channel;
		private ContextEvent lastContextEvent;


		public CollaborationContextHolder() {
			// Starts out in the terminated state (reason 3), so observers that attach before any
			// context is set see a terminate event.
			lastContextEvent = new ContextTerminateEvent(3);
		}

		//**//CollaborationContextHolder.cc27
		// COMMENT-net_public_V2.1.1 01D, modified this method
		public void update(ExtendedObservable observable, Object argument) {
			// COMMENT-net_public_V2.1.1 01E, modified this method
			if (argument is ContextEvent) {
				ContextEvent contextEvent = (ContextEvent)argument;
				if (contextEvent is ContextTerminateEvent && Object.ReferenceEquals(observable, collaborationContext)) {
					// Observers are notified while the old channel is still held, and before the
					// references are cleared.
					noteChanges(new CollaborationHolderEvent(null, channel, contextEvent));
					// COMMENT-net_public_V2.1.1 01E, modified this expression
					lastContextEvent = contextEvent;
					channel = null;
					collaborationContext = null;
				}
			}
		}

		//**//CollaborationContextHolder.cc28
		public bool wantUpdate(ExtendedObservable observable, Object argument) {
			return argument is ContextEvent;
		}

		//**//CollaborationContextHolder.cc29
		// COMMENT-net_public_V2.1.1 01E, modified this method
		public override bool addObserver(IExtendedObserver observer) {
			bool result = base.addObserver(observer);
			// A new observer immediately gets the current state, so it does not have to wait for
			// the next change.
			if (result) observer.update(this, new CollaborationHolderEvent(collaborationContext, channel, lastContextEvent));
			return result;
		}

		// COMMENT-net_public_V2.1.1 01U, modified this method
		//**//CollaborationContextHolder.cc30
		public CollaborationChannel getCollaborationChannel() {
			return channel;
		}

		// COMMENT-net_public_V2.1.1 01V, modified this method
		//**//CollaborationContextHolder.cc31
		public CollaborationContext getCollaborationContext() {
			return collaborationContext;
		}

		// COMMENT-net_public_V2.1.1 01W, modified this method
		//**//CollaborationContextHolder.cc32
		public void setCollaborationContext(
				CollaborationContext collaborationContext,
				CollaborationChannel channel
				) {
			// COMMENT-net_public_V2.1.1 01X, bug fix, modified assertion
			ErrorHandling.assert(collaborationContext != null, "Attempt to set null collaboration context");
			this.collaborationContext = collaborationContext;
			this.channel = channel;
			// A null last event marks a live context; only a terminate puts an event back here.
			this.lastContextEvent = null;
			// COMMENT-net_public_V2.1.1 01Y, bug fix, added this line
			collaborationContext.addObserver(this);
			noteChanges(
				new CollaborationHolderEvent(this.collaborationContext, this.channel, lastContextEvent)
			);
		}
	}
}
