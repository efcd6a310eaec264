/*
 * Client alert that carries the single Message it announces.
 */
namespace com.renvonix.messaging.client
{
	using com.ms.vjsharp.cor;
	using com.renvonix.client;

	public class MessageAlert: ClientAlert
	{
		public readonly Message message;
		public MessageAlert (Message message)
			: base()
		{
			this.message = message;
		}
	}
}
