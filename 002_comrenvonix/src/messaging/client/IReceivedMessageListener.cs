/*
 * A pair of callbacks receiving a newly arrived Message, split by whether it came from a user or a
 * repository.
 */
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.messaging.client
{
	/// <summary>
	///  Class: com.renvonix.messaging.client.IReceivedMessageListener
	/// </summary>

	[JavaInterface]
	public interface IReceivedMessageListener
	{

		// Interface methods
		void onUserMessageReceived (Message newMessage);
		void onRepositoryMessageReceived (Message newMessage);
	}
}
