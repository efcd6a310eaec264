/*
 * Extends the 3D sketch figure interface with a line's read-only geometry: start and end point
 * figures, returned as sketch points, and the line's length as a double.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IAD3DSketchLine.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IAD3DSketchLine interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("A6C72BC8-8B4E-4209-81AB-3904A74C2EF2")
	]
	public interface IAD3DSketchLine : IAD3DSketchFigure
	{
		[DispId(1)]
		IAD3DSketchPoint Start { [Description("Returns Start point")] get; }

		[DispId(2)]
		IAD3DSketchPoint End { [Description("Returns End point")] get; }

		[DispId(3)]
		double Length { [Description("Returns the Length of the line")] get; }

	}
}
