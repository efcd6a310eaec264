/*
 * Represents a UV point in the constraint system and pushes its value to the point holders that
 * depend on it. It keeps those holders in its own OrderedSet, created on the first
 * addDependentPoint, so each method that reads the set handles it still being null. setPoint and
 * implementTransform replace the point, update each holder and mark the geometry dirty.
 */
namespace com.renvonix.dcm {
    using System;
    using System.Runtime.CompilerServices;
    using com.renvonix.constraint;
    using com.renvonix.constraint.server;
    using com.renvonix.geometry;
    using com.fenvovio.jgl;
    using com.fenvovio.jgl.algorithms;
    using com.ms.vjsharp.cor;
    using Array = com.fenvovio.jgl.Array;

    [JavaInterfaces("1;com/renvonix/dcm/IApplicationPointUV;")]
    public class ApplicationPointUV : ApplicationGeometryUV, IApplicationPointUV {
        private PointUV point;

        private OrderedSet dependents;

        public ApplicationPointUV(DimensionSystemAdapterUV context, 
                ReferencePointUV refPoint, PointUV point) : 
                base(context, refPoint, 0) {
            this.point = point;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Sequence getDependentPoints() {
            // Returns a new Array copy, empty if no holder was ever added, so changes to it do not
            // touch the set. This is the class's one synchronized method.
            Sequence ptArray = new Array();
            if ((this.dependents != null)) {
                Copying.copy(this.dependents, ptArray);
            }
            return ptArray;
        }

        public virtual double distance(IReferencePointUV point) {
            return this.getPoint().distance(point.getPoint());
        }

        public virtual double distance(PointUV point) {
            return this.getPoint().distance(point);
        }

        public virtual bool isEqual(IReferencePointUV point) {
            return this.getPoint().Equals(point.getPoint());
        }

        public virtual PointUV getPoint() {
            return this.point;
        }

        public virtual void removeAllDependentPoints() {
            if ((this.dependents != null)) {
                this.dependents.clear();
            }
        }

        public virtual void addDependentPoint(IPointHolderUV dependent) {
            if ((this.dependents == null)) {
                this.dependents = new OrderedSet();
            }
            _ = this.dependents.@add(dependent);
            // A new holder receives the current point at once instead of waiting for the next
            // change.
            dependent.setPoint(this.point);
        }

        public virtual bool removeDependentPoint(IPointHolderUV dependent) {
            bool result;
            if ((this.dependents == null)) {
                result = false;
            }
            else {
                // remove returns a count here, and any count above zero means the holder was
                // present. With no set yet, the result is false.
                result = (this.dependents.@remove(dependent) > 0);
            }
            return result;
        }

        public virtual void setPoint(PointUV point) {
            ApplicationPointUV self = this;
            this.point = point;
            self.updateDependents();
            self.makeDirty();
        }

        [JavaFlags(4)]
        public override PointUV implementGetPointPoint() {
            return this.point;
        }

        [JavaFlags(4)]
        public override void implementTransform(TransformUV transform) {
            ApplicationPointUV self = this;
            // Unlike setPoint, the dirty mark is set before the holders are updated.
            this.point = transform.transform(this.point);
            self.makeDirty();
            self.updateDependents();
        }

        /// <summary>
        /// Each holder gets the same point object through setPoint.
        /// </summary>
        private void updateDependents() {
            if ((this.dependents != null)) {
                ForwardIterator iter = this.dependents.start();
                while (!iter.atEnd()) {
                    ((IPointHolderUV)(iter.nextElement())).setPoint(this.point);
                }
            }
        }
    }
}
