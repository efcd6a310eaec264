using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADDesignBooleanFeature interface")]
	public interface IADDesignBooleanFeature : IADPartFeature
	{
	}
}
