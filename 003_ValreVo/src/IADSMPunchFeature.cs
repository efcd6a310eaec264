using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSMPunchFeature interface")]
	public interface IADSMPunchFeature : IADPartFeature
	{
	}
}
