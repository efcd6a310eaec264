/*
 * Read-only view of one topological edge: its curve, end points and vertices, and the directions,
 * tangents and curvature along it. The same edge also answers per face through its coedges, and
 * through its edge references. Many queries return several values, so callers pass in arrays or
 * holder objects that the call fills. Parameter-based lookups (getParam/getPoint,
 * getParamAtPoint/getPointAtParam) rely on the ranges reported by the extents methods.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.design;
using com.ms.com;
using com.renvonix.utils;

namespace com.renvonix.topology
{
	[JavaInterface]
	[JavaInterfaces("5;com/renvonix/topology/ITopologyObject;com/renvonix/topology/IGeometrySource;com/renvonix/topology/IFaceSource;com/renvonix/geometry/IRemoteAxisProducerXYZ;com/renvonix/utils/IHandleMeshProducer;")]
	public interface IEdge : ITopologyObject, IGeometrySource, IFaceSource, IRemoteAxisProducerXYZ, IHandleMeshProducer
	{
		ICurve getCurve();
		
		Sequence getEdgeReferences();
		
		FigureUV mapToFigureUV(PlaneXYZ plane);
		
		FigureXYZ mapToFigureXYZ();
		
		SeamData getAllSeamEdges();
		
		ExtentXYZ getExtents();
		
		PointXYZ getEndPoint();
		
		PointXYZ getStartPoint();
		
		/// <summary>
		/// Here face is an int index, while getCoedgeByFace takes an IFace object; the coedge
		/// answers can differ from getStartPoint and getEndPoint by direction.
		/// </summary>
		PointXYZ getCoedgeStartPoint(int face);
		
		PointXYZ getCoedgeEndPoint(int face);
		
		AxisXYZ getCoedgeStartTangent(int face);
		
		/// <summary>
		/// Setting getEndTangent to true asks for the tangent at the coedge's end instead of its
		/// start.
		/// </summary>
		AxisXYZ getCoedgeStartTangent(int face, bool getEndTangent);
		
		IEdgeReference getCoedgeByFace(IFace face);
		
		/// <summary>
		/// The boolean result reports a hit; the point goes into hitPointHolder and its curve
		/// parameter into hitParameter[0], so the caller must allocate both.
		/// </summary>
		bool getIntersectionPoint(PointXYZ rayOrigin, PointXYZ rayEnd, double tolerance, PointHolderXYZ hitPointHolder, double[] hitParameter);
		
		Sequence getVertices();
		
		bool hasChanged();
		
		bool hasEdgeReferences();
		
		bool hasVertices();
		
		bool isStraight();
		
		bool isClosed();
		
		bool isElliptic();
		
		bool isSpline();
		
		double getPerimeter();
		
		VectorXYZ getDirection();
		
		VectorXYZ getCoedgeDirection(int face);
		
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		VectorXYZ[] getAdjactiveDirections();
		
		/// <summary>
		/// The caller passes in flipDirections and lengths, which are filled in alongside the
		/// returned ordered edges.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		Sequence getOrderedTangentContinuousEdges(Sequence flipDirections, Sequence lengths);
		
		double getParam(PointXYZ point);
		
		PointXYZ getPoint(double parameter);
		
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		Sequence getTangentContinuousEdges();
		
		IVertex getStart();
		
		bool getSense();
		
		IVertex getEnd();
		
		bool isLayerEdge();
		
		bool isOnBend();
		
		bool isSeamEdge();
		
		bool isExternalCosmeticThreadCandidate(Sequence geometryData, bool withoutHistory);
		
		ISolidBody getOwningBody();
		
		String getAutographUsingSMOpcode(int nSMOpCode);
		
		/// <summary>
		/// Each array argument is an output slot of at least one element; callers read element 0
		/// after the call.
		/// </summary>
		void getBsplineCurveDefinition(int[] order, int[] numPoles, int[] numKnots, bool[] isRational, bool[] isClosed, bool[] isPeriodic, bool[] isPlanar);
		
		/// <summary>
		/// Poles, knots and weights are written into caller-supplied SafeArrays, sized from the
		/// counts that getBsplineCurveDefinition reports.
		/// </summary>
		void getBsplineCurveData(SafeArray pPoles, SafeArray knotVector, SafeArray pWeights);
		
		VectorXYZ getCurvature(double param);
		
		VectorXYZ getTangent(double param);
		
		/// <summary>
		/// The edge range goes into uMin[0] and uMax[0]; getCurveParameterExtents gives the range
		/// of the curve, which may be wider.
		/// </summary>
		void getEdgeParameterExtents(double[] uMin, double[] uMax);
		
		void getCurveParameterExtents(double[] uMin, double[] uMax);
		
		VectorXYZ getCircleAxis();
		
		PointXYZ getLineStartPoint();
		
		VectorXYZ getLineDirection();
		
		double[] getArcData();
		
		double getParamAtPoint(PointXYZ point);
		
		PointXYZ getPointAtParam(double parameter);
		
		double getStartParam();
		
		double getEndParam();
		
		bool isCurveClosed();
	}
}
