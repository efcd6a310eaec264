/*
 * Exposes a topological vertex of a solid model to COM clients. From one vertex a caller can walk
 * up to its owning body and part session, sideways to the edges and faces meeting at it, and down
 * to its geometric point.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// IADVertex interface
	/// </summary>
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[System.Runtime.InteropServices.Guid("19c4a0d3-da39-476a-a48c-4c0cc5ea9ae4")]
	[System.Runtime.InteropServices.ComVisible(true), Description("IADVertex interface")]
	public interface IADVertex
	{

		[DispId(1)]
		ADObjectType Type
		{
			[Description("Returns a pre-defined constant that identifies the type of this object")]
			get;
		}

		[DispId(2)]
		ADTopologyType TopologyType
		{
			[Description("Returns a pre-defined constant that identifies the topology type of this object")]
			get;
		}

		[DispId(4)]
		IADPartSession Part
		{
			[Description("Get the part session owning the vertex")]
			get;
		}

		[DispId(5)]
		IADBody Body
		{
			[Description("Get owning body")]
			get;
		}

		[DispId(6)]
		IADEdges Edges
		{
			[Description("Get all Edges incident on this vertex")]
			get;
		}

		[DispId(7)]
		IADFaces Faces
		{
			[Description("Get all Faces incident on this vertex")]
			get;
		}

		[DispId(8)]
		IADPoint Point
		{
			[Description("Get the point corresonding to the vertex")]
			get;
		}

		/// <summary>
		/// The persistent key comes back as a SAFEARRAY of unsigned bytes (VT_UI1), which .NET sees
		/// as a System.Array of byte; callers treat it as an opaque byte sequence.
		/// </summary>
		[DispId(9)]
		System.Array Key
		{
			[Description("Gets the Persistent Key property of this Vertex")]
			[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)]
			get;
		}
	}
}
