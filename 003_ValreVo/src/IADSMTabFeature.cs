using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSMTabFeature interface")]
	public interface IADSMTabFeature : IADPartFeature
	{
	}
}
