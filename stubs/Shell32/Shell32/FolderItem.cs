// Stand-in for the Windows shell's COM interop library (Shell32), written for this project.
namespace Shell32
{
	/// <summary>A file or folder shown in a shell folder.</summary>
	public class FolderItem
	{
		internal readonly Folder folder;
		internal readonly string source;
		private readonly string name;
		private readonly bool isFolder;

		internal FolderItem(Folder folder, string name, bool isFolder, string source)
		{
			this.folder = folder;
			this.name = name;
			this.isFolder = isFolder;
			this.source = source;
		}

		public string Name
		{
			get { return name; }
		}

		public bool IsFolder
		{
			get { return isFolder; }
		}
	}
}
