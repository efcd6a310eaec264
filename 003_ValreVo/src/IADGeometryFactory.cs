using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADGeometryFactory interface")]
	public interface IADGeometryFactory
	{
		[Description("Creates a 3D point from its coordinates")]
		[DispId(1)]
		IADPoint CreatePoint(double x, double y, double z);

		[Description("Creates a 3D vector from its components")]
		[DispId(2)]
		IADVector CreateVector(double x, double y, double z);
	}
}
