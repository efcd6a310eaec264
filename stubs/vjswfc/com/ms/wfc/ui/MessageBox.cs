// Stand-in for WFC (com.ms.wfc.ui), written for this project: a message box over System.Windows.Forms.MessageBox.
namespace com.ms.wfc.ui
{
	public class MessageBox
	{
		/// <summary>Shows the box; <paramref name="style"/> takes the Win32 MB_ bits (buttons 0-5, icon 0x10-0x40). Returns the Win32 ID of the button pressed.</summary>
		public static int show(string text, string caption, int style)
		{
			System.Windows.Forms.MessageBoxIcon icon = (System.Windows.Forms.MessageBoxIcon)(style & 0xF0);
			return (int)System.Windows.Forms.MessageBox.Show(text, caption, (System.Windows.Forms.MessageBoxButtons)(style & 0xF), icon);
		}

		public static int show(string text)
		{
			return show(text, "", 0);
		}

		public static int show(string text, string caption)
		{
			return show(text, caption, 0);
		}
	}
}
