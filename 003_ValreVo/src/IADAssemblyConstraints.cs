/*
 * Exposes the constraints of an assembly session as a COM collection that callers can walk with
 * the standard enumerator, with the DIEnum property, or with Count and Item.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IADAssemblyConstraints.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IADAssemblyConstraints interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("362D8986-814B-4654-9423-290236532604")
	]
	public interface IADAssemblyConstraints
	{
		[DispId(-4)]
		[Description("Returns an enumerator for the collection")]
		new IEnumerator GetEnumerator();
		[DispId(1)]
		int Count { [Description("Gets count of Constraints")] get; }
		/// <summary>
		/// Item takes an object so that the single DispId 0 default member can accept either a
		/// constraint name or an index, as its description states.
		/// </summary>
		[DispId(0)]
		[Description("Given a name or index, returns the corresponding constraint")]
		IADAssemblyConstraint Item(Object index);
		[DispId(2)]
		DIEnum Enum { [Description("Returns an enumerator for the collection")] get; }
	}
}
