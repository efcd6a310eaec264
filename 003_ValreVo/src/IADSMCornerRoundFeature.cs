using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSMCornerRoundFeature interface")]
	public interface IADSMCornerRoundFeature : IADPartFeature
	{
	}
}
