/*
 * Adds a setter to IVisible so server code can change visibility.
 */
namespace com.renvonix.engineering.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IVisible;")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IVisibleServer
		: IVisible
	{
		void setVisible(System.Boolean isVisible);
	}
}
