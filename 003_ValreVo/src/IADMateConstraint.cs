/*
 * Extends IADAssemblyConstraint with one read-only Offset. It is returned as an IADParameter, so
 * its value, units and equation are read through that interface.
 */
#pragma warning disable 1591

namespace ValreVo
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[Guid("038F4CB1-F2D1-4e0f-B986-7EDA437B138C"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true), Description("IADMateConstraint interface")]
	public interface IADMateConstraint : IADAssemblyConstraint
	{
		// Properties:
		[DispId(1)]
		IADParameter Offset { [Description("Returns the Offset upto which the two selected items are mated")] get; }
	}
}

#pragma warning restore
