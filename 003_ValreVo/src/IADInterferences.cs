/*
 * Exposes a read-only collection of interference results that can be reached by integer position
 * or enumerated.
 */
#pragma warning disable 1591

namespace ValreVo
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[Guid("509E94DA-D4A8-4f41-A444-B210FBE54C31"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true), Description("IADInterferences interface")]
	public interface IADInterferences
	{
		// Methods:
		[DispId(-4), Description("Returns an enumerator for the collection")]
		new System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// DispId 0 makes Item the default member, so late-bound callers can write collection(i)
		/// instead of collection.Item(i).
		/// </summary>
		[DispId(0), Description("Returns the item of given index")]
		IADInterference Item(int index);
		
		// Properties:
		[DispId(1)]
		int Count { [Description("Returns the count of Interferences")] get; }

		[DispId(2)]
		DIEnum Enum { [Description("Returns an enumerator for the collection")] get; }
	}
}

#pragma warning restore
