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
    /// <summary>
    /// A reference point placed along an edge at a ratio between its start and end points.
    /// </summary>
    [Serializable, JavaInterfaces("2;com/renvonix/design/IAlongEdgePointProducer;com/renvonix/geometry/IPointProducerXYZ;")]
    public class AlongEdgePointProducer : ReferenceGeometryProducer, IAlongEdgePointProducer, IPointProducerXYZ
    {
        public AlongEdgePointProducer(OperationTargetProxy edgeProxy, double ratio)
            : base()
        {
            this.edgeProxy = edgeProxy;
            this.ratio = ratio;
        }
      
        /// <summary>
        /// Interpolates linearly between the transformed start and end points. A ratio of 0 gives
        /// the start point, 1 gives the end point and 0.5 gives the midpoint. The ratio is not
        /// clamped.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public virtual PointXYZ getPoint()
        {
            // Both end points are brought into the proxy's transform before interpolating.
            TransformXYZ transform = edgeProxy.getTransform();
            PointXYZ pt1 = transform.transform(getEdgeProducer(edgeProxy).getStartPoint());
            PointXYZ pt2 = transform.transform(getEdgeProducer(edgeProxy).getEndPoint());
            PointXYZ pt = pt1.@add((pt2.subtract(pt1)).scale(ratio));
            return pt;
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override IGeometryXYZ calculateGeometry()
        {
            IGeometryXYZ geometry = getPoint();
            return geometry;
        }

        public override Sequence getAllProxies()
        {
            com.fenvovio.jgl.Array proxies = new com.fenvovio.jgl.Array();
            proxies.@add(edgeProxy);
            Sequence result = proxies;
            return result;
        }

        public override string getAttributeName()
        {
            string attributeName = "_AlongEdgePointProducer";
            return attributeName;
        }

        /// <summary>
        /// The producer has no parameters; the ratio is not listed among them.
        /// </summary>
        public override Sequence getParameters()
        {
            Sequence parameters = new com.fenvovio.jgl.Array();
            return parameters;
        }
      
        public virtual OperationTargetProxy getEdgeProxy()
        {
            OperationTargetProxy result = edgeProxy;
            return result;
        }
      
        public virtual double getRatio()
        {
            double result = ratio;
            return result;
        }
      
        /// <summary>
        /// A TopologyException while resolving the edge gives null instead of propagating.
        /// </summary>
        public virtual IEdge getSourceEdge()
        {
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
            IMember result = edgeProxy.getMemberOriginal();
            return result;
        }
      
        private OperationTargetProxy edgeProxy;
      
        private double ratio;
    }
}
