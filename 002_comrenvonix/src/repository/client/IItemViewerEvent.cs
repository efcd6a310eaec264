using java.lang;
using com.ms.vjsharp.cor;
using com.renvonix.repository;
using com.renvonix.repository.client;

namespace com.renvonix.repository.client
{
	/// <summary>
	/// This interface defines the instructions to handle the ItemViewManager's events
	/// </summary>
	[JavaInterface]
	public interface IItemViewerEvent
	{
		/// <summary>
		/// Called on each registered listener with the viewer that raised the event.
		/// </summary>
		void execute(IRepositoryItemViewer itemViewer);
	}
}
