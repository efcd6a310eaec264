/*
 * Declares the COM-visible dual interface for a planar surface. It extends the surface interface
 * with a read-only root point and a normal vector.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[Description("IADPlane interface")]
	[ComVisible(true)]
	[Guid("EB9DB43E-FAD2-4c05-8A3B-36FDAF3570B7")]
	public  interface IADPlane : IADSurface
	{
		/// <summary>
		/// Together with Normal, this point fixes the plane's position in space.
		/// </summary>
		[Description("Gets root point of Plane")]
		[DispId(1)]
		IADPoint RootPoint{[DispId(1)]get;}


		[Description("Gets Plane normal")]
		[DispId(2)]
		IADVector Normal{[DispId(2)]get;}
	}
}
