using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSMRebendFeature interface")]
	public interface IADSMRebendFeature : IADPartFeature
	{
	}
}
