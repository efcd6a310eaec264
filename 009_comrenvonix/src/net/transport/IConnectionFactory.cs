/*
 * Builds a Connection for a context, transport and destination peer endpoint.
 */
namespace com.renvonix.net.transport
{
	[ComExtensions.JavaInterface]
	public interface IConnectionFactory
	{
		Connection newConnection(com.renvonix.net.core.NetContext context, Transport transport, PeerEndPoint destination);
	}
}
