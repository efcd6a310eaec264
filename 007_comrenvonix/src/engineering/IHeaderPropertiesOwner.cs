/*
 * Gives a remote-capable object one EntityHeaderProperties value that is read and replaced as a
 * whole through a get/set pair.
 */
using com.ms.lang;
namespace com.renvonix.engineering
{
	using IRemote = com.renvonix.net.IRemote;
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemote;")]
	public interface IHeaderPropertiesOwner
		: com.renvonix.net.IRemote
	{
		void setHeaderProperties(EntityHeaderProperties headerProperties);
		EntityHeaderProperties getHeaderProperties();
	}
}
