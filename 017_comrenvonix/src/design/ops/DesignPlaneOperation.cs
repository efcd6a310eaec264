/*
 * Wraps one design plane as a geometry operation, so the plane is rebuilt, named and parameterised
 * through the operation list. The constructor links the plane back to this operation and, for an
 * associated plane, keeps the geometry producer the plane held at that moment. updateGeometry
 * gives that saved producer back to the plane before asking it to recompute, so each regeneration
 * starts from the same source. Naming, parameters and the reference geometry are all answered by
 * the wrapped plane.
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

    [JavaInterfaces("1;com/renvonix/design/IDesignPlaneOperation;")]
    public class DesignPlaneOperation : DesignGeometryOperation, IDesignPlaneOperation
    {
        private DesignPlane plane;
        private IGeometryProducer planeProducer;
        /// <summary>
        /// The workspace comes from the plane, so plane must be non-null; planeProducer stays null
        /// for a plane that is not a DesignAssociatedPlane.
        /// </summary>
        public DesignPlaneOperation(DesignPlane plane)
            : base(plane.getWorkspace ())
        {
            this.plane = plane;
            // Back-link from the plane to its owning operation, set before anything else can ask
            // the plane for its owner.
            plane.setOwningDesignOperation(this);
            if (plane is DesignAssociatedPlane)
            {
                // Captured once here; later changes to the plane's producer do not touch this
                // saved copy, and updateGeometry restores it.
                this.planeProducer = ((DesignAssociatedPlane)plane).getGeometryProducer();
            }
        }
        public override void debugDump()
        {
            java.lang.System.@out.println("DesignPlaneOperation");
            java.lang.System.@out.println(new System.Text.StringBuilder().Append("            plane.getClass() = ").Append(ObjectImpl.getClass(plane).getName ()).ToString());
            if (plane is DesignAssociatedPlane)
            {
                IGeometryProducer tmp1 = ((DesignAssociatedPlane)plane).getGeometryProducer();
                java.lang.System.@out.println(new System.Text.StringBuilder().Append("            plane.getGeometryProducer() = ").Append(ObjectImpl.getClass(tmp1).getName ()).ToString());
            }
            base.debugDump();
        }
        public virtual IDesignPlane getPlane()
        {
            return plane;
        }
        /// <summary>
        /// The producer is reapplied before updatePlane so the recompute uses the producer captured
        /// at construction. A plain plane, or an associated one whose saved producer was null, is
        /// updated with whatever it already holds.
        /// </summary>
        public override void updateGeometry()
        {
            if (plane is DesignAssociatedPlane)
            {
                if (planeProducer != null)
                {
                    ((DesignAssociatedPlane)plane).setPlaneProducer(planeProducer);
                }
            }
            plane.updatePlane();
        }
        public override void setGeometryName(string name)
        {
            plane.setNameInternal(name);
        }
        public override IDesignReferenceGeometry getGeometry()
        {
            return this.getPlane();
        }
        public override com.fenvovio.jgl.Sequence getParameters()
        {
            return plane.getParameters();
        }
    }
}
