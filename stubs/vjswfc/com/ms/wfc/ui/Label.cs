// Stand-in for WFC (com.ms.wfc.ui), written for this project: a text label over System.Windows.Forms.Label.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	public class Label : Control
	{
		protected override WF.Control createPeer()
		{
			return new Peer();
		}

		/// <summary>A Win32 static control draws the lines that fit and clips the last; Mono's label draws only whole lines, and
		/// nothing where the label is lower than one line of its font. Such a label draws its text clipped.</summary>
		private sealed class Peer : WF.Label
		{
			protected override void OnPaint(WF.PaintEventArgs e)
			{
				if (AutoSize || ClientSize.Height >= Font.Height)
				{
					base.OnPaint(e);
					return;
				}
				WF.TextFormatFlags align = TextAlign == System.Drawing.ContentAlignment.TopCenter ? WF.TextFormatFlags.HorizontalCenter : TextAlign == System.Drawing.ContentAlignment.TopRight ? WF.TextFormatFlags.Right : WF.TextFormatFlags.Left;
				WF.TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : System.Drawing.SystemColors.GrayText, align | WF.TextFormatFlags.WordBreak | (UseMnemonic ? 0 : WF.TextFormatFlags.NoPrefix));
			}
		}

		/// <summary>One of HorizontalAlignment's values (LEFT 0, RIGHT 1, CENTER 2).</summary>
		public virtual void setTextAlign(int value)
		{
			((WF.Label)getPeer()).TextAlign = value == 2 ? System.Drawing.ContentAlignment.TopCenter : value == 1 ? System.Drawing.ContentAlignment.TopRight : System.Drawing.ContentAlignment.TopLeft;
		}

		public int TextAlign { get => getTextAlign(); set => setTextAlign(value); }

		public virtual int getTextAlign()
		{
			System.Drawing.ContentAlignment a = ((WF.Label)getPeer()).TextAlign;
			return a == System.Drawing.ContentAlignment.TopCenter ? 2 : a == System.Drawing.ContentAlignment.TopRight ? 1 : 0;
		}

		/// <summary>Whether an ampersand marks the next letter as the access key.</summary>
		public virtual void setUseMnemonic(bool value) => ((WF.Label)getPeer()).UseMnemonic = value;

		public virtual void setAutoSize(bool value)
		{
			getPeer().AutoSize = value;
		}

		/// <summary>One of BorderStyle's values (NONE 0, FIXED_SINGLE 1, FIXED_3D 2).</summary>
		public virtual void setBorderStyle(int value)
		{
			((WF.Label)getPeer()).BorderStyle = (WF.BorderStyle)value;
		}
	}
}
