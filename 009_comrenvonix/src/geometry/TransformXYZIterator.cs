/*
 * Splits the move from one placement to another into equal steps and returns the transform for a
 * single step. The three-argument method forms the relative transform from current to target and
 * returns identity when there is nothing to move. Otherwise it builds one step as a concatenation
 * of a fractional rotation and a fractional translation. The two-argument overload passes a null
 * center, so the pivot comes from the current placement.
 */
#pragma warning disable 108
namespace com.renvonix.geometry {
    public sealed class TransformXYZIterator {
        public TransformXYZ getIncTransform(TransformXYZ currentTransform, TransformXYZ targetTransform, int numIncrements) {
            return getIncTransform(currentTransform, targetTransform, null, numIncrements);
        }

        public TransformXYZ getIncTransform(TransformXYZ currentTransform, TransformXYZ targetTransform, PointXYZ center, int numIncrements) {
            // With no center given, the translation part of the current transform, read as a
            // point, serves as the pivot.
            if (center == null) {
                center = currentTransform.translationComponent().asPoint();
            }

            com.renvonix.geometry.TransformXYZ relativeTransform = currentTransform.invert().multiply(targetTransform);
            // A relative transform within 1e-6 of identity counts as no motion, so the
            // axis-and-angle split below is skipped.
            if (relativeTransform.equalsGivenPrecision(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM, 1e-006)) {
                return com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
            }

            com.renvonix.geometry.PointXYZ pivot = center;
            com.renvonix.geometry.VectorXYZ[] axes = new com.renvonix.geometry.VectorXYZ[1];
            double[] angles = new double[1];
            // Fills the one-element output arrays with the rotation axis and angle of the relative
            // transform.
            relativeTransform.asAxisAndAngle(axes, angles);
            // numIncrements must be nonzero; for example, a quarter turn (pi/2) over 4 steps
            // rotates pi/8 per step.
            double incAngle = angles[0] / numIncrements;
            com.renvonix.geometry.TransformXYZ incRotation = com.renvonix.geometry.TransformXYZ.newRotationAboutAxis(com.renvonix.geometry.AngleUV.fromRadians(incAngle), new com.renvonix.geometry.AxisXYZ(pivot, axes[0]));
            com.renvonix.geometry.PointXYZ movedCenter = relativeTransform.transform(center);
            // This is the pivot's total displacement under the relative transform, cut to one
            // step's share. The rotation axis passes through the pivot, so the rotation alone
            // leaves the pivot fixed.
            com.renvonix.geometry.VectorXYZ incOffset = new com.renvonix.geometry.VectorXYZ(pivot, movedCenter).scale(1.0 / numIncrements);
            com.renvonix.geometry.TransformXYZ incTranslation = com.renvonix.geometry.TransformXYZ.newTranslation(incOffset);
            com.renvonix.geometry.TransformXYZ[] parts = new com.renvonix.geometry.TransformXYZ[2];
            parts[0] = incRotation;
            parts[1] = incTranslation;
            return com.renvonix.geometry.TransformXYZ.newConcatenation(parts);
        }

        public TransformXYZIterator() {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
