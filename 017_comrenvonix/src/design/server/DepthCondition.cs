/*
 * Adds a stored depth parameter to a boundary condition. The magnitude of that depth is reported
 * as the actual depth, and a nonzero depth counts as valid.
 */
using System;

using com.renvonix;
using com.renvonix.design;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.utils;

namespace com.renvonix.design.server
{
    /// <summary>
    /// A boundary condition that has a depth associated with it
    /// </summary>
    public abstract class DepthCondition : BoundaryCondition
    {
        private DoubleParameter depth;

        public DepthCondition(DesignWorkspace designWorkspace,
                              IPointProducerXYZ rootPointProducer,
                              IVectorProducerXYZ directionProducer,
                              DoubleParameter depth,
                              bool isDepthNegative)
            : base(designWorkspace, rootPointProducer, directionProducer, isDepthNegative)
        {
            this.depth = depth;
        }

        public sealed override double getActualDepth()
        {
            // The sign is dropped because direction is handled by isDepthNegative, so a depth of
            // -5 gives 5. A null depth gives Java's Double.MIN_VALUE, the smallest positive
            // double.
            double actualDepth = java.lang.Math.abs((depth == null) ?
                                                    java.lang.Double.MIN_VALUE : depth.getDoubleValue());
            return actualDepth;
        }

        public override bool isValid()
        {
            // A zero depth is invalid. Unlike getActualDepth, this reads the parameter directly,
            // so depth must be set.
            return (java.lang.Math.abs(depth.getDoubleValue()) > java.lang.Double.MIN_VALUE);
        }

        public override DoubleParameter getDepthLocal()
        {
            return depth;
        }

        public virtual DoubleParameter getDepthCopy()
        {
            return depth.copy();
        }
    }
}
