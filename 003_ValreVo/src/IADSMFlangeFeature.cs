using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSMFlangeFeature interface")]
	public interface IADSMFlangeFeature : IADPartFeature
	{
	}
}
