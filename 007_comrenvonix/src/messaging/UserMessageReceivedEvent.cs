using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.renvonix.messaging
{
	// ==============================================================================
	/// <summary> Event for clients that are aware of a message target as a specific client.
	/// 
	/// </summary>
	public class UserMessageReceivedEvent : com.renvonix.admin.ClientEvent
	{
		/// <summary> The message that was received.
		/// </summary>
		public readonly com.renvonix.messaging.Message message;

		// ---------------------------------------------------------------------------
		public UserMessageReceivedEvent(com.renvonix.messaging.Message message, bool isInitializationEvent) : base(isInitializationEvent)
		{
			// The message is stored as given; a null message is accepted here.
			this.message = message;
		}
	} // class UserMessageReceivedEvent

} // package com.renvonix.messaging
