#region Using directives

using System;

#endregion

namespace com.renvonix.net.collaboration
{
	/// <summary> A general class of events that are reported by an Renvonix object.</summary>
	public class CollaborationHolderEvent {
		public readonly ContextEvent contextEvent;
		public readonly CollaborationChannel channel;
		public readonly CollaborationContext collaborationContext;

		//**//CollaborationHolderEvent.che00
		public CollaborationHolderEvent(
				CollaborationContext collaborationContext,
				CollaborationChannel channel,
				ContextEvent contextEvent
				) {
			this.collaborationContext = collaborationContext;
			this.channel = channel;
			this.contextEvent = contextEvent;
		}

		//**//CollaborationHolderEvent.che$91
		public virtual Object MemberwiseClone() {
			return base.MemberwiseClone();
		}
	}
}
