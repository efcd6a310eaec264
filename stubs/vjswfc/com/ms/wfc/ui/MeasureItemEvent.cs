// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>An owner-drawn item of variable height is measured.</summary>
	public class MeasureItemEvent : global::com.ms.wfc.core.Event
	{
		public readonly Graphics graphics;

		public readonly int index;

		public int itemHeight;

		public int itemWidth;

		public MeasureItemEvent(Graphics graphics, int index, int itemHeight)
		{
			this.graphics = graphics;
			this.index = index;
			this.itemHeight = itemHeight;
		}
	}
}
