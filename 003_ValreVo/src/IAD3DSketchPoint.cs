/*
 * Extends the 3D sketch figure interface with a point's read-only X, Y and Z coordinates; line and
 * arc figures return these points for their ends and centers.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IAD3DSketchPoint.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IAD3DSketchPoint interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("92B1A723-C999-425e-B55B-21D750AA79DD")
	]
	public interface IAD3DSketchPoint : IAD3DSketchFigure
	{
		[DispId(1)]
		double X { [Description("Returns X coordinate of the point.")] get; }

		[DispId(2)]
		double Y { [Description("Returns Y coordinate of the point.")] get; }

		[DispId(3)]
		double Z { [Description("Returns Z coordinate of the point.")] get; }
		
		/// <summary>
		/// According to its description, this separates points that act as sketch nodes from other
		/// point figures.
		/// </summary>
		[DispId(4)]
		bool IsSketchNode { [Description("Returns True if this figure is a sketch node")] get; }

	}
}
