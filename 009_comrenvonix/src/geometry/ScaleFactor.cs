/*
 * Holds a uniform scale magnitude together with matching UV and XYZ scale transforms, built once
 * at construction so callers can reuse them; IDENTITY_SCALEFACTOR has magnitude 1.
 */
using System;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.geometry
{
    [Serializable]
    public sealed class ScaleFactor
    {
        public static readonly ScaleFactor IDENTITY_SCALEFACTOR = new ScaleFactor(1.0);

        public readonly double magnitude;

        public readonly TransformUV transformUV;

        public readonly TransformXYZ transformXYZ;

        public ScaleFactor(double magnitude)
        {
            this.magnitude = magnitude;
            transformUV = TransformUV.newScale(magnitude);
            transformXYZ = TransformXYZ.newScale(magnitude);
        }
    }
}
