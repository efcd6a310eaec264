// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The base of the WFC open and save file dialogs over System.Windows.Forms.FileDialog.</summary>
	public abstract class FileDialog : CommonDialog
	{
		protected abstract System.Windows.Forms.FileDialog fileDialog();

		protected override System.Windows.Forms.CommonDialog dialog() => fileDialog();

		public virtual string getFileName() => fileDialog().FileName;

		public virtual void setFileName(string value) => fileDialog().FileName = value ?? "";

		public virtual string[] getFileNames() => fileDialog().FileNames;

		/// <summary>"Text|*.txt|All|*.*", as in .NET.</summary>
		public virtual string getFilter() => fileDialog().Filter;

		public virtual void setFilter(string value) => fileDialog().Filter = value;

		public virtual int getFilterIndex() => fileDialog().FilterIndex;

		public virtual void setFilterIndex(int value) => fileDialog().FilterIndex = value;

		public virtual void setInitialDir(string value) => fileDialog().InitialDirectory = value;

		public virtual string getTitle() => fileDialog().Title;

		public virtual void setTitle(string value) => fileDialog().Title = value;

		public virtual void setDefaultExt(string value) => fileDialog().DefaultExt = value;

		public virtual void setAddExtension(bool value) => fileDialog().AddExtension = value;

		public virtual void setCheckFileExists(bool value) => fileDialog().CheckFileExists = value;

		public virtual void setCheckPathExists(bool value) => fileDialog().CheckPathExists = value;

		public virtual void setRestoreDirectory(bool value) => fileDialog().RestoreDirectory = value;

		public virtual void setValidateNames(bool value) => fileDialog().ValidateNames = value;

		public virtual void setShowHelp(bool value) => fileDialog().ShowHelp = value;
	}
}
