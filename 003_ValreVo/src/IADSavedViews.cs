/*
 * Declares the COM-visible dual interface for a collection of saved views. It supports
 * enumeration, count and lookup by name or index.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections;


namespace ValreVo
{
	[Description("IADSavedViews interface")]
	[Guid("033A1513-0507-45db-AD4C-B652B003215B")]
	[ComVisible(true)]
	[InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IADSavedViews
	{
		/// <summary>
		/// DispId -4 is the standard COM new-enumerator id used by For Each.
		/// </summary>
		[Description("Returns an enumerator for the collection")]
		[DispId(-4)]
		IEnumerator GetEnumerator();

		/// <summary>
		/// DispId 0 makes Item the default member. The Object index accepts either a view name or a
		/// position.
		/// </summary>
		[Description("Given a view's name or index, returns the saved view")]
		[DispId(0)]
		IADSavedView Item(Object index);

		[Description("Gets count of saved views in this collection")]
		[DispId(1)]
		int Count{[DispId(1)] get;}

		[Description("Returns an enumerator for the collection")]
		[DispId( 2 )]
		DIEnum Enum	{ [DispId( 2 ) ] get; }
	}
}
