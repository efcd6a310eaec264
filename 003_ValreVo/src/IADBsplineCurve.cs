/*
 * Exposes a B-spline curve's definition and raw numeric data to COM clients, on top of the general
 * curve members inherited from IADCurve.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("2189AEEE-CE55-45c9-BAC5-3EB0C1982920")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADBsplineCurve interface")]
public interface IADBsplineCurve : IADCurve
{
	/// <summary>
	/// Read the definition first: its order and its pole and knot counts tell the caller how many
	/// values to expect in the arrays that GetData returns.
	/// </summary>
	[DispId(1)]
	[DescriptionAttribute("Get Bspline Definition")]
	void GetDefinition(out int pOrder, out int pNumPoles, out int pNumKnots, out bool pIsRational, out bool pIsClosed, out bool pIsPlanar);
	/// <summary>
	/// Each array is passed by reference as an in-out SAFEARRAY of doubles (VT_R8), so the callee
	/// can fill or replace the array the caller hands in.
	/// </summary>
	[DispId(2)]
	[DescriptionAttribute("Get Bspline Data")]
	void GetData([In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] ref System.Array pKnots, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] ref System.Array pPoles, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] ref System.Array pWeights);
}
}
