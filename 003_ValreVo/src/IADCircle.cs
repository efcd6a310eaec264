/*
 * Exposes a full circle's center, axis and radius to COM clients, adding them to the general curve
 * members of IADCurve.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("10E20F0A-CCCF-49aa-AF6F-AF9B6EB852B5")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADCircle interface")]
public interface IADCircle : IADCurve
{
	[DispId(1)]
	IADPoint Center { [DescriptionAttribute("Gets center point of circle")]get ; }
	/// <summary>
	/// Together with Center, Axis fixes the circle's plane: the plane passes through Center and is
	/// normal to Axis.
	/// </summary>
	[DispId(2)]
	IADVector Axis { [DescriptionAttribute("Gets the unit vector perpendicular to the plane of the circle")]get ; }
	[DispId(3)]
	double Radius { [DescriptionAttribute("Gets radius of circle")]get ; }
}
}
