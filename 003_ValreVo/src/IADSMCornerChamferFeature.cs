using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSMCornerChamferFeature interface")]
	public interface IADSMCornerChamferFeature : IADPartFeature
	{
	}
}
