/*
 * Exposes the rows of a bill-of-materials table as a COM collection. Callers can reach the rows
 * through the standard enumerator, the DIEnum property, or Count and the default Item member,
 * which takes a VARIANT index.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IADBOMRows.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IADBOMRows interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("FB125F4E-AED1-47cf-B3DA-146DE501A428")
	]
	public interface IADBOMRows
	{
		[DispId(-4)]
		[Description("Returns an enumerator for the collection")]
		new IEnumerator GetEnumerator();

		[DispId(0)]
		[Description("Given a row's index, returns the row in the BOM table")]
		IADBOMRow Item(Object index);

		[DispId(1)]
		int Count { [Description("Gets count of BOM rows in this collection")] get; }

		[DispId(2)]
		DIEnum Enum { [Description("Returns an enumerator for the collection")] get; }
	}
}
