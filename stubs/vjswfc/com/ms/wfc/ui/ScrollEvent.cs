// Stand-in for WFC (com.ms.wfc.ui), written for this project: a scroll bar being moved.
namespace com.ms.wfc.ui
{
	public class ScrollEvent : global::com.ms.wfc.core.Event
	{
		/// <summary>The kind of move (the values of System.Windows.Forms.ScrollEventType).</summary>
		public readonly int type;

		public int newValue;

		public ScrollEvent(int type, int newValue)
		{
			this.type = type;
			this.newValue = newValue;
		}
	}
}
