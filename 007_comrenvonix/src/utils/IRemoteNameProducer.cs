namespace com.renvonix.utils
{
	/// <summary>
	/// Source of a name that a remote caller reaches through the Orb.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/net/IRemote;com/renvonix/utils/INameProducer;")]
	public interface IRemoteNameProducer : com.renvonix.net.IRemote, INameProducer
	{
	}
}
