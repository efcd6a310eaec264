/*
 * Describes one column of a bill-of-materials table session to COM clients. All members are
 * read-only: object type, display name, data and header alignment, data type, width, visibility
 * and the owning table session.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IADBOMColumn.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IADBOMColumn interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("28721880-03B0-46e0-B222-8C88CBB65D9C")
	]
	public interface IADBOMColumn
	{
		[DispId(1)]
		ADObjectType Type {	[Description("Gets the type of this object")] get; }

		[DispId(2)]
		string Name {[Description("Gets the display name of this column")] get; }

		/// <summary>
		/// Data and header alignment are reported separately, so a column's cells and its header
		/// can align differently.
		/// </summary>
		[DispId(3)]
		ADBOMTextAlignment DataAlignment{[Description("Gets the data alignment under this column")] get;}

		[DispId(4)]
		ADBOMTextAlignment HeaderAlignment{[Description("Gets the header alignment of this column")] get;}

		[DispId(5)]
		ADBOMDataType DataType{[Description("Gets the data type of the data stored in this column")] get;}

		[DispId(6)]
		double Width{[Description("Gets the column width")] get;}

		[DispId(7)]
		bool IsVisible { [Description("Returns true if this column is visible")] get; }

		[DispId(8)]
		IADBOMTableSession Session { [Description("Gets owning BOM Table session")] get; }
	}
}
