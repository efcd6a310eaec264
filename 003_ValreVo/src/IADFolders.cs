using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADFolders interface")]
	public interface IADFolders
	{
	}
}
