/*
 * Exposes a read-only two-dimensional point to COM clients through a dual interface, with X and Y
 * coordinates as doubles at DispIds 1 and 2.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IAD2DPoint.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IAD2DPoint interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("125BF6DC-6D67-46ad-B388-BDB8E8CB379C")
	]
	public interface IAD2DPoint
	{
        [DispId(1)]
		double X { [Description("Returns X coordinate of the 2D point.")] get; }

		[DispId(2)]
		double Y { [Description("Returns Y coordinate of the 2D point.")] get; }
  }
}
