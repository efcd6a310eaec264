// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The user began dragging an item (of a tree or list view) with a mouse button.</summary>
	public class ItemDragEvent : global::com.ms.wfc.core.Event
	{
		public readonly int button;

		public readonly object item;

		public ItemDragEvent(int button, object item)
		{
			this.button = button;
			this.item = item;
		}
	}
}
