/*
 * Describes a read-only three-component direction vector for COM clients through a dual interface,
 * so callers can bind early through the vtable or late through IDispatch using the fixed dispatch
 * IDs.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{

	/// <summary>
	/// IADVector interface
	/// </summary>
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[System.Runtime.InteropServices.Guid("8bee896d-b026-4840-ac65-b98b1405e1c5")]
	[Description("IADVector interface"), ComVisible(true)]
	public interface IADVector
	{
		/// <summary>
		/// X, Y and Z are get-only, so a client can't alter a vector through this interface, and
		/// dispatch IDs 1 to 6 fix the numbering late-bound callers rely on.
		/// </summary>
		[DispId(1)]
		double X
		{
			[Description("Gets the X direction component")]
			get;
		}

		[DispId(2)]
		double Y
		{
			[Description("Gets the Y direction component")]
			get;
		}

		[DispId(3)]
		double Z
		{
			[Description("Gets the Z direction component")]
			get;
		}

		[DispId(4), Description("Returns whether this vector is equal to the given vector")]
		bool IsEqualTo(IADVector pVector);

		[DispId(5), Description("Returns the normalized vector. This vector remains unchanged.")]
		IADVector Normalize();

		[DispId(6)]
		double Length
		{
			[Description("Returns the length of the vector")]
			get;
		}
	}
}
