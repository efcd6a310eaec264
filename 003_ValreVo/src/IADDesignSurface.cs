/*
 * Describes a design surface for COM clients: its type, name, root and owning part session, its
 * faces, edges and vertices, and its local transformation, along with a way to delete it.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices; 

namespace ValreVo
{

	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), 
		 Guid("709B53A8-BAA4-4f0d-8213-8FD1FF85DD92"),
		 Description("IADDesignSurface interface")
	]
	public interface IADDesignSurface
	{
		[DispId(1)]
		[Description("Returns a pre-defined constant that identifies the type of this object")]
		ADObjectType Type { get; }

		[DispId(2)]
		[Description("Gets/sets the name of this design surface")]
		String Name { get; set; }

		[DispId(3)]
		[Description("Returns the automation root")]
		IADRoot Root { get; }

		/// <summary>
		/// A design axis, plane or point reports a design session, but a surface reports the part
		/// session that owns it.
		/// </summary>
		[DispId(4)]
		[Description("Returns the part session for the design surface")]
		IADPartSession Session { get; }

		[DispId(5)]
		[Description("Deletes the design surface")]
		void Delete();

		[DispId(6)]
		[Description("Get all faces in this surface")]
		IADFaces Faces { get; }

		[DispId(7)]
		[Description("Get all edges in this surface")]
		IADEdges Edges { get; }

		[DispId(8)]
		[Description("Get all vertices in this surface")]
		IADVertices Vertices { get; }

		/// <summary>
		/// Transform can be both read and written, so a client can reposition the surface by
		/// assigning a new transformation.
		/// </summary>
		[DispId(9)]
		[Description("Sets/Returns the local transformation of this Surface")]
		IADTransformation Transform {set; get;}
	}
}
