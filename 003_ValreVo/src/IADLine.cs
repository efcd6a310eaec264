/*
 * Describes a straight curve by a start point and a direction vector, adding these two read-only
 * properties to IADCurve.
 */
#pragma warning disable 1591

namespace ValreVo
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[Guid("FEDB2DCF-BDDC-4629-9D20-985E8F899BC3"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true), Description("IADLine interface")]
	public interface IADLine : IADCurve
	{
		// Properties:
		[DispId(1)]
		IADPoint StartPoint { [Description("Gets starting point of the line")] get; }
		
		[DispId(2)]
		IADVector DirectionVector { [Description("Gets the vector representing the line")] get; }
	}
}

#pragma warning restore
