namespace com.renvonix.admin
{
	/// <summary>
	/// The client's side of an admin session, which the admin server holds to reach the client;
	/// the server's ClientSession observes it (ClientContext.update takes the session's events).
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IClientContext : com.renvonix.net.IRemoteObserver
	{
	}
}
