/*
 * Immutable 3D vector whose arithmetic returns new instances, plus dot and cross products, angles,
 * parallel tests and a perpendicular. Unlike VectorUV, it stores components exactly as given, with
 * no snapping. Tolerances differ by purpose: Equals and the default parallel test work at 1e-10,
 * while the null-vector test works at 1e-6.
 */
#pragma warning disable 108
namespace com.renvonix.geometry {
    [System.Serializable]
    public sealed class VectorXYZ {
        public static readonly com.renvonix.geometry.VectorXYZ UNIT_NORMAL_X = new com.renvonix.geometry.VectorXYZ(1.0, 0.0, 0.0);
        public static readonly com.renvonix.geometry.VectorXYZ UNIT_NORMAL_Y = new com.renvonix.geometry.VectorXYZ(0.0, 1.0, 0.0);
        public static readonly com.renvonix.geometry.VectorXYZ UNIT_NORMAL_Z = new com.renvonix.geometry.VectorXYZ(0.0, 0.0, 1.0);
        /// <summary>
        /// EPSILON has the same value as the length threshold in isNullVector. EPSILON_NOR matches
        /// the per-component tolerance in Equals and the default tolerance in isParallel, both of
        /// which use literals instead of these constants.
        /// </summary>
        public const double EPSILON = 1e-006;
        public const double EPSILON_NOR = 1e-010;
        public readonly double x;
        public readonly double y;
        public readonly double z;

        public VectorXYZ(double x, double y, double z) {

            this.x = x;
            this.y = y;
            this.z = z;
        }

        public VectorXYZ(com.renvonix.geometry.VectorXYZ copy) : this(copy.x, copy.y, copy.z) {
        }

        /// <summary>
        /// Displacement from startPoint to endPoint, that is, end minus start.
        /// </summary>
        public VectorXYZ(com.renvonix.geometry.PointXYZ startPoint, com.renvonix.geometry.PointXYZ endPoint) {

            x = endPoint.x - startPoint.x;
            y = endPoint.y - startPoint.y;
            z = endPoint.z - startPoint.z;
        }

        public com.renvonix.geometry.VectorXYZ add(com.renvonix.geometry.VectorXYZ that) {
            return new com.renvonix.geometry.VectorXYZ(x + that.x, y + that.y, z + that.z);
        }

        public com.renvonix.geometry.PointXYZ asPoint() {
            return new com.renvonix.geometry.PointXYZ(x, y, z);
        }

        public com.renvonix.geometry.VectorXYZ divide(double divisor) {
            return new com.renvonix.geometry.VectorXYZ(x / divisor, y / divisor, z / divisor);
        }

        public com.renvonix.geometry.VectorXYZ crossProduct(com.renvonix.geometry.VectorXYZ that) {
            // Right-handed cross product; for example, X x Y = (0*0-1*0, 0*1-0*0, 1*1-0*0) =
            // (0,0,1).
            return new com.renvonix.geometry.VectorXYZ(y * that.z - that.y * z, z * that.x - that.z * x, x * that.y - that.x * y);
        }

        public double dotProduct(com.renvonix.geometry.VectorXYZ that) {
            return x * that.x + y * that.y + z * that.z;
        }

        public override bool Equals(object @object) {
            com.renvonix.geometry.VectorXYZ other;
            bool result;
            if (!(@object is com.renvonix.geometry.VectorXYZ)) {
                result = false;
            } else {
                other = (com.renvonix.geometry.VectorXYZ)@object;
                int same;
                // Each component must agree within 1e-10, so this is a tolerant equality that need
                // not be transitive.
                if (!(java.lang.Math.abs(x - other.x) <= 1e-010) || !(java.lang.Math.abs(y - other.y) <= 1e-010) || !(java.lang.Math.abs(z - other.z) <= 1e-010)) {
                    same = 0;
                } else {
                    same = 1;
                }

                result = same != 0;
            }

            return result;
        }

        /// <summary>
        /// The cross product is computed inline, then atan2(|a x b|, a . b) gives an angle from 0
        /// to pi. For example, X and Y give atan2(1, 0) = pi/2, and a zero vector gives atan2(0, 0)
        /// = 0.
        /// </summary>
        public com.renvonix.geometry.AngleUV findAngle(com.renvonix.geometry.VectorXYZ that) {
            double crossX = y * that.z - z * that.y;
            double crossY = z * that.x - x * that.z;
            double crossZ = x * that.y - y * that.x;
            return com.renvonix.geometry.AngleUV.fromRadians(java.lang.Math.abs(java.lang.Math.atan2(java.lang.Math.sqrt(crossX * crossX + crossY * crossY + crossZ * crossZ), dotProduct(that))));
        }

        public double getLength() {
            return java.lang.Math.sqrt(getLengthSquared());
        }

        [com.ms.vjsharp.cor.JavaFlags(17)]
        public double getLengthSquared() {
            return x * x + y * y + z * z;
        }

        public override int GetHashCode() {
            // Hash from the scaled sum of components, truncated to int.
            return com.ms.vjsharp.util.Utilities.doubleToInt((x + y + z) * 1000.0);
        }

        public bool isNullVector() {
            // Compares the length, not each component, against 1e-6.
            return (getLength() < 1e-006 ? 1 : 0) != 0;
        }

        public bool isParallel(com.renvonix.geometry.VectorXYZ that) {
            return isParallel(that, 1e-010);
        }

        /// <summary>
        /// tolerance bounds the sine of the angle between the vectors, and the squared comparison
        /// avoids square roots. Opposite directions and zero-length vectors count as parallel.
        /// </summary>
        public bool isParallel(com.renvonix.geometry.VectorXYZ that, double tolerance) {
            double lengthSquared = getLengthSquared();
            double thatLengthSquared = that.getLengthSquared();
            com.renvonix.geometry.VectorXYZ cross = crossProduct(that);
            int parallel;
            if (!(cross.dotProduct(cross) <= tolerance * tolerance * lengthSquared * thatLengthSquared)) {
                parallel = 0;
            } else {
                parallel = 1;
            }

            return parallel != 0;
        }

        public com.renvonix.geometry.VectorXYZ negate() {
            return new com.renvonix.geometry.VectorXYZ(-x, -y, -z);
        }

        public com.renvonix.geometry.VectorXYZ normalize() {
            double length = getLength();
            int nonZero;
            if (length == 0.0) {
                nonZero = 0;
            } else {
                nonZero = 1;
            }

            // A zero length fails this check before the division below.
            com.renvonix.utils.ErrorHandling.assert(nonZero != 0);
            // A length of exactly 1.0 returns this instance unchanged.
            return length != 1.0 ? new com.renvonix.geometry.VectorXYZ(x / length, y / length, z / length) : this;
        }

        /// <summary>
        /// The result is not normalized. Each branch makes the dot product zero; for example,
        /// (2,0,4) gives (-4/2, 0, 1) = (-2,0,1), and 2*-2 + 4*1 = 0.
        /// </summary>
        public com.renvonix.geometry.VectorXYZ perpendicular() {
            com.renvonix.geometry.VectorXYZ result;
            if (x != 0.0) {
                result = new com.renvonix.geometry.VectorXYZ(-z / x, 0.0, 1.0);
            } else if (y != 0.0) {
                result = new com.renvonix.geometry.VectorXYZ(0.0, -z / y, 1.0);
            } else if (z != 0.0) {
                // Reached only when x and y are zero, so -x / z is zero and the result is (1,0,0).
                result = new com.renvonix.geometry.VectorXYZ(1.0, 0.0, -x / z);
            } else {
                // A zero vector has no direction, so null is returned and callers must handle it.
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Same result as negate.
        /// </summary>
        public com.renvonix.geometry.VectorXYZ reverse() {
            return new com.renvonix.geometry.VectorXYZ(-x, -y, -z);
        }

        public com.renvonix.geometry.VectorXYZ scale(double scaleFactor) {
            return new com.renvonix.geometry.VectorXYZ(x * scaleFactor, y * scaleFactor, z * scaleFactor);
        }

        public com.renvonix.geometry.VectorXYZ subtract(com.renvonix.geometry.VectorXYZ that) {
            return new com.renvonix.geometry.VectorXYZ(x - that.x, y - that.y, z - that.z);
        }

        public override string ToString() {
            return new java.lang.StringBuffer().append("VectorXYZ(").append(x).append(",").append(y).append(",").append(z).append(")").ToString();
        }

        public string toString(int valueWidth, int behindDecimal) {
            // formatNumber takes the decimals before the width, the reverse of this method's
            // parameter order.
            return new java.lang.StringBuffer().append("VectorXYZ(").append(com.renvonix.utils.ApplicationContext.formatNumber(x, behindDecimal, valueWidth)).append(", ").append(com.renvonix.utils.ApplicationContext.formatNumber(y, behindDecimal, valueWidth)).append(", ").append(com.renvonix.utils.ApplicationContext.formatNumber(z, behindDecimal, valueWidth)).append(")").ToString();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
