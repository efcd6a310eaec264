// Stand-in for WFC (com.ms.wfc.ui), written for this project: a control painting itself.
namespace com.ms.wfc.ui
{
	public class PaintEvent : global::com.ms.wfc.core.Event
	{
		public readonly Graphics graphics;

		public readonly Rectangle clipRect;

		public PaintEvent(Graphics graphics, Rectangle clipRect)
		{
			this.graphics = graphics;
			this.clipRect = clipRect;
		}
	}
}
