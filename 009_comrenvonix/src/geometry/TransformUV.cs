/*
 * Holds an immutable 2D affine transform as a 3x2 matrix applied to row vectors: a point (u, v)
 * maps to (u·m00 + v·m10 + m20, u·m01 + v·m11 + m21), and vectors skip the m20, m21 row. Static
 * factories build translations, scales, rotations and reflections, and newConcatenation chains
 * them left to right so the first array entry acts first. The about-point variants use this to
 * sandwich one operation between two translations. Instances also invert, multiply, compare within
 * EPSILON, convert to a 4x4 float array or a TransformXYZ, and map points, vectors, axes, extents
 * and a few figure types.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.renvonix.geometry
{
    [Serializable]
    public sealed class TransformUV
    {
        /// <summary>
        /// Per-component tolerance for Equals and the singularity threshold for invert.
        /// </summary>
        public const double EPSILON = 1E-06;

        public static readonly TransformUV IDENTITY_TRANSFORM = new TransformUV(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);

        public readonly double m00;

        public readonly double m01;

        public readonly double m10;

        public readonly double m11;

        /// <summary>
        /// m20 and m21 are the translation row, used only when mapping points.
        /// </summary>
        public readonly double m20;

        public readonly double m21;

        [NonSerialized]
        private float[] floats;

        public TransformUV(double m00, double m01, double m10, double m11, double m20, double m21)
        {
            this.m00 = m00;
            this.m01 = m01;
            this.m10 = m10;
            this.m11 = m11;
            this.m20 = m20;
            this.m21 = m21;
        }

        public TransformUV()
        {
            // All-zero, not identity: every point maps to (0, 0) and the determinant is 0, so
            // invert takes its singular path.
            m00 = 0;
            m01 = 0;
            m10 = 0;
            m11 = 0;
            m20 = 0;
            m21 = 0;
        }

        public void dump()
        {
            java.lang.System.@out.println(string.Concat(java.lang.Double.toString(m00), " ", java.lang.Double.toString(m01)));
            java.lang.System.@out.println(string.Concat(java.lang.Double.toString(m10), " ", java.lang.Double.toString(m11)));
            java.lang.System.@out.println(string.Concat(java.lang.Double.toString(m20), " ", java.lang.Double.toString(m21)));
        }

        public double getUScale()
        {
            // Only the diagonal entry is read; for a 90° rotation this returns 0.
            return m00;
        }

        public double getVScale()
        {
            return m11;
        }

        public static TransformUV newConcatenation(TransformUV[] array)
        {
            // Starting from identity means an empty array yields the identity transform.
            double r00 = IDENTITY_TRANSFORM.m00;
            double r01 = IDENTITY_TRANSFORM.m01;
            double r10 = IDENTITY_TRANSFORM.m10;
            double r11 = IDENTITY_TRANSFORM.m11;
            double r20 = IDENTITY_TRANSFORM.m20;
            double r21 = IDENTITY_TRANSFORM.m21;
            for (int i = 0; i < array.Length; i++)
            {
                TransformUV transformUV = array[i];
                double next00 = r00 * transformUV.m00 + r01 * transformUV.m10;
                double next01 = r00 * transformUV.m01 + r01 * transformUV.m11;
                double next10 = r10 * transformUV.m00 + r11 * transformUV.m10;
                double next11 = r10 * transformUV.m01 + r11 * transformUV.m11;
                // The running translation goes through the next linear part before the next
                // translation is added, which is the row-vector product r × array[i].
                double next20 = r20 * transformUV.m00 + r21 * transformUV.m10 + transformUV.m20;
                double next21 = r20 * transformUV.m01 + r21 * transformUV.m11 + transformUV.m21;
                r00 = next00;
                r01 = next01;
                r10 = next10;
                r11 = next11;
                r20 = next20;
                r21 = next21;
            }
            return new TransformUV(r00, r01, r10, r11, r20, r21);
        }

        public static TransformUV newReflection(AxisUV axis)
        {
            double r00;
            double r10;
            double r20;
            double r11;
            double r01;
            double r21;
            LineUV lineUV = axis.asLine();
            PointUV start = lineUV.getStart();
            PointUV end = lineUV.getEnd();
            // A vertical axis divides by zero and gives infinity, and coincident start and end
            // give 0/0 = NaN; both take the vertical branch.
            double d = (end.v - start.v) / (end.u - start.u);
            if (double.IsNaN(d) || double.IsInfinity(d))
            {
                double d1 = start.u;
                double num6 = 2 * d1;
                // Mirror about u = start.u, so u' = 2·start.u − u; with start.u = 3 a point at u =
                // 5 goes to 1.
                r20 = num6;
                r21 = 0;
                r10 = 0;
                r01 = 0;
                r00 = -1;
                r11 = 1;
            }
            else
            {
                // The axis is met with the v axis to get its intercept b, so the mirror line is v
                // = d·u + b.
                PointUV pointUV = lineUV.findIntersection(new LineUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_V));
                if (pointUV == null)
                {
                    // When no intersection is found, no transform is built and the caller gets
                    // null.
                    return null;
                }
                else
                {
                    double vIntercept = pointUV.v;
                    // Reflection about v = d·u + b; with d = 0 and b = 2 the point (1, 5) maps to
                    // (1, −1).
                    r00 = (1 - d * d) / (1 + d * d);
                    r10 = 2 * d / (d * d + 1);
                    double num8 = -2 * vIntercept * d / (d * d + 1);
                    r20 = num8;
                    r01 = 2 * d / (d * d + 1);
                    r11 = (d * d - 1) / (d * d + 1);
                    r21 = 2 * vIntercept / (d * d + 1);
                }
            }
            // Arguments follow the constructor's matrix order: m00, m01, m10, m11, m20, m21.
            return new TransformUV(r00, r01, r10, r11, r20, r21);
        }

        public static TransformUV newRotation(AngleUV angle)
        {
            double cosine = angle.getCosine();
            double sine = angle.getSine();
            // Positive angles turn counterclockwise: a 90° rotation maps (1, 0) to (0, 1).
            return new TransformUV(cosine, sine, -sine, cosine, 0, 0);
        }

        public static TransformUV newRotationAboutPoint(AngleUV angle, PointUV point)
        {
            // Move the pivot to the origin, rotate, move it back; the array order is the order of
            // application.
            TransformUV[] transformUV = new TransformUV[]
            {
                newTranslation(-point.u, -point.v), 
                newRotation(angle), 
                newTranslation(point.u, point.v)
            };
            return newConcatenation(transformUV);
        }

        public static TransformUV newScale(double scale)
        {
            return new TransformUV(scale, 0, 0, scale, 0, 0);
        }

        public static TransformUV newScale(double scaleX, double scaleY)
        {
            return new TransformUV(scaleX, 0, 0, scaleY, 0, 0);
        }

        public static TransformUV newScaleAboutPoint(double scale, PointUV point)
        {
            TransformUV[] transformUV = new TransformUV[]
            {
                newTranslation(-point.u, -point.v), 
                newScale(scale), 
                newTranslation(point.u, point.v)
            };
            return newConcatenation(transformUV);
        }

        public static TransformUV newScaleAboutPoint(double scaleX, double scaleY, PointUV point)
        {
            TransformUV[] transformUV = new TransformUV[]
            {
                newTranslation(-point.u, -point.v), 
                newScale(scaleX, scaleY), 
                newTranslation(point.u, point.v)
            };
            return newConcatenation(transformUV);
        }

        public static TransformUV newTranslation(double moveX, double moveY)
        {
            return new TransformUV(1, 0, 0, 1, moveX, moveY);
        }

        public static TransformUV newTranslation(PointUV point)
        {
            return newTranslation(point.u, point.v);
        }

        public float[] asFloats()
        {
            if (floats == null)
            {
                TransformUV transformUV = this;
                // A 4x4 layout with the linear part in the upper-left 2x2 and the translation in
                // slots 12 and 13, each written as a row of the row-vector matrix.
                float[] singleArray = new float[] { (float)m00, (float)m01, 0f, 0f, (float)m10, (float)m11, 0f, 0f, 0f, 0f, 1f, 0f, (float)m20, (float)m21, 0f, 1f };
                // The same cached array is returned on every later call.
                transformUV.floats = singleArray;
            }
            return floats;
        }

        public TransformXYZ asXYZ()
        {
            return asXYZ(false);
        }

        /// <summary>
        /// With applyScaleZ the Z factor is sqrt(|m00*m11 - m01*m10|); for a uniform scale of 2 that
        /// is 2. Otherwise Z is left at 1.
        /// </summary>
        public TransformXYZ asXYZ(bool applyScaleZ)
        {
            double scaleZ = 1;
            if (applyScaleZ)
            {
                // The square root of the area factor gives the equivalent uniform scale, taken as
                // a magnitude so mirrors still yield a positive Z scale.
                scaleZ = Math.Pow(Math.Abs(determinant()), 0.5);
            }
            return new TransformXYZ(m00, m01, 0, m10, m11, 0, 0, 0, scaleZ, m20, m21, 0);
        }

        /// <summary>
        /// Determinant of the linear part; negative for a mirroring transform.
        /// </summary>
        public double determinant()
        {
            return m00 * m11 - m01 * m10;
        }

        public override bool Equals(object @object)
        {
            bool isEqual;
            if (@object is TransformUV)
            {
                TransformUV transformUV = (TransformUV)@object;
                // Each of the six components must lie within EPSILON; no relative tolerance is
                // applied.
                isEqual = Math.Abs(m00 - transformUV.m00) < EPSILON && Math.Abs(m01 - transformUV.m01) < EPSILON && Math.Abs(m10 - transformUV.m10) < EPSILON && Math.Abs(m11 - transformUV.m11) < EPSILON && Math.Abs(m20 - transformUV.m20) < EPSILON && Math.Abs(m21 - transformUV.m21) < EPSILON;
            }
            else
            {
                isEqual = false;
            }
            return isEqual;
        }

        public override int GetHashCode()
        {
            // All six components are summed and scaled by 1000 before conversion; identity gives
            // 2000 as the input.
            return Utilities.doubleToInt((m00 + m01 + m10 + m11 + m20 + m21) * 1000);
        }

        public TransformUV invert()
        {
            double det = determinant();
            // Near-singular matrices call ErrorHandling.assert(false) and then return null if
            // execution continues.
            if (Math.Abs(det) < EPSILON)
            {
                TransformUV transformUV = null;
                ErrorHandling.assert(false);
                return transformUV;
            }
            else
            {
                double inv00 = m11 / det;
                double inv01 = -m01 / det;
                double inv10 = -m10 / det;
                double inv11 = m00 / det;
                // The inverse translation is −t·A⁻¹; a pure translation by (3, 4) gives (−3, −4).
                double inv20 = (m10 * m21 - m20 * m11) / det;
                double inv21 = (m01 * m20 - m00 * m21) / det;
                return new TransformUV(inv00, inv01, inv10, inv11, inv20, inv21);
            }
        }

        public TransformUV multiply(TransformUV that)
        {
            // Returns this × that, so this acts first and that second, matching newConcatenation
            // of {this, that}.
            return new TransformUV(m00 * that.m00 + m01 * that.m10, m00 * that.m01 + m01 * that.m11, m10 * that.m00 + m11 * that.m10, m10 * that.m01 + m11 * that.m11, m20 * that.m00 + m21 * that.m10 + that.m20, m20 * that.m01 + m21 * that.m11 + that.m21);
        }

        public AxisUV transform(AxisUV axis)
        {
            // Origin and direction each go through the overload that matches their type.
            return new AxisUV(transform(axis.origin), transform(axis.direction));
        }

        public PointUV transform(PointUV point)
        {
            return new PointUV(point.u * m00 + point.v * m10 + m20, point.u * m01 + point.v * m11 + m21);
        }

        public ExtentUV transform(ExtentUV extents)
        {
            // Each corner is mapped as a point and a new extent is built from the results.
            return new ExtentUV(transform(extents.getCorners()));
        }

        /// <summary>
        /// Handles lines, arcs and rectangles only and returns null for any other figure. Arcs have
        /// their rotation sense reversed under a mirroring transform.
        /// </summary>
        public FigureUV transform(FigureUV figure)
        {
            if (figure is LineUV)
            {
                LineUV lineUV = (LineUV)figure;
                return new LineUV(transform(lineUV.getStart()), transform(lineUV.getEnd()));
            }
            else if (figure is CircularArcUV)
            {
                CircularArcUV circularArcUV = (CircularArcUV)figure;
                // XOR with a negative determinant flips the arc's rotation sense under a mirror
                // and keeps it otherwise.
                return new CircularArcUV(transform(circularArcUV.getCenter()), transform(circularArcUV.getStart()), transform(circularArcUV.getEnd()), circularArcUV.isRightHandRule() != (determinant() < 0));
            }
            else if (!(figure is RectangleUV))
            {
                return null;
            }
            else
            {
                // A rectangle is rebuilt from its transformed extent only.
                return new RectangleUV(transform(figure.getExtents()));
            }
        }

        public override string ToString()
        {
            string description = ObjectImpl.jloToString(this);
            // Each matrix row is printed with its implied third column, 0, 0, 1.
            description = String.Concat(new string[] { description, "\n", " [ ", java.lang.Double.toString(m00), ", ", java.lang.Double.toString(m01), ", ", ", 0 ]" });
            description = String.Concat(new string[] { description, "\n", " [ ", java.lang.Double.toString(m10), ", ", java.lang.Double.toString(m11), ", ", ", 0 ]" });
            description = String.Concat(new string[] { description, "\n", " [ ", java.lang.Double.toString(m20), ", ", java.lang.Double.toString(m21), ", ", ", 1 ]" });
            return description;
        }

        public PointUV[] transform(PointUV[] points)
        {
            PointUV[] pointUVArray = new PointUV[points.Length];
            for (int i = 0; i < pointUVArray.Length; i++)
            {
                pointUVArray[i] = transform(points[i]);
            }
            return pointUVArray;
        }

        public VectorUV transform(VectorUV vector)
        {
            // Vectors use only the linear part, so a translation leaves them unchanged.
            return new VectorUV(vector.u * m00 + vector.v * m10, vector.u * m01 + vector.v * m11);
        }

        public new object MemberwiseClone()
        {
            // The base memberwise copy is shallow, so a copy shares any cached floats array.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
