/*
 * Holds a replaceable reference to an immutable VectorXYZ and can produce a transformed copy of
 * itself as a new, independent holder.
 */
#pragma warning disable 108
namespace com.renvonix.geometry {
    [System.Serializable, com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/geometry/IVectorHolderXYZ;")]
    public class VectorHolderXYZ : com.renvonix.geometry.IVectorHolderXYZ {
        private com.renvonix.geometry.VectorXYZ vector;

        public VectorHolderXYZ(com.renvonix.geometry.VectorXYZ vector) {

            this.vector = vector;
        }

        /// <summary>
        /// Replaces the held reference; holders made earlier by copyTransform keep their own
        /// vector.
        /// </summary>
        public virtual void setVector(com.renvonix.geometry.VectorXYZ vector) {
            this.vector = vector;
        }

        public virtual com.renvonix.geometry.VectorXYZ getVector() {
            return vector;
        }

        /// <summary>
        /// Reads through getVector, so a subclass override of it decides which vector gets
        /// transformed.
        /// </summary>
        public virtual com.renvonix.geometry.IVectorProducerXYZ copyTransform(com.renvonix.geometry.TransformXYZ transform) {
            com.renvonix.geometry.VectorXYZ transformed = getVector();
            // A null transform yields a new holder that shares the same vector reference, which
            // cannot change because VectorXYZ fields are readonly.
            if (transform != null) {
                transformed = transform.transform(transformed);
            }

            return new com.renvonix.geometry.VectorHolderXYZ(transformed);
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
