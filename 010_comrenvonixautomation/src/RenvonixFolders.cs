using System.Runtime.InteropServices;

namespace com.renvonix.automation
{
	/// <summary>
	/// The sub-folders of a repository folder as ValreVo.IADFolders hands them out;
	/// that interface declares no members.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixFolders : ValreVo.IADFolders
	{
		private RenvonixRoot root;
		private com.fenvovio.jgl.Sequence folders;

		public RenvonixFolders(RenvonixRoot root, com.fenvovio.jgl.Sequence folders)
		{
			this.root = root;
			this.folders = folders;
		}
	}
}
