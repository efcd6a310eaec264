/*
 * Describes a lump of a body: its type codes, its owning part session and body, and the shells,
 * faces and edges it holds. Faces and Edges are exposed directly, so callers need not walk down
 * through Shells to reach them.
 */
#pragma warning disable 1591

namespace ValreVo
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[Guid("52D91049-1BA5-4243-96DF-C13AC01DCBE5"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true), Description("IADLump interface")]
	public interface IADLump
	{
		// Properties:
		[DispId(1)]
		ADObjectType Type { [Description("Returns a pre-defined constant that identifies the type of this object")] get; }
		
		/// <summary>
		/// IADLoop declares the same Type and TopologyType pair under the same DispIds, 1 and 2.
		/// </summary>
		[DispId(2)]
		ADTopologyType TopologyType { [Description("Returns a pre-defined constant that identifies the topology type of this object")] get; }
		
		[DispId(4)]
		IADPartSession Part { [Description("Get the part session owning the lump")] get; }
		
		[DispId(5)]
		IADBody Body { [Description("Get owning body")] get; }
		
		[DispId(6)]
		IADShells Shells { [Description("Get all Shells in a Lump")] get; }
		
		[DispId(7)]
		IADFaces Faces { [Description("Get all Faces in a Lump")] get; }
		
		[DispId(8)]
		IADEdges Edges { [Description("Get all Edges in a Lump")] get; }
	}
}

#pragma warning restore
