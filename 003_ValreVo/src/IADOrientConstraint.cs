using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADOrientConstraint interface")]
	public interface IADOrientConstraint : IADAssemblyConstraint
	{
	}
}
