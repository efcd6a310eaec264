using System;
using com.renvonix.utils;
using com.ms.vjsharp.util;

namespace com.renvonix.geometry
{
    /// <summary>
    /// Immutable 3D affine transform in row-vector form, the XYZ counterpart of TransformUV: a point
    /// (x, y, z) maps to (x*m00 + y*m10 + z*m20 + m30, x*m01 + y*m11 + z*m21 + m31,
    /// x*m02 + y*m12 + z*m22 + m32). Row m3* holds the translation.
    /// </summary>
    [Serializable]
    public sealed class TransformXYZ : IGeometryXYZ
    {
        public const double EPSILON = 1E-06;

        public const double FLOAT_EPSILON = 1E-04;

        public static readonly TransformXYZ IDENTITY_TRANSFORM = new TransformXYZ(1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0);

        /// <summary>
        /// Turns the view so that the direction (1, 1, 1) points at the viewer.
        /// </summary>
        public static readonly TransformXYZ ISOMETRIC_TRANSFORM = newRotationAboutZ(AngleUV.fromDegrees(-45)).multiply(newRotationAboutY(AngleUV.fromRadians(-Math.Atan(Math.Sqrt(2)))));

        public readonly double m00;
        public readonly double m01;
        public readonly double m02;
        public readonly double m10;
        public readonly double m11;
        public readonly double m12;
        public readonly double m20;
        public readonly double m21;
        public readonly double m22;
        public readonly double m30;
        public readonly double m31;
        public readonly double m32;

        [NonSerialized]
        private float[] floats;

        public TransformXYZ(double m00, double m01, double m02, double m10, double m11, double m12, double m20, double m21, double m22, double m30, double m31, double m32)
        {
            this.m00 = m00;
            this.m01 = m01;
            this.m02 = m02;
            this.m10 = m10;
            this.m11 = m11;
            this.m12 = m12;
            this.m20 = m20;
            this.m21 = m21;
            this.m22 = m22;
            this.m30 = m30;
            this.m31 = m31;
            this.m32 = m32;
        }

        /// <summary>
        /// The all-zero matrix, as TransformUV's.
        /// </summary>
        public TransformXYZ() : this(0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0)
        {
        }

        /// <summary>
        /// Rows are the images of the unit X, Y and Z vectors; no translation.
        /// </summary>
        public TransformXYZ(VectorXYZ xRow, VectorXYZ yRow, VectorXYZ zRow) : this(xRow.x, xRow.y, xRow.z, yRow.x, yRow.y, yRow.z, zRow.x, zRow.y, zRow.z, 0, 0, 0)
        {
        }

        /// <summary>
        /// The twelve entries in the order of asDoubles.
        /// </summary>
        public TransformXYZ(double[] m) : this(m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7], m[8], m[9], m[10], m[11])
        {
        }

        /// <summary>
        /// The sixteen entries of a 4x4 matrix in the order of asFloats.
        /// </summary>
        public TransformXYZ(float[] m) : this(m[0], m[1], m[2], m[4], m[5], m[6], m[8], m[9], m[10], m[12], m[13], m[14])
        {
        }

        public TransformXYZ(TransformXYZ copy) : this(copy.asDoubles())
        {
        }

        public double[] asDoubles()
        {
            return new double[] { m00, m01, m02, m10, m11, m12, m20, m21, m22, m30, m31, m32 };
        }

        /// <summary>
        /// Row-major 4x4 matrix for a row-vector 3D pipeline, translation in slots 12 to 14.
        /// </summary>
        public float[] asFloats()
        {
            if (floats == null)
            {
                floats = new float[] { (float)m00, (float)m01, (float)m02, 0f, (float)m10, (float)m11, (float)m12, 0f, (float)m20, (float)m21, (float)m22, 0f, (float)m30, (float)m31, (float)m32, 1f };
            }
            return floats;
        }

        public TransformUV asUV()
        {
            return new TransformUV(m00, m01, m10, m11, m30, m31);
        }

        /// <summary>
        /// Puts the rotation's axis in axes[0] and its angle in radians in angles[0]; translation and
        /// scale are left out. No rotation gives the Z axis and 0.
        /// </summary>
        public void asAxisAndAngle(VectorXYZ[] axes, double[] angles)
        {
            TransformXYZ r = rotationComponent();
            double cos = (r.m00 + r.m11 + r.m22 - 1) / 2;
            cos = Math.Max(-1, Math.Min(1, cos));
            double angle = Math.Acos(cos);
            VectorXYZ axis = new VectorXYZ(r.m12 - r.m21, r.m20 - r.m02, r.m01 - r.m10);
            if (angle < EPSILON)
            {
                axis = VectorXYZ.UNIT_NORMAL_Z;
                angle = 0;
            }
            else if (axis.getLength() < EPSILON)
            {
                // A half turn: the axis comes from the diagonal, (R + I) / 2 = a a^T.
                double ax = Math.Sqrt(Math.Max(0, (r.m00 + 1) / 2));
                double ay = Math.Sqrt(Math.Max(0, (r.m11 + 1) / 2));
                double az = Math.Sqrt(Math.Max(0, (r.m22 + 1) / 2));
                if (ax >= ay && ax >= az)
                {
                    ay = r.m01 < 0 ? -ay : ay;
                    az = r.m02 < 0 ? -az : az;
                }
                else if (ay >= az)
                {
                    az = r.m12 < 0 ? -az : az;
                    ax = r.m01 < 0 ? -ax : ax;
                }
                else
                {
                    ax = r.m02 < 0 ? -ax : ax;
                    ay = r.m12 < 0 ? -ay : ay;
                }
                axis = new VectorXYZ(ax, ay, az);
            }
            axes[0] = axis.normalize();
            angles[0] = angle;
        }

        /// <summary>
        /// Returns a copy whose entries within 1e-10 of 0, 1 or -1 are set to that value.
        /// </summary>
        public static TransformXYZ cleanMatrix(TransformXYZ transform)
        {
            double[] m = transform.asDoubles();
            for (int i = 0; i < m.Length; i++)
            {
                double rounded = Math.Round(m[i]);
                if (Math.Abs(rounded) <= 1 && Math.Abs(m[i] - rounded) < 1E-10)
                {
                    m[i] = rounded;
                }
            }
            return new TransformXYZ(m);
        }

        /// <summary>
        /// Splits the transform into scale, shear, rotation (about X, then Y, then Z, in radians)
        /// and translation.
        /// </summary>
        public DecomposedTransformData decompose()
        {
            DecomposedTransformData data = new DecomposedTransformData();
            data.translateX = m30;
            data.translateY = m31;
            data.translateZ = m32;
            VectorXYZ row0 = new VectorXYZ(m00, m01, m02);
            VectorXYZ row1 = new VectorXYZ(m10, m11, m12);
            VectorXYZ row2 = new VectorXYZ(m20, m21, m22);
            data.scaleX = row0.getLength();
            row0 = row0.divide(data.scaleX);
            data.shearXY = row0.dotProduct(row1);
            row1 = row1.subtract(row0.scale(data.shearXY));
            data.scaleY = row1.getLength();
            row1 = row1.divide(data.scaleY);
            data.shearXY /= data.scaleY;
            data.shearZX = row0.dotProduct(row2);
            row2 = row2.subtract(row0.scale(data.shearZX));
            data.shearYZ = row1.dotProduct(row2);
            row2 = row2.subtract(row1.scale(data.shearYZ));
            data.scaleZ = row2.getLength();
            row2 = row2.divide(data.scaleZ);
            data.shearZX /= data.scaleZ;
            data.shearYZ /= data.scaleZ;
            if (row0.dotProduct(row1.crossProduct(row2)) < 0)
            {
                data.scaleX = -data.scaleX;
                data.scaleY = -data.scaleY;
                data.scaleZ = -data.scaleZ;
                row0 = row0.reverse();
                row1 = row1.reverse();
                row2 = row2.reverse();
            }
            data.rotateY = Math.Asin(Math.Max(-1, Math.Min(1, -row0.z)));
            if (Math.Cos(data.rotateY) > EPSILON)
            {
                data.rotateX = Math.Atan2(row1.z, row2.z);
                data.rotateZ = Math.Atan2(row0.y, row0.x);
            }
            else
            {
                data.rotateX = Math.Atan2(-row2.x, row1.y);
                data.rotateZ = 0;
            }
            VectorXYZ[] axes = new VectorXYZ[1];
            double[] angles = new double[1];
            new TransformXYZ(row0, row1, row2).asAxisAndAngle(axes, angles);
            data.rotationAxis = axes[0];
            data.rotationAngle = angles[0];
            data.hasScale = Math.Abs(data.scaleX - 1) > EPSILON || Math.Abs(data.scaleY - 1) > EPSILON || Math.Abs(data.scaleZ - 1) > EPSILON;
            data.hasShear = Math.Abs(data.shearXY) > EPSILON || Math.Abs(data.shearYZ) > EPSILON || Math.Abs(data.shearZX) > EPSILON;
            return data;
        }

        public double determinant()
        {
            return m00 * (m11 * m22 - m12 * m21) - m01 * (m10 * m22 - m12 * m20) + m02 * (m10 * m21 - m11 * m20);
        }

        public override bool Equals(object @object)
        {
            return @object is TransformXYZ && equalsGivenPrecision((TransformXYZ)@object, EPSILON);
        }

        public bool equalsFloatPrecision(TransformXYZ that)
        {
            return equalsGivenPrecision(that, FLOAT_EPSILON);
        }

        public bool equalsGivenPrecision(TransformXYZ that, double precision)
        {
            if (that == null)
            {
                return false;
            }
            double[] a = asDoubles();
            double[] b = that.asDoubles();
            for (int i = 0; i < a.Length; i++)
            {
                if (!(Math.Abs(a[i] - b[i]) < precision))
                {
                    return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            return Utilities.doubleToInt((m00 + m01 + m02 + m10 + m11 + m12 + m20 + m21 + m22 + m30 + m31 + m32) * 1000);
        }

        public static TransformXYZ getRotationTransform(VectorXYZ axis, double degrees)
        {
            return newRotationAboutAxis(AngleUV.fromDegrees(degrees), new AxisXYZ(PointXYZ.ORIGIN_XYZ, axis));
        }

        /// <summary>
        /// A singular matrix asserts and gives null, as TransformUV.invert.
        /// </summary>
        public TransformXYZ invert()
        {
            double det = determinant();
            if (Math.Abs(det) < 1E-12)
            {
                ErrorHandling.assert(false);
                return null;
            }
            double i00 = (m11 * m22 - m12 * m21) / det;
            double i01 = (m02 * m21 - m01 * m22) / det;
            double i02 = (m01 * m12 - m02 * m11) / det;
            double i10 = (m12 * m20 - m10 * m22) / det;
            double i11 = (m00 * m22 - m02 * m20) / det;
            double i12 = (m02 * m10 - m00 * m12) / det;
            double i20 = (m10 * m21 - m11 * m20) / det;
            double i21 = (m01 * m20 - m00 * m21) / det;
            double i22 = (m00 * m11 - m01 * m10) / det;
            double i30 = -(m30 * i00 + m31 * i10 + m32 * i20);
            double i31 = -(m30 * i01 + m31 * i11 + m32 * i21);
            double i32 = -(m30 * i02 + m31 * i12 + m32 * i22);
            return new TransformXYZ(i00, i01, i02, i10, i11, i12, i20, i21, i22, i30, i31, i32);
        }

        public bool isIdentity()
        {
            return equalsGivenPrecision(IDENTITY_TRANSFORM, EPSILON);
        }

        /// <summary>
        /// True when the rotation rows are not orthonormal, that is when makeOrthogonal would change
        /// them.
        /// </summary>
        public bool hasErrors()
        {
            return !equalsGivenPrecision(makeOrthogonal(), EPSILON);
        }

        /// <summary>
        /// One line holding the prefix and the twelve matrix values, each width digits before the
        /// point and decimals after it, in the columns of getDataStringHeader.
        /// </summary>
        public string getDataString(string prefix, int width, int decimals)
        {
            string format = "{0," + (width + decimals + 2) + ":F" + decimals + "}";
            System.Text.StringBuilder line = new System.Text.StringBuilder(prefix);
            foreach (double value in asDoubles())
            {
                line.Append(' ').Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, format, value));
            }
            return line.ToString();
        }

        public static string getDataStringHeader(string prefix, int width, int decimals)
        {
            string[] names = { "m00", "m01", "m02", "m10", "m11", "m12", "m20", "m21", "m22", "m30", "m31", "m32" };
            System.Text.StringBuilder line = new System.Text.StringBuilder(prefix);
            foreach (string name in names)
            {
                line.Append(' ').Append(name.PadLeft(width + decimals + 2));
            }
            return line.ToString();
        }

        /// <summary>
        /// Returns a copy whose rotation rows are made orthonormal (Gram-Schmidt, X row first),
        /// keeping the translation.
        /// </summary>
        public TransformXYZ makeOrthogonal()
        {
            VectorXYZ row0 = new VectorXYZ(m00, m01, m02).normalize();
            VectorXYZ row1 = new VectorXYZ(m10, m11, m12);
            row1 = row1.subtract(row0.scale(row0.dotProduct(row1))).normalize();
            VectorXYZ row2 = row0.crossProduct(row1);
            if (row2.dotProduct(new VectorXYZ(m20, m21, m22)) < 0)
            {
                row2 = row2.reverse();
            }
            return new TransformXYZ(row0.x, row0.y, row0.z, row1.x, row1.y, row1.z, row2.x, row2.y, row2.z, m30, m31, m32);
        }

        /// <summary>
        /// The result applies this transform first and then that one, matching
        /// newConcatenation([this, that]).
        /// </summary>
        public TransformXYZ multiply(TransformXYZ that)
        {
            return new TransformXYZ(
                m00 * that.m00 + m01 * that.m10 + m02 * that.m20,
                m00 * that.m01 + m01 * that.m11 + m02 * that.m21,
                m00 * that.m02 + m01 * that.m12 + m02 * that.m22,
                m10 * that.m00 + m11 * that.m10 + m12 * that.m20,
                m10 * that.m01 + m11 * that.m11 + m12 * that.m21,
                m10 * that.m02 + m11 * that.m12 + m12 * that.m22,
                m20 * that.m00 + m21 * that.m10 + m22 * that.m20,
                m20 * that.m01 + m21 * that.m11 + m22 * that.m21,
                m20 * that.m02 + m21 * that.m12 + m22 * that.m22,
                m30 * that.m00 + m31 * that.m10 + m32 * that.m20 + that.m30,
                m30 * that.m01 + m31 * that.m11 + m32 * that.m21 + that.m31,
                m30 * that.m02 + m31 * that.m12 + m32 * that.m22 + that.m32);
        }

        /// <summary>
        /// Composes in array order, so array[0] is applied to a point first; an empty array yields
        /// the identity.
        /// </summary>
        public static TransformXYZ newConcatenation(TransformXYZ[] array)
        {
            TransformXYZ result = IDENTITY_TRANSFORM;
            for (int i = 0; i < array.Length; i++)
            {
                result = result.multiply(array[i]);
            }
            return result;
        }

        /// <summary>
        /// Rotation by the angle about the axis, counter-clockwise when the axis direction points at
        /// the viewer; the axis origin stays fixed.
        /// </summary>
        public static TransformXYZ newRotationAboutAxis(AngleUV angle, AxisXYZ axis)
        {
            VectorXYZ k = axis.direction.normalize();
            double c = angle.getCosine();
            double s = angle.getSine();
            double t = 1 - c;
            TransformXYZ rotation = new TransformXYZ(
                c + k.x * k.x * t, k.x * k.y * t + k.z * s, k.x * k.z * t - k.y * s,
                k.x * k.y * t - k.z * s, c + k.y * k.y * t, k.y * k.z * t + k.x * s,
                k.x * k.z * t + k.y * s, k.y * k.z * t - k.x * s, c + k.z * k.z * t,
                0, 0, 0);
            PointXYZ origin = axis.origin;
            return newConcatenation(new TransformXYZ[] { newTranslation(-origin.x, -origin.y, -origin.z), rotation, newTranslation(origin.x, origin.y, origin.z) });
        }

        public static TransformXYZ newRotationAboutX(AngleUV angle)
        {
            double c = angle.getCosine();
            double s = angle.getSine();
            return new TransformXYZ(1, 0, 0, 0, c, s, 0, -s, c, 0, 0, 0);
        }

        public static TransformXYZ newRotationAboutY(AngleUV angle)
        {
            double c = angle.getCosine();
            double s = angle.getSine();
            return new TransformXYZ(c, 0, -s, 0, 1, 0, s, 0, c, 0, 0, 0);
        }

        public static TransformXYZ newRotationAboutZ(AngleUV angle)
        {
            double c = angle.getCosine();
            double s = angle.getSine();
            return new TransformXYZ(c, s, 0, -s, c, 0, 0, 0, 1, 0, 0, 0);
        }

        public static TransformXYZ newScale(double scale)
        {
            return newScale(scale, scale, scale);
        }

        public static TransformXYZ newScale(double scaleX, double scaleY, double scaleZ)
        {
            return new TransformXYZ(scaleX, 0, 0, 0, scaleY, 0, 0, 0, scaleZ, 0, 0, 0);
        }

        public static TransformXYZ newTranslation(double moveX, double moveY, double moveZ)
        {
            return new TransformXYZ(1, 0, 0, 0, 1, 0, 0, 0, 1, moveX, moveY, moveZ);
        }

        public static TransformXYZ newTranslation(VectorXYZ vector)
        {
            return newTranslation(vector.x, vector.y, vector.z);
        }

        public static TransformXYZ newTranslation(PointXYZ point)
        {
            return newTranslation(point.x, point.y, point.z);
        }

        /// <summary>
        /// The rotation alone: the rows scaled to unit length, no translation.
        /// </summary>
        public TransformXYZ rotationComponent()
        {
            VectorXYZ row0 = new VectorXYZ(m00, m01, m02).normalize();
            VectorXYZ row1 = new VectorXYZ(m10, m11, m12).normalize();
            VectorXYZ row2 = new VectorXYZ(m20, m21, m22).normalize();
            return new TransformXYZ(row0, row1, row2);
        }

        /// <summary>
        /// The uniform scale, the cube root of the determinant's size.
        /// </summary>
        public double scalingComponent()
        {
            return Math.Pow(Math.Abs(determinant()), 1.0 / 3.0);
        }

        public VectorXYZ translationComponent()
        {
            return new VectorXYZ(m30, m31, m32);
        }

        public PointXYZ transform(PointXYZ point)
        {
            return new PointXYZ(point.x * m00 + point.y * m10 + point.z * m20 + m30, point.x * m01 + point.y * m11 + point.z * m21 + m31, point.x * m02 + point.y * m12 + point.z * m22 + m32);
        }

        public PointXYZ[] transform(PointXYZ[] points)
        {
            PointXYZ[] result = new PointXYZ[points.Length];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = transform(points[i]);
            }
            return result;
        }

        /// <summary>
        /// Vectors ignore the translation row.
        /// </summary>
        public VectorXYZ transform(VectorXYZ vector)
        {
            return new VectorXYZ(vector.x * m00 + vector.y * m10 + vector.z * m20, vector.x * m01 + vector.y * m11 + vector.z * m21, vector.x * m02 + vector.y * m12 + vector.z * m22);
        }

        public AxisXYZ transform(AxisXYZ axis)
        {
            return new AxisXYZ(transform(axis.origin), transform(axis.direction));
        }

        public RayXYZ transform(RayXYZ ray)
        {
            return new RayXYZ(transform(ray.start), transform(ray.end));
        }

        /// <summary>
        /// The normal is mapped as a vector, which keeps it normal for rotations and uniform scales.
        /// </summary>
        public PlaneXYZ transform(PlaneXYZ plane)
        {
            return new PlaneXYZ(transform(plane.origin), transform(plane.normal).normalize(), transform(plane.getUvector()));
        }

        /// <summary>
        /// Maps the corners and bounds them, so after a rotation the result bounds the turned box.
        /// </summary>
        public ExtentXYZ transform(ExtentXYZ extents)
        {
            return new ExtentXYZ(transform(extents.getCorners()));
        }

        /// <summary>
        /// Figures are mapped on a copy; the given figure is left as it is.
        /// </summary>
        public T transform<T>(T figure) where T : FigureXYZ
        {
            return (T) figure.copyTransform(this);
        }

        public CylinderXYZ transform(CylinderXYZ cylinder)
        {
            return new CylinderXYZ(transform(cylinder.axis), cylinder.radius);
        }

        public SphereXYZ transform(SphereXYZ sphere)
        {
            return new SphereXYZ(transform(sphere.center), sphere.radius);
        }

        public override string ToString()
        {
            return "TransformXYZ\n [ " + m00 + ", " + m01 + ", " + m02 + ", 0 ]\n [ " + m10 + ", " + m11 + ", " + m12 + ", 0 ]\n [ " + m20 + ", " + m21 + ", " + m22 + ", 0 ]\n [ " + m30 + ", " + m31 + ", " + m32 + ", 1 ]";
        }

        /// <summary>
        /// What decompose finds: scales, shears, rotations in radians and translation.
        /// </summary>
        [Serializable]
        public class DecomposedTransformData
        {
            public double scaleX;
            public double scaleY;
            public double scaleZ;
            public double shearXY;
            public double shearYZ;
            public double shearZX;
            public double rotateX;
            public double rotateY;
            public double rotateZ;
            public double translateX;
            public double translateY;
            public double translateZ;
            public VectorXYZ rotationAxis;
            public double rotationAngle;
            public bool hasScale;
            public bool hasShear;
        }
    }
}
