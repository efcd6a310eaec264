/*
 * Represents a plane in the XYZ constraint system and keeps dependent holders in step with it.
 * Plane and axis holders register through the base class's dependents. setPlane stores the new
 * plane, pushes it to the dependents, then marks the geometry dirty. The solver reads the plane's
 * origin and normal through the implement methods, and transforms replace the stored plane.
 */
namespace com.renvonix.dcm {
    using System;
    using com.renvonix.constraint;
    using com.renvonix.geometry;
    using com.fenvovio.jgl;
    using com.ms.vjsharp.cor;
    using java.util;

    [JavaInterfaces("1;com/renvonix/constraint/IReferencePlaneXYZ;")]
    public class ApplicationPlaneXYZ : ApplicationGeometryXYZ, IReferencePlaneXYZ {
        private PlaneXYZ plane;

        public ApplicationPlaneXYZ(DimensionSystemAdapterXYZ context, 
                PlaneXYZ plane) : 
                base(context, 3) {
            this.plane = plane;
        }

        public virtual void addDependentNormalAxisHolder(
                IAxisHolderXYZ normalHolder) {
            // Normal axis holders and plane holders share one dependents collection in the base
            // class; updateDependents tells them apart by type.
            this.addDependent(normalHolder);
        }

        public virtual void addDependentPlaneHolder(IPlaneHolderXYZ planeHolder) {
            this.addDependent(planeHolder);
        }

        public virtual VectorXYZ getNormal() {
            return this.plane.normal;
        }

        public virtual PointXYZ getOrigin() {
            return this.plane.origin;
        }

        public virtual PlaneXYZ getPlane() {
            return this.plane;
        }

        public virtual void removeDependentNormalAxisHolder(
                IAxisHolderXYZ normalHolder) {
            this.removeDependent(normalHolder);
        }

        public virtual void removeDependentPlaneHolder(
                IPlaneHolderXYZ planeHolder) {
            this.removeDependent(planeHolder);
        }

        public virtual void setPlane(PlaneXYZ plane) {
            this.plane = plane;
            this.updateDependents();
            this.makeDirty();
        }

        [JavaFlags(4)]
        public override PointXYZ implementGetPlanePoint() {
            return this.plane.origin;
        }

        [JavaFlags(4)]
        public override VectorXYZ implementGetPlaneNormal() {
            return this.plane.normal;
        }

        [JavaFlags(4)]
        public override void implementTransform(TransformXYZ transform) {
            this.plane = transform.transform(this.plane);
        }

        [JavaFlags(4)]
        public override void updateDependents() {
            Object dependent;
            // One axis from the plane's origin along its normal is built per update and shared by
            // all axis holders.
            AxisXYZ axis = new AxisXYZ(this.plane.origin, this.plane.normal);
            Enumeration deps = this.getDependents().elements();
            while (deps.hasMoreElements()) {
                dependent = deps.nextElement();
                // Each plane holder gets its own new PlaneXYZ built from the current plane. A
                // dependent implementing both interfaces receives the plane and the axis, and one
                // implementing neither is skipped.
                if ((dependent is IPlaneHolderXYZ)) {
                    ((IPlaneHolderXYZ)(dependent)).setPlane(new PlaneXYZ(this.plane));
                }
                if ((dependent is IAxisHolderXYZ)) {
                    ((IAxisHolderXYZ)(dependent)).setAxis(axis);
                }
            }
        }
    }
}
