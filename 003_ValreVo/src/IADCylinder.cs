/*
 * Exposes a cylindrical surface to COM clients through its base point, axis and radius, on top of
 * IADSurface.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("DB731A14-374F-41ac-BEBE-F5FC0199F655")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADCylinder interface")]
public interface IADCylinder : IADSurface
{
	[DispId(1)]
	IADPoint BasePoint { [DescriptionAttribute("Gets center point of bottom face of cylinder")]get ; }
	/// <summary>
	/// As with IADCone, Axis carries the height in its length, so normalise it when only a
	/// direction is wanted.
	/// </summary>
	[DispId(2)]
	IADVector Axis { [DescriptionAttribute("Gets vector along cylinder's height whose magnitude measures cylinder height")]get ; }
	[DispId(3)]
	double Radius { [DescriptionAttribute("Gets radius of cylinder")]get ; }
}
}
