/*
 * Builds a plane at the middle of an edge, using the first layer face that touches it. The plane
 * passes through the midpoint of the edge's end points, takes that face's normal there and uses
 * the edge direction as its third input. It returns null if the edge lookup throws
 * TopologyException or no layer face exists.
 */
using System;
using com;
using com.renvonix.acis;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.fenvovio.jgl;
using java.io;
using java.lang;
using java.util;
namespace com.renvonix.design.server{[Serializable]
public class EdgePlaneProducer : DesignComponent, IEdgePlaneProducer
{
	public OperationTargetProxy edgeProxy;

	public EdgePlaneProducer(DesignWorkspace workspace, OperationTargetProxy edgeProxy)
		: base(workspace)
	{
		this.edgeProxy = edgeProxy;
	}

	public virtual PlaneXYZ getPlane()
	{
		IEdge edge = null;
		try
		{
			edge = (IEdge)edgeProxy.findTopologyTarget(getWorkspace());
		}
		catch (TopologyException)
		{
			return null;
		}
		Sequence faces = edge.getFaces();
		IFace face = null;
		ForwardIterator iterator = faces.start();
		// Faces are scanned in sequence order, and the first layer face found is used.
		while (!iterator.atEnd())
		{
			IFace face2 = (IFace)iterator.nextElement();
			if (face2.isLayerFace())
			{
				face = face2;
				break;
			}
		}
		if (face == null)
		{
			return null;
		}
		// Midpoint of the start and end points: (0,0,0) and (4,2,0) give (2,1,0). On a curved edge
		// this point need not lie on the edge.
		PointXYZ pointXYZ = edge.getStartPoint().add(edge.getEndPoint()).divide(2.0);
		VectorXYZ normal = face.findPointNormal(pointXYZ);
		return new PlaneXYZ(pointXYZ, normal, edge.getDirection());
	}

	public virtual OperationTargetProxy getEdgeProxy()
	{
		return edgeProxy;
	}
}
}
