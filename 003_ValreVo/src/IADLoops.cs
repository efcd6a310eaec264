/*
 * Exposes a read-only collection of loops, reached by integer index or by enumeration, together
 * with the part session that owns them.
 */
#pragma warning disable 1591

namespace ValreVo
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[Guid("0668C416-5187-45d0-A59A-16635BFA280E"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true), Description("IADLoops interface")]
	public interface IADLoops
	{
		// Methods:
		[DispId(-4), Description("Returns an enumerator for the collection")]
		new System.Collections.IEnumerator GetEnumerator();
		
		[DispId(0), Description("Given a numerical index into the collection, returns the corresponding Loop")]
		IADLoop Item(int index);
		
		// Properties:
		[DispId(1)]
		int Count { [Description("Returns the number of Loops in this collection")] get; }
		
		[DispId(2)]
		DIEnum Enum { [Description("Returns an enumerator for the collection")] get; }
		
		/// <summary>
		/// Session reaches the owning part session without taking an item first, which still works
		/// when Count is zero.
		/// </summary>
		[DispId(3)]
		IADPartSession Session { [Description("Returns the part session for the collection")] get; }
	}
}

#pragma warning restore
