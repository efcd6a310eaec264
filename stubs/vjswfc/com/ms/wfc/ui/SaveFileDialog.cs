// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	public class SaveFileDialog : FileDialog
	{
		private readonly System.Windows.Forms.SaveFileDialog save = new System.Windows.Forms.SaveFileDialog();

		protected override System.Windows.Forms.FileDialog fileDialog() => save;

		public virtual void setOverwritePrompt(bool value) => save.OverwritePrompt = value;

		public virtual void setCreatePrompt(bool value) => save.CreatePrompt = value;
	}
}
