using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADFolderItems interface")]
	public interface IADFolderItems
	{
	}
}
