/*
 * Describes one row of a bill-of-materials table to COM clients. It gives the row's item number,
 * height, visibility, whether it is custom defined and its owning table session, plus a Value
 * method that returns a cell's text for a column index.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IADBOMRow.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IADBOMRow interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("7A5F43A8-4B77-444a-AD34-D911A1561A80")
	]
	public interface IADBOMRow
	{
		[DispId(1)]
		ADObjectType Type { [Description("Gets the type of this object")] get; }

		[DispId(2)]
		string ItemNumber {[Description("Get Row number")] get; }

		[DispId(3)]
		double Height{[Description("Gets height of this row")] get;}

		/// <summary>
		/// Cell values always come back as strings; IADBOMColumn.DataType reports what kind of data
		/// the column actually holds.
		/// </summary>
		[DispId(4),
		Description("Gets the value stored at the provided column index")]
		string Value([In]int pColumnIndex);
		
		[DispId(5)]
		bool IsVisible { [Description("Returns true if this row is visible")] get; }

		[DispId(6)]
		bool IsCustomDefined { [Description("Returns true if this row is a custom defined row")] get; }

		[DispId(7)]
		IADBOMTableSession Session { [Description("Gets owning BOM Table session")] get; }
	}
}
