// Stand-in for WFC (com.ms.wfc.ui), written for this project: a text label over System.Windows.Forms.Label.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	public class Label : Control
	{
		protected override WF.Control createPeer()
		{
			return new WF.Label();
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
