using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADThickenSurfaceFeature interface")]
	public interface IADThickenSurfaceFeature : IADPartFeature
	{
	}
}
