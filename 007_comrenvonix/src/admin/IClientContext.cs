namespace com.renvonix.admin
{
	/// <summary>
	/// The client's side of an admin session, which the admin server holds to reach the client.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IClientContext : com.renvonix.net.IRemote
	{
	}
}
