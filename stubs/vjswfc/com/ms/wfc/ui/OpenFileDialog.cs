// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	public class OpenFileDialog : FileDialog
	{
		private readonly System.Windows.Forms.OpenFileDialog open = new System.Windows.Forms.OpenFileDialog();

		protected override System.Windows.Forms.FileDialog fileDialog() => open;

		public virtual void setMultiselect(bool value) => open.Multiselect = value;
	}
}
