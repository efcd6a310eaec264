using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADGeometryFactory interface")]
	public interface IADGeometryFactory
	{
	}
}
