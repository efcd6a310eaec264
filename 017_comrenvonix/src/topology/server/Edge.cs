/*
 * Base class for edges that leaves almost every IEdge member abstract for a concrete topology
 * layer and implements two on top of them. getManifoldChildFace reads getFaces, takes the first
 * entry and, when it is a Face, stores this edge on it through Face.setManifoldParentEdge. That
 * stored edge is what lets the parameterless Face.getOtherManifoldFaceAcrossEdge reach the
 * neighbouring face later. getSymmetryAxis(bool) forwards to the parameterless abstract
 * getSymmetryAxis, the reverse of Face, where the parameterless form calls getSymmetryAxis(true).
 */
using System;
using com.renvonix.geometry;
using com.renvonix.design;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.topology.server
{
	/// <summary>
	/// Summary description for Edge.
	/// </summary>
	public abstract class Edge : IEdge
	{
		#region public methods

		/// <summary>
		/// The first face the edge bounds (the face of its first coedge), or null for a free edge.
		/// The face returned remembers this edge, so its getOtherManifoldFaceAcrossEdge() gives
		/// the face on the other side of this edge (null when the edge bounds one face only).
		/// </summary>
		public virtual Face getManifoldChildFace()
		{
			Sequence faces = getFaces();
			// A null or empty face list, as for a free edge, gives null without touching any face.
			if (faces == null || faces.size() == 0)
			{
				return null;
			}
			// The as cast yields null when the first entry is not a Face, so such an entry is
			// neither marked nor returned and the caller gets null even though the edge has faces.
			Face face = faces.at(0) as Face;
			if (face != null)
			{
				// This writes state onto the shared face object, which keeps only the most recent
				// edge: calling this on a second edge bounding the same face replaces the link,
				// and a later getOtherManifoldFaceAcrossEdge() on that face looks across the
				// second edge.
				face.setManifoldParentEdge(this);
			}
			return face;
		}

		/// <summary>
		/// Every member from here on, apart from getSymmetryAxis(bool), has no body here and must
		/// be supplied by a concrete subclass.
		/// </summary>
		public abstract bool belongsToSurface();
		public abstract void  check(System.Int32 p0, Sequence p1, CheckTopologyDescription p2);
		/// <exception cref="com.renvonix.topology.IntegrityException" />
		public abstract void  checkIntegrity();
		/// <exception cref="com.renvonix.topology.TopologyException" />
		public abstract VectorXYZ[] getAdjactiveDirections();
		public abstract SeamData getAllSeamEdges();
		public abstract System.Double[] getArcData();
		public abstract System.String getAutograph();
		public abstract System.String getAutographUsingSMOpcode(System.Int32 p0);
		public abstract AxisXYZ getAxis();
		public abstract void  getBsplineCurveData(com.ms.com.SafeArray p0, com.ms.com.SafeArray p1, com.ms.com.SafeArray p2);
		public abstract void  getBsplineCurveDefinition(System.Int32[] p0, System.Int32[] p1, System.Int32[] p2, System.Boolean[] p3, System.Boolean[] p4, System.Boolean[] p5, System.Boolean[] p6);
		public abstract PointXYZ getCenter();
		public abstract VectorXYZ getCircleAxis();
		public abstract IEdgeReference getCoedgeByFace(IFace p0);
		public abstract VectorXYZ getCoedgeDirection(System.Int32 p0);
		public abstract PointXYZ getCoedgeEndPoint(System.Int32 p0);
		public abstract PointXYZ getCoedgeStartPoint(System.Int32 p0);
		public abstract AxisXYZ getCoedgeStartTangent(System.Int32 p0);
		public abstract AxisXYZ getCoedgeStartTangent(System.Int32 p0, System.Boolean p1);
		public abstract ConeXYZ getCone();
		public abstract VectorXYZ getCurvature(System.Double p0);
		public abstract ICurve getCurve();
		public abstract void  getCurveParameterExtents(System.Double[] p0, System.Double[] p1);
		public abstract VectorXYZ getDirection();
		public abstract System.Double getDistance(TransformXYZ p0, ITopologyObject p1, TransformXYZ p2, PointXYZ[] p3, PointXYZ[] p4);
		public abstract void  getEdgeParameterExtents(System.Double[] p0, System.Double[] p1);
		public abstract Sequence getEdgeReferences();
		public abstract IVertex getEnd();
		public abstract System.Double getEndParam();
		public abstract PointXYZ getEndPoint();
		public abstract ExtentXYZ getExtents();
		/// <summary>
		/// Its order matters: getManifoldChildFace treats entry 0 as the child face, and
		/// Face.getOtherManifoldFaceAcrossEdge answers only when exactly two faces come back.
		/// </summary>
		public abstract Sequence getFaces();
		public abstract Sequence getFacesForStateIDs(Sequence p0);
		public abstract System.String getFullAutograph();
		public abstract System.Int32 getHandle();
		public abstract System.Boolean getIntersectionPoint(PointXYZ p0, PointXYZ p1, System.Double p2, PointHolderXYZ p3, System.Double[] p4);
		public abstract VectorXYZ getLineDirection();
		public abstract PointXYZ getLineStartPoint();
		public abstract System.Double getMajorRadius();
		public abstract System.Int32 getMeshFactoryHandle();
		/// <summary>
		/// The refine flag is ignored; every value gives the same result as getSymmetryAxis().
		/// </summary>
		public virtual AxisXYZ getSymmetryAxis(System.Boolean refine)
		{
			AxisXYZ _return;
			_return = this.getSymmetryAxis();
			return _return;
		}
		public abstract PlaneXYZ getNormalPlane();
		/// <exception cref="com.renvonix.topology.TopologyException" />
		public abstract Sequence getOrderedTangentContinuousEdges(Sequence p0, Sequence p1);
		public abstract ISolidBody getOwningBody();
		public abstract System.Double getParam(PointXYZ p0);
		public abstract System.Double getParamAtPoint(PointXYZ p0);
		public abstract System.Double getPerimeter();
		public abstract System.String getPersistantAttributes();
		public abstract System.Int32 getPersistentID();
		public abstract PointXYZ getPoint(System.Double p0);
		public abstract PointXYZ getPointAtParam(System.Double p0);
		public abstract System.Double getRadiusRatio();
		public abstract System.Boolean getSense();
		public abstract IVertex getStart();
		public abstract System.Double getStartParam();
		public abstract PointXYZ getStartPoint();
		public abstract System.Int32 getStateID();
		public abstract System.Int32 getSubStateID();
		/// <summary>
		/// The abstract target that getSymmetryAxis(bool) forwards to.
		/// </summary>
		public abstract AxisXYZ getSymmetryAxis();
		public abstract VectorXYZ getTangent(System.Double p0);
		/// <exception cref="com.renvonix.topology.TopologyException" />
		public abstract Sequence getTangentContinuousEdges();
		public abstract System.Int32 getTimeStamp();
		public abstract ToroidXYZ getToroid();
		public abstract Sequence getVertices();
		public abstract System.Boolean hasChanged();
		public abstract System.Boolean hasEdgeReferences();
		public abstract System.Boolean hasNormalPlane();
		public abstract System.Boolean hasSymmetryAxis();
		public abstract System.Boolean hasVertices();
		public abstract System.Boolean isCircular();
		public abstract System.Boolean isClosed();
		public abstract System.Boolean isConical();
		public abstract System.Boolean isCurveClosed();
		public abstract System.Boolean isCylindrical();
		public abstract System.Boolean isElliptic();
		public abstract System.Boolean isExternalCosmeticThreadCandidate(Sequence p0, System.Boolean p1);
		public abstract System.Boolean isLayerEdge();
		public abstract System.Boolean isOnBend();
		public abstract System.Boolean isSeamEdge();
		public abstract System.Boolean isSectioned();
		public abstract System.Boolean isSpherical();
		public abstract System.Boolean isSpline();
		public abstract System.Boolean isStraight();
		public abstract System.Boolean isToroidal();
		public abstract FigureUV mapToFigureUV(PlaneXYZ p0);
		public abstract FigureXYZ mapToFigureXYZ();
		public abstract System.String rememberAutograph();
		public abstract System.String rememberAutograph(ISolidBody p0);
		public abstract void  resetTimeStamp();
		public abstract void  setIsSectioned(System.Boolean p0);
		/// <exception cref="com.renvonix.topology.TopologyException" />
		public abstract void  setPersistantAttributes(System.String p0);

		#endregion
	}
}
