using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADThinWallExtrusionFeature interface")]
	public interface IADThinWallExtrusionFeature : IADPartFeature
	{
	}
}
