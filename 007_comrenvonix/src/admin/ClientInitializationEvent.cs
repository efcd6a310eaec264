/*
 * Client event with no payload whose initialization flag is always true.
 */
namespace com.renvonix.admin
{
	public class ClientInitializationEvent : ClientEvent
	{
		public ClientInitializationEvent() : base(true)
		{
		}
	}
}
