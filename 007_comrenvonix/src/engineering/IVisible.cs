/*
 * Remote-capable object that reports whether it is currently visible.
 */
using com.ms.lang;
namespace com.renvonix.engineering
{
	using IRemote = com.renvonix.net.IRemote;
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemote;")]
	public interface IVisible
		: com.renvonix.net.IRemote
	{
		bool isVisible();
	}
}
