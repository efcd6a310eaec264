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

		public const int OK = 0x0;

		public const int OKCANCEL = 0x1;

		public const int ABORTRETRYIGNORE = 0x2;

		public const int YESNOCANCEL = 0x3;

		public const int YESNO = 0x4;

		public const int RETRYCANCEL = 0x5;

		public const int ICONHAND = 0x10;

		public const int ICONSTOP = 0x10;

		public const int ICONERROR = 0x10;

		public const int ICONQUESTION = 0x20;

		public const int ICONEXCLAMATION = 0x30;

		public const int ICONWARNING = 0x30;

		public const int ICONASTERISK = 0x40;

		public const int ICONINFORMATION = 0x40;

		public const int DEFBUTTON1 = 0x0;

		public const int DEFBUTTON2 = 0x100;

		public const int DEFBUTTON3 = 0x200;

		/// <summary>Shows the box in front of the owner's window.</summary>
		public static int show(Control owner, string text, string caption, int style)
		{
			System.Windows.Forms.MessageBoxIcon icon = (System.Windows.Forms.MessageBoxIcon)(style & 0xF0);
			System.Windows.Forms.MessageBoxDefaultButton def = (System.Windows.Forms.MessageBoxDefaultButton)(style & 0x300);
			System.Windows.Forms.MessageBoxButtons buttons = (System.Windows.Forms.MessageBoxButtons)(style & 0xF);
			if (owner == null)
			{
				return (int)System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon, def);
			}
			return (int)System.Windows.Forms.MessageBox.Show(owner.getPeer(), text, caption, buttons, icon, def);
		}

		public static int show(Control owner, string text, string caption)
		{
			return show(owner, text, caption, OK);
		}

		public static int show(Control owner, string text)
		{
			return show(owner, text, "", OK);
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
