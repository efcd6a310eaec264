/*
 * Remote-capable object that reports whether it can be suppressed and whether it currently is.
 */
using com.ms.lang;
namespace com.renvonix.engineering
{
	using IRemote = com.renvonix.net.IRemote;
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemote;")]
	public interface ISuppressible
		: com.renvonix.net.IRemote
	{
		bool canSuppress();
		bool isSuppressed();
	}
}
