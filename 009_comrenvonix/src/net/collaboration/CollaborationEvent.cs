#region Using directives

using System;

#endregion

namespace com.renvonix.net.collaboration
{

	/// <summary> A general class of events that are reported by an Renvonix object.</summary>
	[Serializable()] public abstract class CollaborationEvent {
		/// <summary>
		/// Serializable, so subclasses can be sent to other peers.
		/// </summary>
		public CollaborationEvent() {
		}
	}
}
