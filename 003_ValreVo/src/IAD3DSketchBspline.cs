/*
 * Extends the common 3D sketch figure interface with B-spline queries. A definition call reports
 * order, counts and shape flags, a data call fills control points, knots and weights, and two
 * properties give start and end points.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IAD3DSketchBspline.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IAD3DSketchBspline interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("BADA48FA-05BE-4387-A97D-02D571EAC1E6")
	]
	public interface IAD3DSketchBspline : IAD3DSketchFigure
	{
		/// <summary>
		/// All six results come back through out parameters rather than a return value, so callers
		/// must supply a variable for each one.
		/// </summary>
		[DispId(1), Description("Get Bspline Definition")]
		void GetDefinition([Out]out int pOrder,
		                   [Out]out int pNumCtlPoints,
						   [Out]out int pNumKnots,
						   [Out]out bool pIsRational,
						   [Out]out bool pIsClosed,
						   [Out]out bool pIsPlanar);
		/// <summary>
		/// Each array is passed by reference in both directions as a SAFEARRAY of doubles (VT_R8),
		/// so the callee can replace the caller's System.Array references with filled arrays.
		/// </summary>
		[DispId(2), Description("Get Bspline Data")]
		void GetData([In,Out][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] ref System.Array pCtlPoints,
		[In,Out][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] ref System.Array pKnotVector,
		[In,Out][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] ref System.Array pWeights);

		[DispId(3)]
		IADPoint StartPoint { [Description("Returns the start point of the BSpline sketch figure.")] get; }

		[DispId(4)]
		IADPoint EndPoint { [Description("Returns the end point of the BSpline sketch figure.")] get; }
	}
}
