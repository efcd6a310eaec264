/*
 * Describes a topological loop: its object and topology type codes, its owners (face, body and
 * part session), its edges and coedges, and whether it is the outer loop. Every member is
 * read-only, so a loop is navigated but not edited through this interface.
 */
#pragma warning disable 1591

namespace ValreVo
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[Guid("6005509B-2EA0-4ae6-BAB2-98B94EE6C69E"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true), Description("IADLoop interface")]
	public interface IADLoop
	{
		// Properties:
		[DispId(1)]
		ADObjectType Type { [Description("Returns a pre-defined constant that identifies the type of this object")] get; }
		
		[DispId(2)]
		ADTopologyType TopologyType { [Description("Returns a pre-defined constant that identifies the topology type of this object")] get; }
		
		/// <summary>
		/// DispId 3 is skipped. Dispatch numbers need not be consecutive, but existing ones must
		/// keep their values for late-bound clients.
		/// </summary>
		[DispId(4)]
		IADPartSession Part { [Description("Get the part session owning the loop")] get; }
		
		[DispId(5)]
		IADBody Body { [Description("Get owning body")] get; }
		
		[DispId(6)]
		IADFace Face { [Description("Get owning Face")] get; }
		
		[DispId(7)]
		IADEdges Edges { [Description("Get all Edges in a Loop")] get; }
		
		[DispId(8)]
		IADCoedges Coedges { [Description("Get all Co-edges in a Loop")] get; }

		[DispId(9)]
		bool IsOuter { [Description("Returns true if this loop is an outer loop")] get; }
	}
}

#pragma warning restore
