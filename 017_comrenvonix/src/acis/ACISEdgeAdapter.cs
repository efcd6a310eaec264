using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.fenvovio.jgl;

namespace com.renvonix.acis
{
	/// <summary>
	/// An edge of a part in the ACIS kernel: its identity (autograph, state, time stamp,
	/// attributes) and its neighbours (faces, vertices, coedges, tangent edges) come from the
	/// kernel through ACISEntityAdapter's entity queries; one adapter is kept per handle.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/acis/IACISEntityAdapter;")]
	public class ACISEdgeAdapter : Edge, IACISEntityAdapter
	{
		private ACISPartAdapter part;
		private ACISSurfaceBodyAdapter surfaceBody;
		private int edge;
		[NonSerialized]
		private int timeStamp = -1;
		[NonSerialized]
		private bool sectioned;

		protected ACISEdgeAdapter(ACISPartAdapter part, int edge)
		{
			this.part = part;
			this.edge = edge;
		}

		[JavaFlags(8)]
		public static ACISEdgeAdapter newInstance(ACISPartAdapter part, int edge)
		{
			return newInstance(part, edge, true);
		}

		/// <summary>With addToPart false the adapter is not kept, so later lookups make a new one.</summary>
		[JavaFlags(8)]
		public static ACISEdgeAdapter newInstance(ACISPartAdapter part, int edge, bool addToPart)
		{
			ACISEdgeAdapter adapter = part != null ? part.findEdge(edge) : null;
			if (adapter == null && edge != 0)
			{
				adapter = new ACISEdgeAdapter(part, edge);
				if (addToPart && part != null)
				{
					part.addEdge(adapter);
				}
			}
			return adapter;
		}

		[JavaFlags(8)]
		public static ACISEdgeAdapter newInstance(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int edge)
		{
			ACISEdgeAdapter adapter = newInstance(part, edge);
			if (adapter != null)
			{
				adapter.surfaceBody = surfaceBody;
			}
			return adapter;
		}

		[JavaFlags(8)]
		public static ACISEdgeAdapter newInstance(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int edge, bool addToPart, int timeStamp)
		{
			ACISEdgeAdapter adapter = newInstance(part, edge, addToPart);
			if (adapter != null)
			{
				adapter.surfaceBody = surfaceBody;
				adapter.timeStamp = timeStamp;
			}
			return adapter;
		}

		public virtual ACISPartAdapter getPart()
		{
			return part;
		}

		public override bool Equals(object @object)
		{
			return @object is IACISEntityAdapter && edge == @object.GetHashCode();
		}

		public override int GetHashCode()
		{
			return edge;
		}

		public override bool belongsToSurface()
		{
			return surfaceBody != null;
		}

		public override void check(System.Int32 p0, Sequence p1, CheckTopologyDescription p2)
		{
			ACISEntityAdapter.checkEntity(part, edge, p0, p1, p2);
		}

		public override void checkIntegrity()
		{
			
		}

		public override VectorXYZ[] getAdjactiveDirections()
		{
			return null;
		}

		public override com.renvonix.design.SeamData getAllSeamEdges()
		{
			return null;
		}

		public override System.Double[] getArcData()
		{
			return null;
		}

		public override System.String getAutograph()
		{
			return ACISEntityAdapter.getAutographForEntity(part, edge);
		}

		public override System.String getAutographUsingSMOpcode(System.Int32 p0)
		{
			return ACISEntityAdapter.getAutographForEntityWithSMOpcode(part, edge, p0);
		}

		/// <summary>The line of a straight edge, from its start towards its end.</summary>
		public override AxisXYZ getAxis()
		{
			return isStraight() ? new AxisXYZ(getStartPoint(), getEndPoint()) : null;
		}

		public override void getBsplineCurveData(com.ms.com.SafeArray p0, com.ms.com.SafeArray p1, com.ms.com.SafeArray p2)
		{
			
		}

		public override void getBsplineCurveDefinition(System.Int32[] p0, System.Int32[] p1, System.Int32[] p2, System.Boolean[] p3, System.Boolean[] p4, System.Boolean[] p5, System.Boolean[] p6)
		{
			
		}

		public override PointXYZ getCenter()
		{
			return null;
		}

		public override VectorXYZ getCircleAxis()
		{
			return null;
		}

		public override IEdgeReference getCoedgeByFace(IFace p0)
		{
			return null;
		}

		public override VectorXYZ getCoedgeDirection(System.Int32 p0)
		{
			return null;
		}

		public override PointXYZ getCoedgeEndPoint(System.Int32 p0)
		{
			return null;
		}

		public override PointXYZ getCoedgeStartPoint(System.Int32 p0)
		{
			return null;
		}

		public override AxisXYZ getCoedgeStartTangent(System.Int32 p0)
		{
			return null;
		}

		public override AxisXYZ getCoedgeStartTangent(System.Int32 p0, System.Boolean p1)
		{
			return null;
		}

		public override ConeXYZ getCone()
		{
			return null;
		}

		public override VectorXYZ getCurvature(System.Double p0)
		{
			return null;
		}

		public override ICurve getCurve()
		{
			return null;
		}

		public override void getCurveParameterExtents(System.Double[] p0, System.Double[] p1)
		{
			
		}

		/// <summary>A straight edge's unit direction, start to end.</summary>
		public override VectorXYZ getDirection()
		{
			AxisXYZ axis = getAxis();
			return axis == null ? null : axis.direction.normalize();
		}

		public override System.Double getDistance(TransformXYZ p0, ITopologyObject p1, TransformXYZ p2, PointXYZ[] p3, PointXYZ[] p4)
		{
			return ACISEntityAdapter.getDistanceForEntity(this, p0, p1, p2, p3, p4);
		}

		public override void getEdgeParameterExtents(System.Double[] p0, System.Double[] p1)
		{
			
		}

		public override Sequence getEdgeReferences()
		{
			return ACISEntityAdapter.getCoedgesForEntity(part, surfaceBody, edge);
		}

		public override IVertex getEnd()
		{
			Sequence edgeVertices = getVertices();
			return edgeVertices.size() > 0 ? (IVertex) edgeVertices.at(edgeVertices.size() - 1) : null;
		}

		public override System.Double getEndParam()
		{
			return 0;
		}

		public override PointXYZ getEndPoint()
		{
			IVertex end = getEnd();
			return end != null ? end.getPoint() : null;
		}

		public override ExtentXYZ getExtents()
		{
			return ACISEntityAdapter.getExtentsForEntity(part, edge);
		}

		public override Sequence getFaces()
		{
			return ACISEntityAdapter.getFacesForEntity(part, surfaceBody, edge);
		}

		public override Sequence getFacesForStateIDs(Sequence p0)
		{
			return ACISEntityAdapter.getFacesForEntityStateIDs(part, surfaceBody, p0, edge);
		}

		public override System.String getFullAutograph()
		{
			return ACISEntityAdapter.getFullAutographForEntity(part, edge);
		}

		public override System.Int32 getHandle()
		{
			return edge;
		}

		public override System.Boolean getIntersectionPoint(PointXYZ p0, PointXYZ p1, System.Double p2, PointHolderXYZ p3, System.Double[] p4)
		{
			return false;
		}

		public override VectorXYZ getLineDirection()
		{
			return null;
		}

		public override PointXYZ getLineStartPoint()
		{
			return null;
		}

		public override System.Double getMajorRadius()
		{
			return 0;
		}

		public override System.Int32 getMeshFactoryHandle()
		{
			return part.getRenvonixMeshFactoryHandle();
		}

		public override PlaneXYZ getNormalPlane()
		{
			return null;
		}

		public override Sequence getOrderedTangentContinuousEdges(Sequence p0, Sequence p1)
		{
			// The kernel stand-in orders no chains of tangent edges: the chain is this edge alone,
			// not reversed, with its length.
			p0.add(java.lang.Boolean.FALSE);
			p1.add(new java.lang.Double(getPerimeter()));
			return new com.fenvovio.jgl.Array(new object[] { this });
		}

		public override ISolidBody getOwningBody()
		{
			return surfaceBody != null ? (ISolidBody) surfaceBody : ACISEntityAdapter.getBodyForEntity(part, edge);
		}

		public override System.Double getParam(PointXYZ p0)
		{
			return 0;
		}

		public override System.Double getParamAtPoint(PointXYZ p0)
		{
			return 0;
		}

		public override System.Double getPerimeter()
		{
			return ACISPackage.getSingleton().getContext().edgeGetPerimeter(edge);
		}

		public override System.String getPersistantAttributes()
		{
			return ACISEntityAdapter.getPersistantAttributesForEntity(part, edge);
		}

		public override System.Int32 getPersistentID()
		{
			return part.getPart().entityGetPersistentID(edge);
		}

		public override PointXYZ getPoint(System.Double p0)
		{
			return null;
		}

		public override PointXYZ getPointAtParam(System.Double p0)
		{
			return null;
		}

		public override System.Double getRadiusRatio()
		{
			return 0;
		}

		public override System.Boolean getSense()
		{
			return false;
		}

		public override IVertex getStart()
		{
			Sequence edgeVertices = getVertices();
			return edgeVertices.size() > 0 ? (IVertex) edgeVertices.at(0) : null;
		}

		public override System.Double getStartParam()
		{
			return 0;
		}

		public override PointXYZ getStartPoint()
		{
			IVertex start = getStart();
			return start != null ? start.getPoint() : null;
		}

		public override System.Int32 getStateID()
		{
			int stateID = surfaceBody != null ? surfaceBody.getStateID() : -1;
			return stateID >= 0 ? stateID : ACISEntityAdapter.getStateIDForEntity(part, edge);
		}

		public override System.Int32 getSubStateID()
		{
			return 0;
		}

		public override AxisXYZ getSymmetryAxis()
		{
			return null;
		}

		public override VectorXYZ getTangent(System.Double p0)
		{
			return null;
		}

		public override Sequence getTangentContinuousEdges()
		{
			Sequence tangentEdges = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator iterator = ACISEntityAdapter.getTangentEdgesForEntity(part, surfaceBody, edge).start();
			while (!iterator.atEnd())
			{
				tangentEdges.add(iterator.@get());
				iterator.advance();
			}
			return tangentEdges;
		}

		public override System.Int32 getTimeStamp()
		{
			if (timeStamp == -1)
			{
				timeStamp = ACISEntityAdapter.getTimeStampForEntity(part, edge);
			}
			return timeStamp;
		}

		public override ToroidXYZ getToroid()
		{
			return null;
		}

		public override Sequence getVertices()
		{
			return ACISEntityAdapter.getVerticesForEntity(part, surfaceBody, edge);
		}

		public override System.Boolean hasChanged()
		{
			return timeStamp != -1 && timeStamp != ACISEntityAdapter.getTimeStampForEntity(part, edge);
		}

		public override System.Boolean hasEdgeReferences()
		{
			return getEdgeReferences().size() > 0;
		}

		public override System.Boolean hasNormalPlane()
		{
			return false;
		}

		public override System.Boolean hasSymmetryAxis()
		{
			return false;
		}

		public override System.Boolean hasVertices()
		{
			return getVertices().size() > 0;
		}

		public override System.Boolean isCircular()
		{
			return false;
		}

		public override System.Boolean isClosed()
		{
			IVertex start = getStart();
			return start != null && start == getEnd();
		}

		public override System.Boolean isConical()
		{
			return false;
		}

		public override System.Boolean isCurveClosed()
		{
			return false;
		}

		public override System.Boolean isCylindrical()
		{
			return false;
		}

		public override System.Boolean isElliptic()
		{
			return false;
		}

		public override System.Boolean isExternalCosmeticThreadCandidate(Sequence p0, System.Boolean p1)
		{
			return false;
		}

		/// <summary>An edge of a sheet-metal layer face.</summary>
		public override System.Boolean isLayerEdge()
		{
			for (ForwardIterator faces = getFaces().start(); !faces.atEnd(); )
				if (((IFace) faces.nextElement()).isLayerFace())
					return true;
			return false;
		}

		public override System.Boolean isOnBend()
		{
			return false;
		}

		public override System.Boolean isSeamEdge()
		{
			return false;
		}

		public override System.Boolean isSectioned()
		{
			return sectioned;
		}

		public override System.Boolean isSpherical()
		{
			return false;
		}

		public override System.Boolean isSpline()
		{
			return false;
		}

		/// <summary>An open edge as long as the line between its ends.</summary>
		public override System.Boolean isStraight()
		{
			PointXYZ start = getStartPoint(), end = getEndPoint();
			double perimeter = getPerimeter();
			return start != null && end != null && !start.Equals(end) && System.Math.Abs(perimeter - start.distance(end)) <= 1E-09 * (1 + perimeter);
		}

		public override System.Boolean isToroidal()
		{
			return false;
		}

		public override FigureUV mapToFigureUV(PlaneXYZ p0)
		{
			return null;
		}

		public override FigureXYZ mapToFigureXYZ()
		{
			return null;
		}

		public override System.String rememberAutograph()
		{
			return ACISEntityAdapter.rememberAutographForEntity(part, edge, null);
		}

		public override System.String rememberAutograph(ISolidBody p0)
		{
			return ACISEntityAdapter.rememberAutographForEntity(part, edge, p0);
		}

		public override void resetTimeStamp()
		{
			timeStamp = -1;
		}

		public override void setIsSectioned(System.Boolean p0)
		{
			sectioned = p0;
		}

		public override void setPersistantAttributes(System.String p0)
		{
			ACISEntityAdapter.setPersistantAttributesForEntity(part, edge, p0);
		}
	}
}
