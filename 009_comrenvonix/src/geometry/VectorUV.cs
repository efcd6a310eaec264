/*
 * Immutable 2D vector in u and v whose constructor snaps near-zero components to exactly zero; the
 * angle, parallel and normalize logic relies on that snapping. Arithmetic returns new instances
 * built with the default 1e-6 tolerance, so a custom tolerance is not carried into results.
 * crossProduct lifts the pair into 3D so isParallel can reuse VectorXYZ's dot product.
 */
#pragma warning disable 108
namespace com.renvonix.geometry {
    [System.Serializable]
    public sealed class VectorUV {
        public const double UV_EPSILON = 1e-006;
        public static readonly com.renvonix.geometry.VectorUV UNIT_NORMAL_U = new com.renvonix.geometry.VectorUV(1.0, 0.0);
        public static readonly com.renvonix.geometry.VectorUV UNIT_NORMAL_V = new com.renvonix.geometry.VectorUV(0.0, 1.0);
        public readonly double u;
        public readonly double v;
        /// <summary>
        /// Tolerance used for snapping in the constructor and for the zero tests in asAngle and
        /// normalize.
        /// </summary>
        private readonly double localEpsilon;

        public VectorUV(double u, double v) : this(u, v, 1e-006) {
        }

        public VectorUV(double u, double v, double localEpsilon) {

            this.localEpsilon = localEpsilon;
            // Snapping example: (5e-7, 2) with the default tolerance becomes (0, 2).
            if (java.lang.Math.abs(u) <= localEpsilon) {
                u = 0.0;
            }

            if (java.lang.Math.abs(v) <= localEpsilon) {
                v = 0.0;
            }

            this.u = u;
            this.v = v;
        }

        /// <summary>
        /// Uses the default tolerance, not the copy's own localEpsilon.
        /// </summary>
        public VectorUV(com.renvonix.geometry.VectorUV copy) : this(copy.u, copy.v, 1e-006) {
        }

        public VectorUV(com.renvonix.geometry.PointUV startPoint, com.renvonix.geometry.PointUV endPoint) : this(endPoint.u - startPoint.u, endPoint.v - startPoint.v, 1e-006) {
        }

        public com.renvonix.geometry.VectorUV add(com.renvonix.geometry.VectorUV that) {
            return new com.renvonix.geometry.VectorUV(u + that.u, v + that.v);
        }

        public com.renvonix.geometry.PointUV asPoint() {
            return new com.renvonix.geometry.PointUV(u, v);
        }

        public com.renvonix.geometry.AngleUV asAngle() {
            com.renvonix.geometry.AngleUV angle = null;
            // The constructor already zeroed any u whose magnitude is at or below localEpsilon, so
            // this test is true exactly when u is nonzero.
            if (java.lang.Math.abs(u) > localEpsilon) {
                angle = com.renvonix.geometry.AngleUV.fromTangent(v / u);
            } else if (v > 0.0 || java.lang.Math.abs(v) < localEpsilon) {
                angle = com.renvonix.geometry.AngleUV.QUADRANT_II;
            } else {
                angle = com.renvonix.geometry.AngleUV.QUADRANT_IV;
            }

            // Negative u adds PI to the tangent-based angle. Otherwise a clearly negative v adds
            // TWO_PI, which also applies to the u == 0, QUADRANT_IV case.
            if (u < 0.0) {
                angle = angle.add(com.renvonix.geometry.AngleUV.PI);
            } else if (v < 0.0 && java.lang.Math.abs(v) > localEpsilon) {
                angle = angle.add(com.renvonix.geometry.AngleUV.TWO_PI);
            }

            return angle;
        }

        /// <summary>
        /// Only the z component can be nonzero for two planar vectors; for example, (1,0) x (0,1)
        /// gives (0,0,1).
        /// </summary>
        public com.renvonix.geometry.VectorXYZ crossProduct(com.renvonix.geometry.VectorUV that) {
            return new com.renvonix.geometry.VectorXYZ(0.0, 0.0, u * that.v - v * that.u);
        }

        public com.renvonix.geometry.VectorUV divide(double divisor) {
            return new com.renvonix.geometry.VectorUV(u / divisor, v / divisor);
        }

        public double dotProduct(com.renvonix.geometry.VectorUV that) {
            return u * that.u + v * that.v;
        }

        /// <summary>
        /// Exact comparison of the snapped components; localEpsilon takes no part.
        /// </summary>
        public override bool Equals(object @object) {
            com.renvonix.geometry.VectorUV other;
            bool result;
            if (!(@object is com.renvonix.geometry.VectorUV)) {
                result = false;
            } else {
                other = (com.renvonix.geometry.VectorUV)@object;
                int same;
                if (u != other.u || v != other.v) {
                    same = 0;
                } else {
                    same = 1;
                }

                result = same != 0;
            }

            return result;
        }

        public double getU() {
            return u;
        }
        public double getV() {
            return v;
        }
        public double getLength() {
            return java.lang.Math.sqrt(getLengthSquared());
        }

        [com.ms.vjsharp.cor.JavaFlags(17)]
        public double getLengthSquared() {
            return u * u + v * v;
        }

        /// <summary>
        /// Equal vectors have equal u + v, so this stays consistent with Equals.
        /// </summary>
        public override int GetHashCode() {
            return com.ms.vjsharp.util.Utilities.doubleToInt((u + v) * 1000.0);
        }

        public bool isParallel(com.renvonix.geometry.VectorUV that) {
            double lengthSquared = getLengthSquared();
            double thatLengthSquared = that.getLengthSquared();
            com.renvonix.geometry.VectorXYZ cross = crossProduct(that);
            int parallel;
            // Squared form of |a x b| <= 1e-10 |a||b|, meaning the sine of the angle is at most
            // 1e-10, checked without square roots. Opposite directions and any zero-length vector
            // count as parallel.
            if (!(cross.dotProduct(cross) <= 1.0000000000000001E-20 * lengthSquared * thatLengthSquared)) {
                parallel = 0;
            } else {
                parallel = 1;
            }

            return parallel != 0;
        }

        public com.renvonix.geometry.VectorUV normalize() {
            double length = getLength();
            // Lengths below localEpsilon map to UNIT_NORMAL_U instead of dividing by a near-zero
            // length. A length of exactly 1.0 returns this instance.
            return !(java.lang.Math.abs(length) < localEpsilon) ? (length != 1.0 ? new com.renvonix.geometry.VectorUV(u / length, v / length) : this) : com.renvonix.geometry.VectorUV.UNIT_NORMAL_U;
        }

        public com.renvonix.geometry.VectorUV reverse() {
            return new com.renvonix.geometry.VectorUV(-u, -v);
        }

        public com.renvonix.geometry.VectorUV perpendicular() {
            // Rotates the direction a quarter turn through angles; the result's length comes from
            // AngleUV.asVector, not from this vector.
            return asAngle().add(com.renvonix.geometry.AngleUV.HALF_PI).asVector();
        }

        public com.renvonix.geometry.VectorUV scale(double scaleFactor) {
            return new com.renvonix.geometry.VectorUV(u * scaleFactor, v * scaleFactor);
        }

        public com.renvonix.geometry.VectorUV subtract(com.renvonix.geometry.VectorUV that) {
            return new com.renvonix.geometry.VectorUV(u - that.u, v - that.v);
        }

        public override string ToString() {
            return new java.lang.StringBuffer().append("VectorUV(").append(u).append(",").append(v).append(")").ToString();
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
