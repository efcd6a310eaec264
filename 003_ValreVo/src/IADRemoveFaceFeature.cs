using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADRemoveFaceFeature interface")]
	public interface IADRemoveFaceFeature : IADPartFeature
	{
	}
}
