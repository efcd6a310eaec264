// Stand-in for WFC (com.ms.wfc.app), written for this project.
namespace com.ms.wfc.app
{
	/// <summary>Sees each window message before it is dispatched; true swallows it.</summary>
	public interface IMessageFilter
	{
		bool preFilterMessage(Message m);
	}
}
