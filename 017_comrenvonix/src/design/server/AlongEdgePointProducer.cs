/*
 * Produces a point on the straight line between an edge's start and end points, at a fixed ratio
 * along it, in the frame given by the edge proxy's transform. The edge proxy is the only proxy
 * this producer reports, and it has no parameters.
 */
using System;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using java.lang;

namespace com.renvonix.design.server
{
    [Serializable, JavaInterfaces("2;com/renvonix/design/IAlongEdgePointProducer;com/renvonix/geometry/IPointProducerXYZ;")]
    public class AlongEdgePointProducer : ReferenceGeometryProducer, IAlongEdgePointProducer, IPointProducerXYZ
    {
        public AlongEdgePointProducer(OperationTargetProxy edgeProxy, double ratio)
            : base()
        {
            this.edgeProxy = edgeProxy;
            this.ratio = ratio;
        }
      
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public virtual PointXYZ getPoint()
        {
            TransformXYZ transform = edgeProxy.getTransform();
            // Only the edge's end points are used, so the result lies on the chord between them
            // rather than on the edge's curve.
            PointXYZ pt1 = transform.transform(getEdgeProducer(edgeProxy).getStartPoint());
            PointXYZ pt2 = transform.transform(getEdgeProducer(edgeProxy).getEndPoint());
            // The point is start + (end − start) × ratio, taken after both ends are transformed.
            // Start (0,0,0), end (10,0,0) and ratio 0.25 give (2.5,0,0). Ratios outside 0 to 1
            // give points beyond the ends.
            return pt1.@add((pt2.subtract(pt1)).scale(ratio));
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override IGeometryXYZ calculateGeometry()
        {
            return getPoint();
        }

        public override Sequence getAllProxies()
        {
            com.fenvovio.jgl.Array proxies = new com.fenvovio.jgl.Array();
            proxies.@add(edgeProxy);
            return proxies;
        }

        public override string getAttributeName()
        {
            return "_AlongEdgePointProducer";
        }

        public override Sequence getParameters()
        {
            return new com.fenvovio.jgl.Array();
        }
      
        public virtual OperationTargetProxy getEdgeProxy()
        {
            return edgeProxy;
        }
      
        public virtual double getRatio()
        {
            return ratio;
        }
      
        public virtual IEdge getSourceEdge()
        {
            // A TopologyException while resolving the edge is turned into a null result instead of
            // propagating.
            try
            {
                return getEdgeProducer(edgeProxy);
            }
            catch(TopologyException e)
            {
                return null;
            }
        }
      
        public virtual IMember getEdgeMember()
        {
            return edgeProxy.getMemberOriginal();
        }
      
        private OperationTargetProxy edgeProxy;
      
        private double ratio;
    }
}
