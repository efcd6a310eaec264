/*
 * Exposes a collection of bodies to COM clients by index, by count and by enumeration, with a link
 * back to the owning part session.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("F7674E6C-128C-4ce4-B944-FAEE4875B78C")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADBodies interface")]
public interface IADBodies
{
	/// <summary>
	/// Dispatch id -4 is the standard COM new-enum id, which lets scripting clients walk the
	/// collection with for-each.
	/// </summary>
	[DispId(-4)]
	[DescriptionAttribute("Returns an enumerator for the collection")]
	System.Collections.IEnumerator GetEnumerator();
	/// <summary>
	/// Dispatch id 0 makes Item the default member, so late-bound callers can index the collection
	/// without naming Item.
	/// </summary>
	[DispId(0)]
	[DescriptionAttribute("Given a numerical index into the collection, returns the corresponding Body")]
	IADBody Item(int index);
	[DispId(1)]
	int Count { [DescriptionAttribute("Returns the number of Bodies in this collection")]get ; }
	[DispId(2)]
	DIEnum Enum { [DescriptionAttribute("Returns an enumerator for the collection")]get ; }
	[DispId(3)]
	IADPartSession Session { [DescriptionAttribute("Returns the part session for the collection")]get ; }
}
}
