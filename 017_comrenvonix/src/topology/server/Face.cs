/*
 * Base class for faces that leaves most IFace members abstract and adds neighbour lookup across an
 * edge. Edge.getManifoldChildFace records the edge it came through by calling
 * setManifoldParentEdge, and the parameterless getOtherManifoldFaceAcrossEdge then looks across
 * that recorded edge, while the overload taking an edge works for any edge. A few members have
 * default bodies: getPlane returns the normal plane only when hasNormalPlane reports one,
 * getSymmetryAxis() asks for the refined axis, and getCurveSignature returns 0.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.design;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.topology.server
{
	/// <summary>
	/// Summary description for Face.
	/// </summary>
	public abstract class Face : IFace
	{
		/// <summary>
		/// The edge through which Edge.getManifoldChildFace reached this face, if it did.
		/// </summary>
		[NonSerialized]
		private IEdge manifoldParentEdge;

		/// <summary>
		/// Internal, so only code in this assembly, such as Edge.getManifoldChildFace, can set it;
		/// each call overwrites the edge stored before.
		/// </summary>
		internal void setManifoldParentEdge(IEdge edge)
		{
			this.manifoldParentEdge = edge;
		}

		/// <summary>
		/// For a face got from Edge.getManifoldChildFace: the face on the other side of that edge,
		/// or null when the edge is not manifold (bounds fewer or more than two faces) or the face
		/// was not got that way.
		/// </summary>
		public virtual IFace getOtherManifoldFaceAcrossEdge()
		{
			// Without a recorded edge this returns null, even when the face does have neighbours.
			return (manifoldParentEdge == null) ? null : getOtherManifoldFaceAcrossEdge(manifoldParentEdge);
		}

		/// <summary>
		/// The face on the other side of the given edge of this face, or null when the edge bounds
		/// fewer or more than two faces.
		/// </summary>
		public virtual IFace getOtherManifoldFaceAcrossEdge(IEdge edge)
		{
			// Only an edge with exactly two faces counts, so a free edge with one face or an edge
			// shared by three or more gives null.
			Sequence faces = edge.getFaces();
			if (faces == null || faces.size() != 2)
			{
				return null;
			}
			IFace first = (IFace)faces.at(0);
			IFace second = (IFace)faces.at(1);
			// Picks the entry that is not this face, compared by Equals: with faces A and B, A
			// gets B and B gets A, and a face that is neither entry gets the first one.
			return this.Equals(first) ? second : first;
		}


		#region public methods
		/// <summary>
		/// Default of 0 for subclasses that do not override it.
		/// </summary>
		public virtual int getCurveSignature()
		{
			return 0;
		}
		public abstract Surface getSurfaceCopy();
		public abstract bool belongsToSurface();
		public abstract void  check(System.Int32 p0, Sequence p1, CheckTopologyDescription p2);
		/// <exception cref="com.renvonix.topology.IntegrityException" />
		public abstract void  checkIntegrity();
		public abstract VectorXYZ evaluateNormal(PointXYZ p0);
		public abstract VectorXYZ findPointNormal(PointXYZ p0);
		public abstract System.Double getArea();
		public abstract System.String getAutograph();
		public virtual PlaneXYZ getPlane()
		{
			PlaneXYZ _return;
			// Checking hasNormalPlane first keeps getNormalPlane from being called on a face
			// without one, so null here means no plane.
			if (this.hasNormalPlane())
			{
				_return = this.getNormalPlane();
			}
			else
			{
				_return = null;
			}
			return _return;
		}
		public abstract AxisXYZ getAxis();
		public abstract LineXYZ getBendCenterLine();
		public abstract void  getBsplineSurfaceData(com.ms.com.SafeArray p0, com.ms.com.SafeArray p1, com.ms.com.SafeArray p2, com.ms.com.SafeArray p3);
		public abstract void  getBsplineSurfaceDefinition(System.Int32[] p0, System.Int32[] p1, System.Int32[] p2, System.Int32[] p3, System.Int32[] p4, System.Int32[] p5, System.Boolean[] p6, System.Boolean[] p7, System.Boolean[] p8, System.Boolean[] p9, System.Boolean[] p10, System.Boolean[] p11, System.Boolean[] p12);
		public abstract PointXYZ getCenter();
		public abstract ConeXYZ getCone();
		public abstract System.Double getDistance(TransformXYZ p0, ITopologyObject p1, TransformXYZ p2, PointXYZ[] p3, PointXYZ[] p4);
		public abstract Sequence getEdges();
		public abstract ExtentXYZ getExtents();
		public abstract Sequence getFHLSilhouetteEdges(TransformXYZ p0, PointXYZ p1, PointXYZ p2, System.Boolean p3);
		public abstract void  getFirstDerivatives(System.Double p0, System.Double p1, VectorXYZ[] p2, VectorXYZ[] p3);
		public abstract System.String getFullAutograph();
		public abstract System.Int32 getHandle();
		/// <summary>
		/// Always asks for the refined axis by passing true, while Edge's getSymmetryAxis(bool)
		/// delegates the other way.
		/// </summary>
		public virtual AxisXYZ getSymmetryAxis()
		{
			AxisXYZ _return;
			_return = this.getSymmetryAxis(true);
			return _return;
		}
		public abstract System.Boolean getIntersectionPoint(PointXYZ p0, VectorXYZ p1, System.Boolean p2, PointHolderXYZ p3);
		public abstract System.Int32 getIsPointOnFace(PointXYZ p0);
		public abstract Sequence getLoops();
		public abstract System.Double getMajorRadius();
		public abstract System.Int32 getMeshFactoryHandle();
		public abstract System.Double getMinorRadius();
		public abstract VectorXYZ getNormal();
		public abstract PlaneXYZ getNormalPlane();
		public abstract ISolidBody getOwningBody();
		public abstract System.Double[] getParameterAtPoint(PointXYZ p0);
		public abstract void  getParameterExtents(System.Double[] p0, System.Double[] p1, System.Double[] p2, System.Double[] p3);
		public abstract Sequence getPatternBump(Sequence p0);
		public abstract System.Double getPerimeter(System.Double[] p0);
		public abstract System.String getPersistantAttributes();
		public abstract System.Int32 getPersistentID();
		public abstract VectorXYZ getPlaneNormal();
		public abstract PointXYZ getPlaneRootPoint();
		public abstract PointXYZ getPointAtParameter(System.Double p0, System.Double p1);
		public abstract System.Double getRadiusRatio();
		public abstract Sequence getSMCongruentBendFaces();
		public abstract void  getSecondDerivatives(System.Double p0, System.Double p1, VectorXYZ[] p2, VectorXYZ[] p3, VectorXYZ[] p4);
		public abstract System.Boolean getSense();
		public abstract System.Boolean getSheetMetalIDs(System.Int32[] p0, System.Int32[] p1);
		public abstract IShell getShell();
		public abstract SphereXYZ getSphere();
		public abstract System.Int32 getStateID(System.Boolean p0);
		public abstract System.Int32 getStateID();
		public abstract System.Int32 getSubStateID();
		public abstract com.renvonix.geometry.ISurface getSurface();
		public abstract System.Boolean getSurfaceIntersectionPoint(PointXYZ p0, VectorXYZ p1, System.Boolean p2, PointHolderXYZ p3);
		public abstract PlaneXYZ getSurfaceTangentPlane(PointXYZ p0);
		public abstract AxisXYZ getSymmetryAxis(System.Boolean p0);
		public abstract PlaneXYZ getSymmetryAxisTangentPlane(PlaneXYZ p0, System.Boolean p1);
		public abstract PlaneXYZ getTangentPlane(PointXYZ p0);
		public abstract PlaneXYZ getTangentPlane(PlaneXYZ p0);
		public abstract Sequence getThicknessEdges();
		public abstract System.Int32 getTimeStamp();
		public abstract ToroidXYZ getToroid();
		/// <exception cref="com.renvonix.topology.TopologyException" />
		public abstract System.Single[] getTriangleMeshCoordinates(System.Double p0);
		public abstract Sequence getVertices();
		public abstract System.Boolean hasAllAdjacentFaces();
		public abstract System.Boolean hasChanged();
		public abstract System.Boolean hasFullCircle(System.Double[] p0);
		public abstract System.Boolean hasNormalPlane();
		public abstract System.Boolean hasSymmetryAxis();
		public abstract System.Boolean isCircular();
		public abstract System.Boolean isConical();
		public abstract System.Boolean isCylindrical();
		public abstract System.Boolean isFullCylinder();
		public abstract System.Boolean isLayerFace();
		public abstract System.Boolean isOnBend();
		public abstract System.Boolean isSectioned();
		public abstract System.Boolean isSpherical();
		public abstract System.Boolean isToroidal();
		public abstract System.Boolean isUnbent();
		public abstract System.String rememberAutograph();
		public abstract System.String rememberAutograph(ISolidBody p0);
		public abstract void  resetTimeStamp();
		public abstract void  setIsSectioned(System.Boolean p0);
		/// <exception cref="com.renvonix.topology.TopologyException" />
		public abstract void  setPersistantAttributes(System.String p0);

		#endregion
	}
}
