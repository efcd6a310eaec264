/*
 * Gives an endpoint's address, name and port, and can be copied with a different port.
 */
namespace com.renvonix.net
{
	[ComExtensions.JavaInterface]
	public interface IProcessUrl
	{
		IProcessUrl copyWithNewPort(int port);

		java.net.InetAddress getInetAddress();

		string getName();

		int getPort();
	}
}
