/*
 * Declares the COM dual interface for a shell in a part's topology. It lets clients walk up to the
 * owning lump, body and part session, and down to the shell's faces and edges.
 */
namespace ValreVo
{
    using System;
    using System.Security.Permissions;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.Expando;
    using IStream = System.Runtime.InteropServices.ComTypes.IStream;

	/// <summary>
	/// Interface definition for Interface IADShell ()
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("F2708AF0-50D4-4c90-B25F-E7B5AB65C2F3")]
	[Description("IADShell interface")]
	public interface IADShell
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

		/// <summary>
		/// The DispIds skip from 2 to 4; late-bound callers bind by these numbers, so existing ones
		/// must keep their values when members are added.
		/// </summary>
		[DispId(4)]
		IADPartSession Part
		{ 
			[Description("Get the part session owning the body")]
			get;
		}

		[DispId(5)]
		IADBody Body
		{ 
			[Description("Get owning body")]
			get;
		}

		[DispId(6)]
		IADFaces Faces
		{ 
			[Description("Get all Faces in a Shell")]
			get;
		}

		[DispId(7)]
		IADEdges Edges
		{ 
			[Description("Get all Edges in a Shell")]
			get;
		}

		[DispId(8)]
		IADLump Lump
		{ 
			[Description("Get owning Lump")]
			get;
		}
	}
}
