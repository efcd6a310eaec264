using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADMoveFaceFeature interface")]
	public interface IADMoveFaceFeature : IADPartFeature
	{
	}
}
