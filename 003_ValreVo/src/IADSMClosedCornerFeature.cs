using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSMClosedCornerFeature interface")]
	public interface IADSMClosedCornerFeature : IADPartFeature
	{
	}
}
