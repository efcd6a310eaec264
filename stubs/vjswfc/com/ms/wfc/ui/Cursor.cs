// Stand-in for WFC (com.ms.wfc.ui), written for this project: a mouse cursor over System.Windows.Forms.Cursor.
namespace com.ms.wfc.ui
{
	public class Cursor
	{
		public static readonly Cursor DEFAULT = new Cursor(System.Windows.Forms.Cursors.Default);
		public static readonly Cursor ARROW = new Cursor(System.Windows.Forms.Cursors.Arrow);
		public static readonly Cursor WAIT = new Cursor(System.Windows.Forms.Cursors.WaitCursor);
		public static readonly Cursor HAND = new Cursor(System.Windows.Forms.Cursors.Hand);
		public static readonly Cursor HSPLIT = new Cursor(System.Windows.Forms.Cursors.HSplit);
		public static readonly Cursor VSPLIT = new Cursor(System.Windows.Forms.Cursors.VSplit);
		public static readonly Cursor IBEAM = new Cursor(System.Windows.Forms.Cursors.IBeam);

		private readonly System.Windows.Forms.Cursor value;

		public Cursor(System.Windows.Forms.Cursor value)
		{
			this.value = value;
		}

		public virtual System.Windows.Forms.Cursor toSystem()
		{
			return value;
		}
	}
}
