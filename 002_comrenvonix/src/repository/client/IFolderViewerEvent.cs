using java.lang;
using com.ms.vjsharp.cor;
using com.renvonix.repository;
using com.renvonix.repository.client;

namespace com.renvonix.repository.client
{
	/// <summary>
	/// This interface defines the instructions to handle the ViewManager's events
	/// </summary>
	[JavaInterface]
	public interface IFolderViewerEvent
	{
		/// <summary>
		/// This method is called on any registered listener objects when the event is fired from the ViewManager.
		/// </summary>
		void execute(IRepositoryFolderViewer folderViewer);
	}
}
