/*
 * Declares what a solid body offers in the topology model. Beyond the shared topology-object
 * members, it hands out its faces, edges and vertices. It adds queries for extents, shells, lumps,
 * silhouettes, interference, section views and mesh data, plus scaling. The Java attributes record
 * the inherited interfaces and which members declare TopologyException.
 */
using System;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.design;

namespace com.renvonix.topology
{
	/// <summary>
	/// The string gives the count of inherited interfaces, 4, then each Java path ending in a
	/// semicolon, matching the four base interfaces in the C# declaration below.
	/// </summary>
	[JavaInterfaces("4;com/renvonix/topology/ITopologyObject;com/renvonix/topology/IEdgeSource;com/renvonix/topology/IFaceSource;com/renvonix/topology/IVertexSource;")]
	[JavaInterface()]
	public interface ISolidBody : ITopologyObject, IEdgeSource, IFaceSource, IVertexSource
	{
		void deleteSource();
		Sequence getBendFaces();
		ExtentXYZ getExtents();
		 void getTopologyData(int[] faces, int[] edges, int[] vertices);
		TopologySummary getTopologySummary(int filter);
		Sequence getInsides();
		/// <summary>
		/// A ray is given by origin and direction; needFirstFace chooses whether the first face
		/// along it is required, and the hit point goes back through the holder while the face is
		/// returned.
		/// </summary>
		IFace getIntersectedFace(PointXYZ rayOrigin, VectorXYZ rayDirection, bool needFirstFace, PointHolderXYZ hitPointHolder);
		IShell getOutside();
		java.lang.Integer getSourceHandle();
		TransformXYZ getTransform();
		String getTopologyTables();
		/// <summary>
		/// Both silhouette queries take the same view inputs: a transform, two points fixing the
		/// view line, and whether to use parallel projection.
		/// </summary>
		Sequence getSilhouetteEdges(TransformXYZ transf, PointXYZ fromPt, PointXYZ toPt, bool needParallelProj);
		Sequence getFHLSilhouetteEdges(TransformXYZ transf, PointXYZ fromPt, PointXYZ toPt, bool needParallelProj);
		bool hasInsides();
		bool hasScrap();
		/// <summary>
		/// The leading 1 counts the declared exceptions; each member marked this way lists
		/// TopologyException as a checked Java exception.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		bool isInterfering(TransformXYZ thisTransform, ISolidBody otherBody, TransformXYZ otherTransform);
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		InterferenceData getInterferenceData(TransformXYZ thisTransform, ISolidBody otherBody, TransformXYZ otherTransform);
		/// <summary>
		/// Cuts the body with a plane and returns an ISolidBody; the two int arrays are passed in
		/// alongside the plane.
		/// </summary>
		ISolidBody sectionView(PlaneXYZ plane, int[] bodyHistoryHandle, int[] operationStatus);
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		Sequence getSectionViewFaceData();
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		Sequence getSectionViewEdgeData();
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		float[] getTriangleMeshCoordinates();
		void getMeshData(IntArray[] facets, FloatArray[] vertexData, FloatArray[] normalData);
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		void scale(double scaleFactor);
		/// <summary>
		/// Per-axis overload of scale; the flag chooses whether the scaling is about the centroid.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		void scale(double scaleFactorX, double scaleFactorY, double scaleFactorZ, bool isAboutCentroid);
		
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		DataMeshHolder createMesh();
		void checkPhysicalAndMassProperties(int checkLevel, Sequence badTopologyObjects, CheckTopologyDescription checkTopologyDescription);
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		ISolidBody makeSingleSidedSurfaceBody(bool reverseFaceNormalsOfTool, int options);
		
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		IDesignMember getMember(IDesignAssembly design);

		Sequence getFaces(bool updateTimeStamps);
		/// <summary>
		/// Same face query as above, with a second flag for checking part load state.
		/// </summary>
		Sequence getFaces( bool updateTimeStamps, bool checkForPartLoadState);
		Sequence getFacesByGeometry(int targetGeometryFlags);
		Sequence getFacesByGeometry(int targetGeometryFlags, VectorXYZ restrictedConeAxis);
		Sequence getEdges(bool updateTimeStamps);
		Sequence getFacesAndEgesForStateIDs(Sequence stateIDs, bool getSectionViewData);
		HashSet getTangentEdges();
		Sequence getLumps();
		Sequence getShells();
		Sequence makeLumpsToSolidBodies();

		void debugDump();

		void onPostWrapperUpdateState();

        /// <summary>
        /// Section-view status values: 0 for success, -1 for failure.
        /// </summary>
        public const int PART_3D_SECTION_VIEW_SUCCEED = 0;
        public const int PART_3D_SECTION_VIEW_FAIL = -1;
	}
}
