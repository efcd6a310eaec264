/*
 * Exposes the columns of a bill-of-materials table as a COM collection that callers can walk with
 * the standard enumerator (DispId -4), with the DIEnum property, or with Count and the default
 * Item member.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IADBOMColumns.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IADBOMColumns interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("40DEEB34-D1EF-4471-837F-DFC991557F6B")
	]
	public interface IADBOMColumns
	{
		[DispId(-4)]
		[Description("Returns an enumerator for the collection")]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// Item takes an object, so COM callers pass the column index as a VARIANT.
		/// </summary>
		[DispId(0)]
		[Description("Given a column's index, returns the column in the BOM table")]
		IADBOMColumn Item(Object index);

		[DispId(1)]
		int Count { [Description("Gets count of BOM columns in this collection")] get; }

		[DispId(2)]
		DIEnum Enum { [Description("Returns an enumerator for the collection")] get; }
	}
}
