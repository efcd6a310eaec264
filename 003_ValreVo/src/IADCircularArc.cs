/*
 * Exposes a circular arc to COM clients: the circle it lies on, given by center, axis and radius,
 * plus its two end points, on top of IADCurve.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("6DA4DFB1-1E62-4efd-8EBB-A61EDF2FEBA9")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADCircularArc interface")]
public interface IADCircularArc : IADCurve
{
	[DispId(1)]
	IADPoint Center { [DescriptionAttribute("Gets center point of Circular Arc")]get ; }
	[DispId(2)]
	IADVector Axis { [DescriptionAttribute("Outputs the unit vector perpendicular to the plane of the Circular Arc")]get ; }
	[DispId(3)]
	double Radius { [DescriptionAttribute("Gets Radius of the Circular Arc")]get ; }
	/// <summary>
	/// Start and End mark the arc's two ends on the circle that Center, Axis and Radius define.
	/// </summary>
	[DispId(4)]
	IADPoint Start { [DescriptionAttribute("Returns start point")]get ; }
	[DispId(5)]
	IADPoint End { [DescriptionAttribute("Returns end point")]get ; }
}
}
