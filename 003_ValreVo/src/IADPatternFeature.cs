using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADPatternFeature interface")]
	public interface IADPatternFeature : IADPartFeature
	{
	}
}
