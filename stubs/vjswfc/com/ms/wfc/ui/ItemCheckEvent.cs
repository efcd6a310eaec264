// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>An item's check state is about to change to newValue (a CheckState).</summary>
	public class ItemCheckEvent : global::com.ms.wfc.core.Event
	{
		public readonly int index;

		public int newValue;

		public readonly int currentValue;

		public ItemCheckEvent(int index, int newValue, int currentValue)
		{
			this.index = index;
			this.newValue = newValue;
			this.currentValue = currentValue;
		}
	}
}
