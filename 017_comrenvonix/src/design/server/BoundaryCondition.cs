/*
 * Gives a feature boundary a root point and a direction, both read on demand from producer objects
 * and cached in non-serialized fields. When no value is available, it falls back to the origin and
 * to the unit X normal. A depth flag reverses the direction on read, and subclasses supply depth,
 * validity and a transformed copy. The three-argument copyTransform wraps that copy and tags it as
 * a geometry-pattern instance that carries its transform. For direction producers backed by
 * topology or an axis, the owning design member or the resolved workspace target is found through
 * the producer's proxy.
 */
using System;

using com.renvonix;
using com.renvonix.acis;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.executive;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.utils;

namespace com.renvonix.design.server
{
    /// <summary>
    /// Class definition for object 'BoundaryCondition' with
    /// interface 'com.renvonix.design.IBoundaryCondition'.
    /// </summary>
    public abstract class BoundaryCondition : DesignComponent, IBoundaryCondition
    {
        private IPointProducerXYZ rootPointProducer;
        private IVectorProducerXYZ directionProducer;
        
        /// <summary>
        /// If true, the direction from the directionProducer is reversed before it is returned.
        /// </summary>
        private bool isDepthNegative = false;

        /// <summary>
        /// Holds the last vector read from directionProducer. Because the field is [NonSerialized],
        /// it is empty after deserialization until getDirection asks the producer again.
        /// </summary>
        [NonSerialized]
        private VectorXYZ direction;
        [NonSerialized]
        private PointXYZ rootPoint;

        /// <summary>
        /// The pattern-instance marker and its transform are set only through the three-argument
        /// copyTransform or the setters below. They are not serialized, so a deserialized object
        /// reads as a non-instance with a null transform.
        /// </summary>
        [NonSerialized]
        private bool isGeometryPatternInstance = false;
        [NonSerialized]
        private TransformXYZ geometryPatternTransform = null;

        public BoundaryCondition(DesignWorkspace designWorkspace,
                                 IPointProducerXYZ rootPointProducer,
                                 IVectorProducerXYZ directionProducer,
                                 bool isDepthNegative)
            : base(designWorkspace)
        {
            // Both setters also clear the matching cached value, so a newly assigned producer
            // never serves a point or vector left over from the previous one.
            setRootPointProducer(rootPointProducer);
            setDirectionProducer(directionProducer);
            
            this.isDepthNegative = isDepthNegative;
        }

        public abstract IBoundaryCondition copyTransform(TransformXYZ transform, bool keepProducers);

        public abstract double getActualDepth();

        public abstract bool isValid();

        /// <summary>
        /// Delegates to the subclass copy. When isGeometryPatternInstance is true, the result must
        /// be a BoundaryCondition or the cast throws. A null copy is returned untouched.
        /// </summary>
        public virtual IBoundaryCondition copyTransform(TransformXYZ transform, bool keepProducers, bool isGeometryPatternInstance)
        {
            IBoundaryCondition result = copyTransform(transform, keepProducers);
            if (result != null)
            {
                if (isGeometryPatternInstance)
                {
                    BoundaryCondition instance = (BoundaryCondition)result;
                    instance.setGeometryPatternInstanceTrue();
                    instance.setGeometryPatternTransform(transform);
                }
            }
            return result;
        }

        public IDoubleParameter getDepth()
        {
            return getDepthLocal();
        }

        public VectorXYZ getDirection()
        {
            VectorXYZ result;
            if (directionProducer != null)
            {
                // The producer is asked on every call, so the cache only matters when no producer
                // is set. Since setDirectionProducer clears the cache, a null producer leads to
                // the default.
                direction = directionProducer.getVector();
            }
            if (direction == null)
            {
                result = VectorXYZ.UNIT_NORMAL_X;
            }
            else if (!isDepthNegative)
            {
                result = direction;
            }
            else
            {
                // With isDepthNegative set, a producer vector (1,0,0) comes back as (-1,0,0). The
                // UNIT_NORMAL_X fallback is taken in the first branch and is never negated.
                result = direction.negate();
            }
            return result;
        }

        public IVectorProducerXYZ getDirectionProducer()
        {
            return directionProducer;
        }

        public PointXYZ getRootPoint()
        {
            if (rootPointProducer != null)
            {
                // Unlike the direction, the root point is never affected by isDepthNegative. With
                // no producer and no cached point, the origin is returned.
                rootPoint = rootPointProducer.getPoint();
            }
            PointXYZ result;
            if (rootPoint == null)
            {
                result = PointXYZ.ORIGIN_XYZ;
            }
            else
            {
                result = rootPoint;
            }
            return result;
        }

        public IPointProducerXYZ getRootPointProducer()
        {
            return rootPointProducer;
        }

        public void setDirectionProducer(IVectorProducerXYZ directionProducer)
        {
            this.directionProducer = directionProducer;
            this.direction = null;
        }

        public void setRootPointProducer(IPointProducerXYZ rootPointProducer)
        {
            this.rootPointProducer = rootPointProducer;
            this.rootPoint = null;
        }

        public virtual DoubleParameter getDepthLocal()
        {
            return null;
        }

        public virtual OperationTargetProxy getTargetTopologyProxy()
        {
            return null;
        }

        public virtual void changeIsDepthNegativeFlag()
        {
            bool ON = true;
            // XOR with true toggles the flag, so false becomes true and true becomes false. The
            // next getDirection call reflects the change.
            isDepthNegative ^= ON;
        }

        public virtual bool getIsDepthNegative()
        {
            return isDepthNegative;
        }

        public virtual void setIsDepthNegative(bool isDepthNegative)
        {
            this.isDepthNegative = isDepthNegative;
        }

        public virtual IDesignMember getDirectionMember()
        {
            IDesignMember result = null;
            OperationTargetProxy proxy = null;

            // Only these two producer types expose a proxy. Any other producer, or a null one,
            // leaves the proxy null, and the method returns null.
            if (directionProducer is TopologyDirectionProducer)
            {
                TopologyDirectionProducer producer = (TopologyDirectionProducer)directionProducer;
                proxy = producer.getTopoProxy();
            }
            else if (directionProducer is AxisDirectionProducer)
            {
                AxisDirectionProducer producer = (AxisDirectionProducer)directionProducer;
                proxy = producer.getAxisProxy();
            }

            if (proxy != null)
            {
                result = proxy.getMemberOriginal();
            }
            return result;
        }

        public virtual IRemote getDirectionTarget()
        {
            IRemote result = null;
            OperationTargetProxy proxy = null;

            if (directionProducer is TopologyDirectionProducer)
            {
                TopologyDirectionProducer producer = (TopologyDirectionProducer)directionProducer;
                proxy = producer.getTopoProxy();
            }
            else if (directionProducer is AxisDirectionProducer)
            {
                AxisDirectionProducer producer = (AxisDirectionProducer)directionProducer;
                proxy = producer.getAxisProxy();
            }

            if (proxy != null)
            {
                // Uses the same producer dispatch as getDirectionMember, but resolves the proxy
                // against this component's workspace instead of returning the original member.
                result = proxy.findSimpleTarget(getWorkspace());
            }
            return result;
        }

        public virtual bool getIsGeometryPatternInstance()
        {
            return isGeometryPatternInstance;
        }

        public virtual void setGeometryPatternInstanceTrue()
        {
            isGeometryPatternInstance = true;
        }

        public virtual TransformXYZ getGeometryPatternTransform()
        {
            return geometryPatternTransform;
        }

        public virtual void setGeometryPatternTransform(TransformXYZ value)
        {
            geometryPatternTransform = value;
        }
    }
}
