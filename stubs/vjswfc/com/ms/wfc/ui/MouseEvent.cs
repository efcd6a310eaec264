// Stand-in for WFC (com.ms.wfc.ui), written for this project: a mouse event.
namespace com.ms.wfc.ui
{
	public class MouseEvent : global::com.ms.wfc.core.Event
	{
		/// <summary>The buttons (left 0x100000, right 0x200000, middle 0x400000).</summary>
		public readonly int button;

		public readonly int clicks;

		public readonly int x;

		public readonly int y;

		public readonly int delta;

		public MouseEvent(int button, int clicks, int x, int y, int delta)
		{
			this.button = button;
			this.clicks = clicks;
			this.x = x;
			this.y = y;
			this.delta = delta;
		}

		public MouseEvent(System.Windows.Forms.MouseEventArgs e) : this((int)e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
		}

		public MouseEvent(object extendedInfo, int button, int clicks, int x, int y, int delta) : this(button, clicks, x, y, delta)
		{
			this.extendedInfo = extendedInfo;
		}
	}
}
