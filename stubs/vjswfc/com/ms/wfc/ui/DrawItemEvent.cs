// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>An owner-drawn item is to be painted into rect with graphics.</summary>
	public class DrawItemEvent : global::com.ms.wfc.core.Event
	{
		public readonly Graphics graphics;

		public readonly int index;

		public readonly Rectangle rect;

		/// <summary>System.Windows.Forms.DrawItemState bits (SELECTED 1, FOCUS 16 …; see DrawItemState).</summary>
		public readonly int state;

		private readonly System.Windows.Forms.DrawItemEventArgs args;

		public DrawItemEvent(Graphics graphics, int index, Rectangle rect, int state)
		{
			this.graphics = graphics;
			this.index = index;
			this.rect = rect;
			this.state = state;
		}

		public DrawItemEvent(System.Windows.Forms.DrawItemEventArgs e, Graphics graphics) : this(graphics, e.Index, new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), (int)e.State)
		{
			args = e;
		}

		public void drawBackground()
		{
			if (args != null)
			{
				args.DrawBackground();
			}
		}

		public void drawFocusRect()
		{
			if (args != null)
			{
				args.DrawFocusRectangle();
			}
		}
	}
}
