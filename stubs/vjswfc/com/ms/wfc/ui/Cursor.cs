// Stand-in for WFC (com.ms.wfc.ui), written for this project: a mouse cursor over System.Windows.Forms.Cursor.
namespace com.ms.wfc.ui
{
	public class Cursor
	{
		public static readonly Cursor DEFAULT = new Cursor(System.Windows.Forms.Cursors.Default);
		public static readonly Cursor ARROW = new Cursor(System.Windows.Forms.Cursors.Arrow);
		public static readonly Cursor WAIT = new Cursor(System.Windows.Forms.Cursors.WaitCursor);
		public static readonly Cursor HSPLIT = new Cursor(System.Windows.Forms.Cursors.HSplit);
		public static readonly Cursor VSPLIT = new Cursor(System.Windows.Forms.Cursors.VSplit);
		public static readonly Cursor SIZEALL = new Cursor(System.Windows.Forms.Cursors.SizeAll);
		public static readonly Cursor SIZEWE = new Cursor(System.Windows.Forms.Cursors.SizeWE);
		public static readonly Cursor SIZENS = new Cursor(System.Windows.Forms.Cursors.SizeNS);
		public static readonly Cursor SIZENWSE = new Cursor(System.Windows.Forms.Cursors.SizeNWSE);
		public static readonly Cursor SIZENESW = new Cursor(System.Windows.Forms.Cursors.SizeNESW);
		public static readonly Cursor APPSTARTING = new Cursor(System.Windows.Forms.Cursors.AppStarting);

		/// <summary>The mouse pointer's position on the screen.</summary>
		public static Point getPosition()
		{
			System.Drawing.Point p = System.Windows.Forms.Cursor.Position;
			return new Point(p.X, p.Y);
		}

		public static void setPosition(Point p)
		{
			System.Windows.Forms.Cursor.Position = new System.Drawing.Point(p.x, p.y);
		}

		private readonly System.Windows.Forms.Cursor value;

		public Cursor(System.Windows.Forms.Cursor value)
		{
			this.value = value;
		}

		public virtual System.Windows.Forms.Cursor toSystem()
		{
			return value;
		}

		/// <summary>A cursor made from an image (the cursor images of the resources), its hot spot at the middle.</summary>
		public static explicit operator Cursor(Image image)
		{
			return image == null ? null : new Cursor(new System.Windows.Forms.Cursor(new System.Drawing.Bitmap(image.toSystem()).GetHicon()));
		}
	}
}
