/*
 * Declares the COM-visible dual interface for a part session, which extends the design and session
 * interfaces. Callers use it to read and set display attributes, reach the part's sketches,
 * features, bodies and surfaces, trigger regeneration, and pull tessellated geometry. Mesh data
 * comes in two forms. The flat form lists coordinates vertex by vertex. The indexed form is
 * fetched in two steps: first ask for the sizes, then ask for the face-index and vertex-coordinate
 * arrays.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ValreVo
{
	/// <summary>
	/// IADPartSession interface
	/// </summary>
	[Guid("82DFEC3F-AEA5-4733-90D6-620B59F0A97B")]
	[Description("IADPartSession interface")]
	[ComVisible(true)]
	[InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IADPartSession : IADDesignSession , IADSession
	{
		/// <summary>
		/// Marshalled as a SAFEARRAY of VT_R8 doubles. Each triangle takes three consecutive
		/// (x,y,z) triplets, so two triangles occupy 18 entries.
		/// </summary>
		[Description("Returns triangular mesh data for the active configuration. Safe array contains triplets of (x,y,z) co-ordinates corresponding to triangle vertices")]
		[DispId(1)]
		Array FacetData {[DispId(1)] [return : MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] get; }

        [Description("Sets/Returns the part's Color")]
        [DispId(2)]
        Int32 Color { [DispId(2)] get; [DispId(2)] set; }

        [Description("Sets/Returns the part's Transparency")]
        [DispId(3)]
        Int32 Transparency { [DispId(3)] get; [DispId(3)] set; }

        [Description("Sets/Returns the part's Reflectivity")]
        [DispId(4)]
        Int32 Reflectivity { [DispId(4)] get; [DispId(4)] set; }

        [Description("Returns the features count")]
        [DispId(5)]
        int FeatureCount{ [DispId(5)] get;}

		[Description("Returns the collection of sketches for this design")]
		[DispId(6)]
		IADSketches Sketches{[DispId(6)] get;}

		[Description("Returns the collection of features in this part")]
		[DispId( 7 )]
		IADPartFeatures Features	{ [DispId( 7 ) ] get; }

		/// <summary>
		/// Exposed through COM dispatch, so it can be reached from late-bound clients as well as
		/// through the vtable.
		/// </summary>
		[Description("Regenerate All features")]
		[DispId(8)]
		void RegenerateAll();

		[Description("Unsuppress All features")]
		[DispId(9)]
		void UnSuppressAll();

		[Description("Returns the collection of bodies in this part")]
		[DispId( 10 ) ]
		IADBodies Bodies	{ [DispId( 10 ) ] get; }

		[Description("Returns the collection of surfaces in this part")]
		[DispId( 11 ) ]
		IADDesignSurfaces DesignSurfaces	{ [DispId( 11 ) ] get; }

		[Description("Returns the collection of 3D sketches for this design")]
		[DispId(12)]
		IAD3DSketches Sketches3D{[DispId(12)] get;}

		/// <summary>
		/// Same flat-triplet layout as FacetData, but for the configuration passed in rather than
		/// the active one.
		/// </summary>
		[Description("Returns triangular mesh data for the specified Configuration. Safe array contains triplets of (x,y,z) co-ordinates corresponding to triangle vertices")]
		[return : MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)]
		[DispId(13)]
		Array FacetDataForConfiguration([In]IADConfiguration pConfiguration);

		/// <summary>
		/// Both sizes are ref parameters filled in by the callee. Callers can use them to size the
		/// arrays passed to GetMeshData.
		/// </summary>
		[Description("Returns definition of index-based triangular mesh data. pFaceDataSize returns size of index array which contains indices of triangles in mesh and pVertexDataSize returns size of an array which contains co-ordinates of vertices in the mesh.")]
		[DispId(14)]
		void GetMeshDefinition([In]IADConfiguration pConfiguration, [In,Out]ref int pFaceDataSize,[In,Out]ref int pVertexDataSize);

		/// <summary>
		/// Face indices are marshalled as VT_INT and coordinates as VT_R8, both by ref. For
		/// example, an index value of 2 puts x at vertexData[6], y at [7] and z at [8].
		/// </summary>
		[Description("Returns index-based triangular mesh data. The faceData contains zero-based indices for facets in mesh. vertexData contains (x,y,z) co-ordinates for triplets of points. The x co-ordinate of i th point is at [3*faceData[i]] position in vertex array.")]
		[DispId(15)]
		void GetMeshData([In]IADConfiguration pConfiguration, [In,Out,MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_INT)]ref Array faceData, [In,Out,MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)]ref Array vertexData);
	}
}
