using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADImportFileFeature interface")]
	public interface IADImportFileFeature : IADPartFeature
	{
	}
}
