/*
 * Exposes a collection of coedges to COM clients by index, by count and by enumeration, with a
 * link back to the owning part session.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("87E8EC4B-6E89-4383-8FC8-E05EF3FD9CE9")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADCoedges interface")]
public interface IADCoedges
{
	/// <summary>
	/// The new-enum dispatch id -4 is what lets scripting clients iterate this collection with
	/// for-each.
	/// </summary>
	[DispId(-4)]
	[DescriptionAttribute("Returns an enumerator for the collection")]
	System.Collections.IEnumerator GetEnumerator();
	/// <summary>
	/// As the default member (dispatch id 0), Item is what late-bound callers reach when they index
	/// the collection directly.
	/// </summary>
	[DispId(0)]
	[DescriptionAttribute("Given a numerical index into the collection, returns the corresponding Co-edge")]
	IADCoedge Item(int index);
	[DispId(1)]
	int Count { [DescriptionAttribute("Returns the number of Co-Edges in this collection")]get ; }
	[DispId(2)]
	DIEnum Enum { [DescriptionAttribute("Returns an enumerator for the collection")]get ; }
	[DispId(3)]
	IADPartSession Session { [DescriptionAttribute("Returns the part session for the collection")]get ; }
}
}
