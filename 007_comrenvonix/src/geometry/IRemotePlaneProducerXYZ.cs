namespace com.renvonix.geometry
{
	/// <summary>
	/// Source of an XYZ plane that a remote caller reaches through the Orb.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/net/IRemote;com/renvonix/geometry/IPlaneProducerXYZ;")]
	public interface IRemotePlaneProducerXYZ : com.renvonix.net.IRemote, IPlaneProducerXYZ
	{
	}
}
