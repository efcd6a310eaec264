// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	/// <summary>A WFC picture box over a System.Windows.Forms.PictureBox.</summary>
	public class PictureBox : Control
	{
		private Image image;

		protected override WF.Control createPeer() => new WF.PictureBox();

		public virtual Image getImage() => image;

		public virtual void setImage(Image value)
		{
			image = value;
			((WF.PictureBox)getPeer()).Image = value == null ? null : value.toSystem();
		}

		/// <summary>PictureBoxSizeMode values (NORMAL 0, STRETCH_IMAGE 1, AUTO_SIZE 2, CENTER_IMAGE 3, as System.Windows.Forms).</summary>
		public virtual void setSizeMode(int value) => ((WF.PictureBox)getPeer()).SizeMode = (WF.PictureBoxSizeMode)value;

		public virtual void setBorderStyle(int value) => ((WF.PictureBox)getPeer()).BorderStyle = (WF.BorderStyle)value;
	}
}
