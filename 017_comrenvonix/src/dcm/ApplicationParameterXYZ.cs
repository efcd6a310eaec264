/*
 * Tracks one solver parameter of an XYZ geometry and dimension: its value, whether it is fixed,
 * and whether it is forced into the solution. fix and includeInSolution each take a reference, and
 * unfix and removeFromSolution each give one back, so the parameter node stays in the system while
 * the count is above zero. Every call into the system or the context passes an
 * ApplicationParameterXYZCallback wrapper. The wrapper is built with newInstance when adding, and
 * with the constructor when fixing, forgetting or erasing.
 */
namespace com.renvonix.dcm {
    using System;
    using com.renvonix.constraint.server;
    using COMCallbackWrappers.dcm;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    [Serializable()]
    [JavaInterfaces("1;COMCallbackWrappers/dcm/IApplicationParameterXYZCallback;")]
    public class ApplicationParameterXYZ : IApplicationParameterXYZCallback {
        private ApplicationGeometryXYZ geometry;

        private ApplicationDimensionXYZ dimension;

        private bool forceInSolution;

        private bool @fixed;

        private double value;

        /// <summary>
        /// Not serialized; internalReApply sets it again, and it must be set before any method that
        /// reaches the system.
        /// </summary>
        [NonSerialized()]
        [JavaFlags(130)]
        private DimensionSystemAdapterXYZ context;

        /// <summary>
        /// Balance of addReference and removeReference calls; zero means no node is registered.
        /// </summary>
        [NonSerialized()]
        [JavaFlags(130)]
        private int referenceCount;

        [NonSerialized()]
        [JavaFlags(130)]
        private int status;

        /// <summary>
        /// Assigned by setReference; removeReference sets it back to 0 once the node is erased.
        /// </summary>
        [NonSerialized()]
        [JavaFlags(130)]
        private int reference;

        public ApplicationParameterXYZ(DimensionSystemAdapterXYZ context, 
                ApplicationGeometryXYZ geometry, 
                ApplicationDimensionXYZ dimension, double value) : 
                base() {
            this.context = context;
            this.geometry = geometry;
            this.dimension = dimension;
            this.value = value;
        }

        [JavaFlags(17)]
        public void fix() {
            if (!this.@fixed) {
                this.@fixed = true;
                this.addReference();
                // addReference has already run, so a first fix finds the node registered.
                this.context.getSystem().fixParameter(new ApplicationParameterXYZCallback(this));
            }
        }

        [JavaFlags(17)]
        public int getReference() {
            return this.reference;
        }

        [JavaFlags(17)]
        public double getValue() {
            return this.value;
        }

        [JavaFlags(17)]
        public void includeInSolution() {
            if (!this.forceInSolution) {
                this.forceInSolution = true;
                this.addReference();
            }
        }

        [JavaFlags(17)]
        public void internalReApply(ConstraintContextXYZ context) {
            // Throws InvalidCastException unless the given context is a DimensionSystemAdapterXYZ.
            this.context = (DimensionSystemAdapterXYZ)context;
        }

        [JavaFlags(17)]
        public bool isFixed() {
            return this.@fixed;
        }

        [JavaFlags(17)]
        public void removeFromSolution() {
            if (this.forceInSolution) {
                this.forceInSolution = false;
                this.removeReference();
            }
        }

        [JavaFlags(17)]
        public void setReference(int reference) {
            this.reference = reference;
        }

        [JavaFlags(17)]
        public void setStatus(int oldStatus, int newStatus) {
            this.status = newStatus;
        }

        [JavaFlags(17)]
        public void setValue(double value) {
            this.value = value;
        }

        [JavaFlags(17)]
        public void unfix() {
            if (this.@fixed) {
                this.@fixed = false;
                // The same fixParameter call is made while the reference is still held;
                // removeReference may then erase the node.
                this.context.getSystem().fixParameter(new ApplicationParameterXYZCallback(this));
                this.removeReference();
            }
        }

        [JavaFlags(16)]
        public void addReference() {
            // Only the step from 0 to 1 registers the node, with geometry and dimension wrappers,
            // and records it in the context.
            if ((this.referenceCount++ == 0)) {
                this.context.getSystem().addParameterNode(ApplicationParameterXYZCallback.newInstance(this), ApplicationGeometryXYZCallback.newInstance(this.geometry), ApplicationDimensionXYZCallback.newInstance(this.dimension));
                this.context.rememberParameter(ApplicationParameterXYZCallback.newInstance(this));
            }
        }

        [JavaFlags(16)]
        public void removeReference() {
            // A count falling from 1 to 0 undoes the registration in reverse order: the context
            // forgets first, then the system erases the node.
            if ((--(this.referenceCount) == 0)) {
                this.context.forgetParameter(new ApplicationParameterXYZCallback(this));
                this.context.getSystem().eraseParameterNode(new ApplicationParameterXYZCallback(this));
                this.reference = 0;
            }
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
