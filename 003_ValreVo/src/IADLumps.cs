/*
 * Exposes a read-only collection of lumps, indexed by integer, enumerable through GetEnumerator or
 * the DIEnum from Enum, and tied to its part session.
 */
#pragma warning disable 1591

namespace ValreVo
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[Guid("5BA35EB8-63B6-4529-979C-483921B3D006"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true), Description("IADLumps interface")]
	public interface IADLumps
	{
		// Methods:
		[DispId(-4), Description("Returns an enumerator for the collection")]
		new System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// Item takes an int, unlike the object index of the occurrence and parameter collections,
		/// so lumps are reached by position only.
		/// </summary>
		[DispId(0), Description("Given a numerical index into the collection, returns the corresponding Lump")]
		IADLump Item(int index);
		
		// Properties:
		[DispId(1)]
		int Count { [Description("Returns the number of Lumps in this collection")] get; }
		
		[DispId(2)]
		DIEnum Enum { [Description("Returns an enumerator for the collection")] get; }
		
		[DispId(3)]
		IADPartSession Session { [Description("Returns the part session for the collection")] get; }
	}
}

#pragma warning restore
