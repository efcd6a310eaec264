using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSMUnbendFeature interface")]
	public interface IADSMUnbendFeature : IADPartFeature
	{
	}
}
