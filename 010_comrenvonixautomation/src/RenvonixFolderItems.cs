using System.Runtime.InteropServices;

namespace com.renvonix.automation
{
	/// <summary>
	/// The items of a repository folder (or an item's constituents) as ValreVo.IADFolderItems hands them out;
	/// that interface declares no members.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixFolderItems : ValreVo.IADFolderItems
	{
		private RenvonixRoot root;
		private com.fenvovio.jgl.Sequence items;

		public RenvonixFolderItems(RenvonixRoot root, com.fenvovio.jgl.Sequence items)
		{
			this.root = root;
			this.items = items;
		}
	}
}
