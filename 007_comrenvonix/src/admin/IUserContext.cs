namespace com.renvonix.admin
{
	/// <summary>
	/// A signed-in user with the connection he or she came in on.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IUserContext
	{
		BoundUser getUser();

		com.renvonix.net.PeerEndPoint getPeerEndPoint();

		com.renvonix.net.PeerEndPoint getClientPeerEndPoint();

		bool isAdministrator();
	}
}
