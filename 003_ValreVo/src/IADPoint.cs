/*
 * Declares the COM-visible dual interface for a read-only 3D point with X, Y and Z as doubles.
 * Other interfaces return it for extents, plane roots and camera positions.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[Guid( "D823497E-7965-4808-A681-62DE11A420F6" )]
	[Description("IADPoint interface")]
	[ComVisible(true)]
	public interface IADPoint
	{
		/// <summary>
		/// Only getters are declared, so a point cannot be changed through this interface.
		/// </summary>
		[Description("Returns the X coordinate of the 3D point.")]
		[DispId(1)]
		double X{ [DispId(1)] get;}

		[Description("Returns the Y coordinate of the 3D point.")]
		[DispId(2)]
		double Y{ [DispId(2)] get;}

		[Description("Returns the Z coordinate of the 3D point.")]
		[DispId(3)]
		double Z{ [DispId(3)] get;}
	}
}
