/*
 * Base COM interface for curves, which IADCircle, IADCircularArc and IADBsplineCurve extend. It
 * lets a caller identify a curve's type and evaluate points, curvature and tangent by parameter.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("6B2179A3-D4DC-43e6-9C80-C0CA030B1A05")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADCurve interface")]
public interface IADCurve
{
	[DispId(1)]
	ADObjectType Type { [DescriptionAttribute("Get object type")]get ; }
	[DispId(2)]
	ADGeometryType CurveType { [DescriptionAttribute("Gets the type of the curve")]get ; }
	/// <summary>
	/// PointAtParam and ParamAtPoint map between parameter and position; keep parameters inside the
	/// range that GetParameterExtents reports.
	/// </summary>
	[DispId(3)]
	[DescriptionAttribute("Gets the point at the given parameter")]
	IADPoint PointAtParam([In] double pParam);
	[DispId(4)]
	[DescriptionAttribute("Gets the parameter at the given point")]
	double ParamAtPoint([In] IADPoint pPoint);
	[DispId(5)]
	[DescriptionAttribute("Gets the Parameter Extents: Start Param and End Param")]
	void GetParameterExtents(out double pParamMin, out double pParamMax);
	/// <summary>
	/// Curvature and Tangent take a parameter, not a point, so a caller starting from a point
	/// converts it with ParamAtPoint first.
	/// </summary>
	[DispId(6)]
	[DescriptionAttribute("Gets curvature at the given parameter")]
	IADVector Curvature([In] double pParam);
	[DispId(7)]
	[DescriptionAttribute("Gets tangent at the given parameter")]
	IADVector Tangent([In] double pParam);
	[DispId(9)]
	bool IsClosed { [DescriptionAttribute("Returns true if this curve is closed")]get ; }
}
}
