/*
 * Holds one solver parameter of a UV geometry and dimension, with its value and its fixed and
 * include-in-solution flags. Being fixed and being forced into the solution each hold one
 * reference. addReference registers the parameter node with the system and remembers it in the
 * context on the first reference, and removeReference forgets and erases it on the last. The
 * context, count, status and reference are not serialized, so after deserialization
 * internalReApply must supply the context before the toggle methods run.
 */
namespace com.renvonix.dcm {
    using System;
    using com.renvonix.constraint.server;
    using COMCallbackWrappers.dcm;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    [Serializable()]
    [JavaInterfaces("1;COMCallbackWrappers/dcm/IApplicationParameterUVCallback;")]
    public class ApplicationParameterUV : IApplicationParameterUVCallback {
        private ApplicationGeometryUV geometry;

        private ApplicationDimensionUV dimension;

        /// <summary>
        /// While true, this flag accounts for one reference; includeInSolution and
        /// removeFromSolution keep it and the count in step.
        /// </summary>
        private bool forceInSolution;

        private bool @fixed;

        private double value;

        [NonSerialized()]
        [JavaFlags(130)]
        private DimensionSystemAdapterUV context;

        /// <summary>
        /// Counts addReference calls not yet matched by removeReference; the parameter node is
        /// registered while this is above zero.
        /// </summary>
        [NonSerialized()]
        [JavaFlags(130)]
        private int referenceCount;

        [NonSerialized()]
        [JavaFlags(130)]
        private int status;

        /// <summary>
        /// Set by setReference and reset to 0 when the parameter node is erased.
        /// </summary>
        [NonSerialized()]
        [JavaFlags(130)]
        private int reference;

        public ApplicationParameterUV(DimensionSystemAdapterUV context, 
                ApplicationGeometryUV geometry, ApplicationDimensionUV 
                dimension, double value) : 
                base() {
            this.context = context;
            this.geometry = geometry;
            this.dimension = dimension;
            this.value = value;
        }

        [JavaFlags(17)]
        public void fix() {
            // The reference is taken first, so on first use the parameter node is added to the
            // system before fixParameter is called with it.
            if (!this.@fixed) {
                this.@fixed = true;
                this.addReference();
                this.context.getSystem().fixParameter(ApplicationParameterUVCallback.newInstance(this));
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
        public void internalReApply(ConstraintContextUV context) {
            // The cast throws InvalidCastException unless the context is a
            // DimensionSystemAdapterUV.
            this.context = (DimensionSystemAdapterUV)context;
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
                // fixParameter is called while the reference is still held, so the node exists for
                // that call; dropping the reference afterwards may erase it.
                this.context.getSystem().fixParameter(ApplicationParameterUVCallback.newInstance(this));
                this.removeReference();
            }
        }

        [JavaFlags(16)]
        public void addReference() {
            // Post-increment means only the step from 0 to 1 registers. For example, fix then
            // includeInSolution moves the count 0, 1, 2 with a single addParameterNode.
            if ((this.referenceCount++ == 0)) {
                this.context.getSystem().addParameterNode(ApplicationParameterUVCallback.newInstance(this), ApplicationGeometryUVCallback.newInstance(this.geometry), ApplicationDimensionUVCallback.newInstance(this.dimension));
                this.context.rememberParameter(this);
            }
        }

        [JavaFlags(16)]
        public void removeReference() {
            // Pre-decrement: going from 2 to 1 does nothing, while 1 to 0 forgets the parameter in
            // the context, erases its node and clears reference.
            if ((--(this.referenceCount) == 0)) {
                this.context.forgetParameter(this);
                this.context.getSystem().eraseParameterNode(ApplicationParameterUVCallback.newInstance(this));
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
