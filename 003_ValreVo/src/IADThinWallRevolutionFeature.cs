using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADThinWallRevolutionFeature interface")]
	public interface IADThinWallRevolutionFeature : IADPartFeature
	{
	}
}
