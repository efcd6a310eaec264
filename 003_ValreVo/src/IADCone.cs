/*
 * Exposes a conical surface to COM clients through its base point, axis, base radius, half angle
 * and taper direction, on top of IADSurface.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("71B4A236-5AE1-4209-96DB-C8A45C384294")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADCone interface")]
public interface IADCone : IADSurface
{
	[DispId(1)]
	IADPoint BasePoint { [DescriptionAttribute("Gets center point of bottom face of cone")]get ; }
	/// <summary>
	/// Axis is not a unit vector here: its length is the cone height, so normalise it before using
	/// it as a pure direction.
	/// </summary>
	[DispId(2)]
	IADVector Axis { [DescriptionAttribute("Gets vector along cone's height whose magnitude measures cone height")]get ; }
	[DispId(3)]
	double Radius { [DescriptionAttribute("Gets radius of bottom face of cone")]get ; }
	[DispId(4)]
	double HalfAngle { [DescriptionAttribute("Gets half angle for the cone")]get ; }
	/// <summary>
	/// IsExpanding tells whether the radius grows or shrinks when moving from BasePoint along Axis;
	/// HalfAngle gives the steepness of that change.
	/// </summary>
	[DispId(5)]
	bool IsExpanding { [DescriptionAttribute("Gets whether the radius is increasing in the axis direction")]get ; }
}
}
