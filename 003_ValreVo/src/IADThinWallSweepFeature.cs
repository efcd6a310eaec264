using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADThinWallSweepFeature interface")]
	public interface IADThinWallSweepFeature : IADPartFeature
	{
	}
}
