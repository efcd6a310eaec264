using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADMirrorFeature interface")]
	public interface IADMirrorFeature : IADPartFeature
	{
	}
}
