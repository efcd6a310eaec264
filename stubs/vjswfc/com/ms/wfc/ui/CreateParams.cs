// Stand-in for WFC (com.ms.wfc.ui), written for this project: the parameters a control's window is made with.
namespace com.ms.wfc.ui
{
	public class CreateParams
	{
		public string className;

		public string caption;

		public int style;

		public int exStyle;

		public int classStyle;

		public int x;

		public int y;

		public int width;

		public int height;

		public CreateParams()
		{
		}

		public CreateParams(System.Windows.Forms.CreateParams cp)
		{
			className = cp.ClassName;
			caption = cp.Caption;
			style = cp.Style;
			exStyle = cp.ExStyle;
			x = cp.X;
			y = cp.Y;
			width = cp.Width;
			height = cp.Height;
		}

		public virtual System.Windows.Forms.CreateParams toSystem()
		{
			System.Windows.Forms.CreateParams cp = new System.Windows.Forms.CreateParams();
			cp.ClassName = className;
			cp.Caption = caption;
			cp.Style = style;
			cp.ExStyle = exStyle;
			cp.X = x;
			cp.Y = y;
			cp.Width = width;
			cp.Height = height;
			return cp;
		}
	}
}
