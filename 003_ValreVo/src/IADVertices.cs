/*
 * Provides a COM collection of vertices tied to a part session, offering both indexed access
 * through Item and enumeration.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections;

namespace ValreVo
{

	/// <summary>
	/// IADVertices interface
	/// </summary>
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[System.Runtime.InteropServices.Guid("83fd7be3-8257-409d-ab3a-f53018ac7009")]
	[System.Runtime.InteropServices.ComVisible(true), Description("IADVertices interface")]
	public interface IADVertices
	{

		/// <summary>
		/// DispId -4 is the standard DISPID_NEWENUM and DispId 0 the default member, so scripting
		/// clients can use for-each over the collection and index it directly, as in vertices(i).
		/// </summary>
		[DispId(-4), Description("Returns an enumerator for the collection")]
		IEnumerator GetEnumerator();

		[DispId(0), Description("Given a numerical index into the collection, returns the corresponding Vertex")]
		IADVertex Item(int index);

		[DispId(1)]
		int Count
		{
			[Description("Returns the number of Vertices in this collection")]
			get;
		}

		[DispId(2)]
		DIEnum Enum
		{
			[Description("Returns an enumerator for the collection")]
			get;
		}

		[DispId(3)]
		IADPartSession Session
		{
			[Description("Returns the part session for the collection")]
			get;
		}
	}
}
