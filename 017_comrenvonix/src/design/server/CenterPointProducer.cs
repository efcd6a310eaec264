using System;

using com.renvonix;
using com.renvonix.acis;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;

using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.server
{
    /// <summary>
    /// Serializable class definition for object 'CenterPointProducer' with
    /// interface 'com.renvonix.design.ICenterPointProducer'.
    /// </summary>
    [Serializable]
    public class CenterPointProducer : ReferenceGeometryProducer, ICenterPointProducer
    {
        private OperationTargetProxy edgeProxy;

        /// <summary>
        /// A point producer that creates a center point on a circle edge topology.
        /// </summary>
        public CenterPointProducer(OperationTargetProxy edgeProxy)
        {
            this.edgeProxy  = edgeProxy;
        }

        /// <summary>
        /// Return the center point of the edge.
        /// </summary>
        public override IGeometryXYZ calculateGeometry()
        {
            TransformXYZ transform = edgeProxy.getTransform();

            // The edge center is computed in the edge's own space, then moved into the assembly by
            // the proxy transform.
            return transform.transform(getEdgeProducer(edgeProxy).getCenter());
        }

        public override Sequence getAllProxies()
        {
            Array t = new Array();
            t.add(edgeProxy);
            return t;
        }

        public override string getAttributeName()
        {
            return "_CenterPointProducer";
        }

        /// <summary>
        /// Return the Sequence of all generator parameters (for the UI).
        /// </summary>
        public override Sequence getParameters()
        {
            // There are no user-editable parameters, so the list is always empty.
            Sequence tmp = new Array();
            return tmp;
        }

        /// <summary>
        /// Return the current (possibly after incremental ops and resurrections)
        /// edgeProxy for this point producer.
        /// </summary>
        public virtual OperationTargetProxy getEdgeProxy()
        {
            return edgeProxy;
        }

        /// <summary>
        /// Return the original edge topology used to create this point.
        /// It is possibly no longer valid and was not subject to transforms.
        /// Use edgeProxies for accepting/flipping operations.
        /// </summary>
        public virtual IEdge getSourceEdge()
        {            
            try
            {
                // A topology failure gives null rather than an exception.
                return getEdgeProducer(edgeProxy);
            }
            catch (TopologyException e)
            {
                return null;
            }
        }

        /// <summary>
        /// Get the edgeMember. (IEdgeProxy)
        /// </summary>
        /// <returns> The edgeMember</returns>
        public virtual IMember getEdgeMember()
        {
          return edgeProxy.getMemberOriginal();
        }
    }
}
