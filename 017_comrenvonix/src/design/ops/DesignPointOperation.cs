/*
 * Wraps one design point as a geometry operation, so the point is rebuilt, named and parameterised
 * through the operation list. The constructor links the point back to this operation and, for an
 * associated point, keeps the geometry producer it held at that moment. updateGeometry gives that
 * saved producer back to the point before asking it to recompute, so each regeneration starts from
 * the same source. Naming, parameters and the reference geometry are all answered by the wrapped
 * point.
 */
#pragma warning disable 116, 108

namespace com.renvonix.design.ops
{
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using com.ms.vjsharp.cor;
    using com.renvonix.design.server;
    using com.renvonix.geometry;
    using com.renvonix.parametrics.server;
    using com.renvonix.parametrics;
    using com.renvonix.topology;
    using com.renvonix.topology.server;
    using com.renvonix.constraint.server;

    [JavaInterfaces("1;com/renvonix/design/IDesignPointOperation;")]
    public class DesignPointOperation : DesignGeometryOperation, IDesignPointOperation
    {
        private DesignPoint point;
        private IGeometryProducer pointProducer;
        /// <summary>
        /// The workspace comes from the point, so point must be non-null; pointProducer stays null
        /// for a point that is not a DesignAssociatedPoint.
        /// </summary>
        public DesignPointOperation(DesignPoint point)
            : base(point.getWorkspace ())
        {
            this.point = point;
            // Back-link from the point to its owning operation, set before anything else can ask
            // the point for its owner.
            point.setOwningDesignOperation(this);
            if (point is DesignAssociatedPoint)
            {
                // Captured once here; later changes to the point's producer do not touch this
                // saved copy, and updateGeometry restores it.
                this.pointProducer = ((DesignAssociatedPoint)point).getGeometryProducer();
            }
        }
        public override void debugDump()
        {
            java.lang.System.@out.println("DesignPointOperation");
            java.lang.System.@out.println(new System.Text.StringBuilder().Append("            point.getClass() = ").Append(ObjectImpl.getClass(point).getName ()).ToString());
            if (point is DesignAssociatedPoint)
            {
                IGeometryProducer tmp1 = ((DesignAssociatedPoint)point).getGeometryProducer();
                java.lang.System.@out.println(new System.Text.StringBuilder().Append("            point.getGeometryProducer() = ").Append(ObjectImpl.getClass(tmp1).getName ()).ToString());
            }
            base.debugDump();
        }
        public virtual IDesignPoint getPoint()
        {
            return point;
        }
        /// <summary>
        /// The producer is reapplied before updatePoint so the recompute uses the producer captured
        /// at construction. A plain point, or an associated one whose saved producer was null, is
        /// updated with whatever it already holds.
        /// </summary>
        public override void updateGeometry()
        {
            if (point is DesignAssociatedPoint)
            {
                if (pointProducer != null)
                {
                    ((DesignAssociatedPoint)point).setPointProducer(pointProducer);
                }
            }
            point.updatePoint();
        }
        public override void setGeometryName(string name)
        {
            point.setNameInternal(name);
        }
        public override IDesignReferenceGeometry getGeometry()
        {
            return this.getPoint();
        }
        public override com.fenvovio.jgl.Sequence getParameters()
        {
            return point.getParameters();
        }
    }
}
