/*
 * Represents one node of an assembly tree: a part or subassembly occurrence with its name, display
 * settings, transforms, state flags and persistent key. Callers move through the tree with
 * ParentOccurrence, RootOccurrence and the child Occurrences collection, and reach sessions
 * through DesignSession, ParentAssemblySession and RootAssemblySession. Section-view mesh data
 * takes two calls in order: GetMeshDefinitionForSectionView reports the array sizes, then
 * GetMeshDataForSectionView fills the arrays.
 */
#pragma warning disable 1591

namespace ValreVo
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[Guid("D4D44F26-50E3-4d92-895C-859F09D20D84"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true), Description("IADOccurrence interface")]
	public interface IADOccurrence
	{
		// Methods:
		[DispId(13), Description("Applies input transformation on this Occurrence")]
		void ApplyTransform([In] IADTransformation pTransform);
		
		[DispId(18), Description("Returns Range Box that denotes the max/min of a 3D box for this Occurrence")]
		void GetExtents(out IADPoint ppLower, out IADPoint ppUpper);
		
		/// <summary>
		/// Both sizes are ref ints that the call writes back, and they are the counts to have in
		/// hand before GetMeshDataForSectionView.
		/// </summary>
		[DispId(25), Description("Returns definition of index-based triangular mesh data of a sectioned body. faceDataSize returns size of index array containing indices of triangles in mesh and vertexDataSize returns size of an array containing co-ordinates of vertices in the mesh.")]
		void GetMeshDefinitionForSectionView([Out, In] ref int faceDataSize, [Out, In] ref int vertexDataSize);
		
		/// <summary>
		/// The arrays cross as SAFEARRAYs of VT_INT and VT_R8, which arrive as int and double
		/// arrays typed as System.Array. For example, if faceData[i] is 5, that point's x, y and z
		/// sit at vertexData[15], [16] and [17].
		/// </summary>
		[DispId(26), Description("Returns index-based triangular mesh data of a sectioned body. The faceData contains zero-based indices for facets in mesh. vertexData contains (x,y,z) co-ordinates for triplets of points. The x co-ordinate of point i is at [3*faceData[i]] in vertex array.")]
		void GetMeshDataForSectionView([Out, In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_INT)] ref System.Array faceData, [Out, In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] ref System.Array vertexData);
		
		// Properties:
		[DispId(1)]
		ADObjectType Type { [Description("Returns a pre-defined constant that identifies the type of this object")] get; }

		[DispId(2)]
		string Name { [Description("Returns the Renvonix Occurrence's name")] get; }

		/// <summary>
		/// Color, Transparency and Reflectivity are plain ints whose encoding and ranges this
		/// interface does not fix.
		/// </summary>
		[DispId(3)]
		int Color { [Description("Gets/Sets the Occurrence's Color")] get; set; }

		[DispId(4)]
		int Transparency { [Description("Gets/Sets the Occurrence's Transparency")] get; set; }

		[DispId(5)]
		int Reflectivity { [Description("Gets/Sets the Occurrence's Reflectivity")] get; set; }

		[DispId(6)]
		IADAssemblyPath Path { [Description("Gets Path of Occurrence")] get; }

		[DispId(7)]
		IADOccurrences Occurrences { [Description("Returns child Occurrences")] get; }

		[DispId(8)]
		IADOccurrence ParentOccurrence { [Description("Returns Parent Occurrence")] get; }

		[DispId(9)]
		int NestLevel { [Description("Gets NestLevel of this Occurrence")] get; }

		[DispId(10)]
		int TotalLeafNodes { [Description("Gets total number of leaf nodes under this Occurrence")] get; }

		[DispId(11)]
		IADTransformation WorldTransform { [Description("Returns world transformation of this Occurrence that is relative to the root assembly")] get; }

		[DispId(12)]
		IADTransformation LocalTransform { [Description("Returns local transformation of this Occurrence that is relative to its immediate parent")] get; }

		[DispId(14)]
		IADOccurrence RootOccurrence { [Description("Returns Root Occurrence")] get; }

		[DispId(15)]
		IADDesignSession DesignSession { [Description("Returns session of Occurrence")] get; }

		/// <summary>
		/// Only Color, Transparency, Reflectivity, IsAnchored, IsHidden, IsFlexible and
		/// IsSuppressed are settable; every other property is read-only.
		/// </summary>
		[DispId(16)]
		bool IsAnchored { [Description("Gets/Sets the Anchored property of this Occurrence")] get; set; }

		[DispId(17)]
		bool IsHidden { [Description("Gets/Sets the hidden property of this Occurrence")] get; set; }

		/// <summary>
		/// The key arrives as a SAFEARRAY of VT_UI1, a byte array. Array equality in .NET compares
		/// references, so two fetched keys must be compared element by element.
		/// </summary>
		[DispId(19)]
		System.Array Key { [Description("Gets the Persistent Key property of this Occurrence")] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] get; }

		[DispId(20)]
		IADAssemblySession ParentAssemblySession { [Description("Returns Assembly session of Parent Occurrence")] get; }

		[DispId(21)]
		IADAssemblySession RootAssemblySession { [Description("Returns Assembly session of Root Occurrence")] get; }

		[DispId(22)]
		bool IsFlexible { [Description("Gets/sets the flexible property of this Occurrence")] get; set; }

		[DispId(23)]
		bool IsSuppressed { [Description("Gets/sets the suppression state of occurrence")] get; set; }

		[DispId(24)]
		IADConfiguration Configuration { [Description("Returns the configuration of the occurrence")] get; }
	}
}

#pragma warning restore
