/*
 * A pair of callbacks, told when a Message is added to or removed from a mailbox.
 */
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.messaging.client
{
	/// <summary>
	///  Class: com.renvonix.messaging.client.IMailboxMessageListener
	/// </summary>

	[JavaInterface]
	public interface IMailboxMessageListener
	{

		// Interface methods
		void onMessageRemoved (Message message);
		void onMessageAdded (Message message);
	}
}
