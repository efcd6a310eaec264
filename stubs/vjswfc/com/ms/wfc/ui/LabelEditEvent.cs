// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A list item's label was edited (item: its index; label: the new text, null when unchanged); cancelEdit keeps the old one.</summary>
	public class LabelEditEvent : global::com.ms.wfc.core.Event
	{
		public readonly int item;

		public readonly string label;

		public bool cancelEdit;

		public LabelEditEvent(int item, string label)
		{
			this.item = item;
			this.label = label;
		}
	}
}
