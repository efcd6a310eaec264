/*
 * Represents an XYZ point whose dependent point holders are kept in the base class's dependents
 * collection. addDependentPoint registers a holder and hands it the current point at once.
 * setPoint stores a new point, updates the holders, then marks the geometry dirty.
 */
namespace com.renvonix.dcm {
    using System;
    using com.renvonix.constraint;
    using com.renvonix.constraint.server;
    using com.renvonix.geometry;
    using com.fenvovio.jgl;
    using com.ms.vjsharp.cor;

    [JavaInterfaces("2;com/renvonix/constraint/IReferencePointXYZ;com/renvonix/dcm/IApplicationPoint" +
        "XYZ;")]
    public class ApplicationPointXYZ : ApplicationGeometryXYZ, IReferencePointXYZ, IApplicationPointXYZ {
        private PointXYZ point;

        public ApplicationPointXYZ(DimensionSystemAdapterXYZ context, 
                PointXYZ point) : 
                base(context, 0) {
            this.point = point;
        }

        public virtual void addDependentPoint(IPointHolderXYZ dependent) {
            this.addDependent(dependent);
            dependent.setPoint(this.point);
        }

        /// <summary>
        /// Goes through implementGetPointPoint, so the public getter and the solver query return
        /// the same stored point.
        /// </summary>
        public virtual PointXYZ getPoint() {
            return this.implementGetPointPoint();
        }

        public virtual void setPoint(PointXYZ point) {
            this.point = point;
            this.updateDependents();
            this.makeDirty();
        }

        public virtual bool removeDependentPoint(IPointHolderXYZ point) {
            return this.removeDependent(point);
        }

        [JavaFlags(4)]
        public override PointXYZ implementGetPointPoint() {
            return this.point;
        }

        [JavaFlags(4)]
        public override void implementTransform(TransformXYZ transform) {
            // Only the stored point changes here; holders are not updated by this method.
            this.point = transform.transform(this.point);
        }

        [JavaFlags(4)]
        public override void updateDependents() {
            Object dependent;
            ForwardIterator deps = this.getDependents().start();
            while (deps.hasMoreElements()) {
                dependent = deps.nextElement();
                // Dependents that are not IPointHolderXYZ are passed over without being told of
                // the new point.
                if ((dependent is IPointHolderXYZ)) {
                    ((IPointHolderXYZ)(dependent)).setPoint(this.point);
                }
            }
        }
    }
}
