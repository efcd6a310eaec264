/*
 * Exposes a B-spline surface's definition and raw numeric data to COM clients, on top of the
 * members of IADSurface.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("2E07232D-AECE-41a8-98DB-D5911C87FC52")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADBsplineSurface interface")]
public interface IADBsplineSurface : IADSurface
{
	/// <summary>
	/// Orders, pole counts, knot counts and closure flags come separately for the U and V
	/// directions; read them before GetData to know the size of each knot vector.
	/// </summary>
	[DispId(1)]
	[DescriptionAttribute("Get Bspline Definition")]
	void GetDefinition(out int pOrderU, out int pOrderV, out int pNumPolesU, out int pNumPolesV, out int pNumKnotsU, out int pNumKnotsV, out bool pIsRational, out bool pIsClosedU, out bool pvIsClosedV, out bool pIsPlanar);
	/// <summary>
	/// As with the curve form, all four arrays travel as in-out SAFEARRAYs of doubles, with the U
	/// and V knots returned apart and the poles and weights in one array each.
	/// </summary>
	[DispId(2)]
	[DescriptionAttribute("Get Bspline Data")]
	void GetData([In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] ref System.Array pKnotsU, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] ref System.Array pKnotsV, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] ref System.Array pPoles, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] ref System.Array pWeights);
}
}
