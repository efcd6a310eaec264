/*
 * Extends the 3D sketch figure interface with read-only arc geometry: a center point figure,
 * radius, start and end point figures, and the included angle in radians.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IAD3DSketchCircularArc.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IAD3DSketchCircularArc interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("677BB101-6DC2-43ea-9375-816DFE7955A8")
	]
	public interface IAD3DSketchCircularArc : IAD3DSketchFigure
	{
		[DispId(1)]
		IAD3DSketchPoint Center { [Description("Returns the Center of the arc")] get; }

		[DispId(2)]
		double Radius { [Description("Returns the Radius of the arc")] get; }

		/// <summary>
		/// DispIds jump from 2 to 5 here, so late-bound clients must use 5 and 6 for the start and
		/// end points, not 3 and 4.
		/// </summary>
		[DispId(5)]
		IAD3DSketchPoint Start { [Description("Returns the Start point of the arc")] get; }

		[DispId(6)]
		IAD3DSketchPoint End { [Description("Returns the End point of the arc")] get; }

		[DispId(7)]
		double IncludedAngle { [Description("Returns the included angle in radians")] get; }
  }
}
