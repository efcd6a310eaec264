using System;

using com.renvonix;
using com.renvonix.acis;
using com.renvonix.design;
using com.renvonix.design.ops;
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
    /// Serializable class definition for object 'CylinderFaceAxisProducer' with
    /// interface 'com.renvonix.design.ICylinderFaceAxisProducer'.
    /// </summary>
    [Serializable]
    public class CylinderFaceAxisProducer : ReferenceGeometryProducer, ICylinderFaceAxisProducer
    {
        private OperationTargetProxy faceProxy;

        // expand the line to be visible when transformed later
        private readonly double EXPAND_RATIO = 1.3;

        /// <summary>
        /// An axis producer that creates an axis topology on a cylindrical face.
        /// The returned line is extended at each end by 30 percent of the length covered
        /// by the face to allow it to be visible when selecting and dragging on it.
        /// </summary>
        public CylinderFaceAxisProducer(OperationTargetProxy faceProxy)
        {
            this.faceProxy  = faceProxy;
        }

        /// <summary>
        /// Return the symmetry axis of the face.
        /// </summary>
        public override IGeometryXYZ calculateGeometry()
        {
            IGeometryXYZ tmpCreateAxis = faceProxy.getTransform().transform(getFaceProducer(faceProxy).getSymmetryAxis());

            return tmpCreateAxis;
        }

        /// <summary>
        /// Create a line from the intersection of the symmetry axis with the extents of the
        /// face topology, extended at both ends.
        /// </summary>
        public override LineXYZ getLine()
        {
            try
            {
                IFace face = getFaceProducer(faceProxy);
                AxisXYZ axis = face.getSymmetryAxis();
                // Null intersections mean the axis misses the face extents, and then no line is
                // made.
                PointXYZ[] extents = face.getExtents().getIntersections(axis);
                if (extents != null)
                {
                    // The end points are moved into assembly space first, so the 30% extension
                    // uses the transformed length.
                    extents[0] = faceProxy.getTransform().transform(extents[0]);
                    extents[1] = faceProxy.getTransform().transform(extents[1]);

                    // Each end is extended by 30% of the span. A span of 10 gives a line of length
                    // 16.
                    double distance = (extents[0].distance(extents[1]) * (EXPAND_RATIO - 1.0));
                    VectorXYZ direction = faceProxy.getTransform().transform(axis).direction;

                    // The direction is turned to point from extents[0] toward extents[1], so each
                    // end moves outward instead of the line shrinking.
                    if (direction.dotProduct(extents[1].subtract(extents[0]).asVector()) < 0)
                    {
                        direction = direction.negate();
                    }

                    direction = direction.normalize().scale(distance);
                    return new LineXYZ(extents[0].subtract(direction.asPoint()), extents[1].add(direction.asPoint()));
                }

                return null;
            }
            catch (TopologyException e)
            {
                //BE VERY WARY about this punting.
                return null;
            }
        }

        public override Sequence getAllProxies()
        {
            Array t = new Array();
            t.add(faceProxy);
            return t;
        }

        public override string getAttributeName()
        {
            return "_CylinderFaceAxisProducer";
        }

        /// <summary>
        /// Return the Sequence of all generator parameters (for the UI).
        /// </summary>
        public override Sequence getParameters()
        {
            Sequence tmp = new Array();
            return tmp;
        }

        /// <summary>
        /// Return the current (possibly after incremental ops and resurrections)
        /// faceProxy for this axis producer.
        /// </summary>
        public virtual OperationTargetProxy getFaceProxy()
        {
            return faceProxy;
        }

        /// <summary>
        /// Return the original face topology used to create this axis.
        /// It is possibly no longer valid and was not subject to transforms.
        /// Use faceProxies for accepting/flipping operations.
        /// </summary>
        public virtual IFace getSourceFace()
        {
            try
            {
                return getFaceProducer(faceProxy);
            }
            catch (TopologyException e)
            {
                return null;
            }
        }

        /// <summary>
        /// Get the faceMember. (IFaceProxy)
        /// </summary>
        /// <returns> The faceMember</returns>
        public virtual IMember getFaceMember()
        {
            return faceProxy.getMemberOriginal();
        }
    }
}
