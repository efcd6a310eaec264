// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A splitter moved (or is moving): the mouse position and the splitter's top-left corner.</summary>
	public class SplitterEvent : global::com.ms.wfc.core.Event
	{
		public readonly int x;

		public readonly int y;

		public int splitX;

		public int splitY;

		public SplitterEvent(int x, int y, int splitX, int splitY)
		{
			this.x = x;
			this.y = y;
			this.splitX = splitX;
			this.splitY = splitY;
		}
	}
}
