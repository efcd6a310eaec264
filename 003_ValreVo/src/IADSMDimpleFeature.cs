using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSMDimpleFeature interface")]
	public interface IADSMDimpleFeature : IADPartFeature
	{
	}
}
