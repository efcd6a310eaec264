using System;

namespace com.renvonix.geometry
{
    /// <summary>
    /// Immutable 3D point.
    /// </summary>
    [Serializable]
    public sealed class PointXYZ : IGeometryXYZ
    {
        public const double EPSILON = 1E-06;

        public static readonly PointXYZ ORIGIN_XYZ = new PointXYZ(0, 0, 0);

        public readonly double x;

        public readonly double y;

        public readonly double z;

        public PointXYZ(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public PointXYZ(PointXYZ copy) : this(copy.x, copy.y, copy.z)
        {
        }

        public PointXYZ add(PointXYZ that)
        {
            return new PointXYZ(x + that.x, y + that.y, z + that.z);
        }

        /// <summary>
        /// The point seen from above: x and y as u and v, z dropped.
        /// </summary>
        public PointUV get2DPoint()
        {
            return new PointUV(x, y);
        }

        public VectorXYZ asVector()
        {
            return new VectorXYZ(x, y, z);
        }

        public double distance(PointXYZ that)
        {
            double dx = x - that.x;
            double dy = y - that.y;
            double dz = z - that.z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        /// <summary>
        /// The signed distance to the plane, positive on the side its normal points to.
        /// </summary>
        public double distance(PlaneXYZ plane)
        {
            return plane.normal.dotProduct(new VectorXYZ(plane.origin, this));
        }

        public PointXYZ copy()
        {
            return new PointXYZ(x, y, z);
        }

        /// <summary>
        /// A point is valid when all its coordinates are finite numbers.
        /// </summary>
        public bool isValid()
        {
            return !double.IsNaN(x + y + z) && !double.IsInfinity(x + y + z);
        }

        /// <summary>
        /// The distance from the origin.
        /// </summary>
        public double getLength()
        {
            return Math.Sqrt(x * x + y * y + z * z);
        }

        public double dotProduct(PointXYZ that)
        {
            return x * that.x + y * that.y + z * that.z;
        }

        public override bool Equals(object @object)
        {
            return equals(@object, EPSILON);
        }

        public bool equals(object @object, double tolerance)
        {
            if (!(@object is PointXYZ))
            {
                return false;
            }
            PointXYZ that = (PointXYZ)@object;
            return Math.Abs(x - that.x) <= tolerance && Math.Abs(y - that.y) <= tolerance && Math.Abs(z - that.z) <= tolerance;
        }

        /// <summary>
        /// The angle at this point between the directions to the two points, in [0, PI].
        /// </summary>
        public AngleUV findAngle(PointXYZ first, PointXYZ second)
        {
            return new VectorXYZ(this, first).findAngle(new VectorXYZ(this, second));
        }

        public override int GetHashCode()
        {
            return (int)(((long)Math.Round(x * 1000) * 31 + (long)Math.Round(y * 1000)) * 31 + (long)Math.Round(z * 1000));
        }

        public bool isOnAxis(AxisXYZ axis)
        {
            return distance(axis.getPointProjection(this)) < EPSILON;
        }

        public bool isOnPlane(PlaneXYZ plane)
        {
            return plane.distance(this) < EPSILON;
        }

        public static PointXYZ midPoint(PointXYZ first, PointXYZ second)
        {
            return new PointXYZ((first.x + second.x) / 2, (first.y + second.y) / 2, (first.z + second.z) / 2);
        }

        public PointXYZ midPoint(PointXYZ that)
        {
            return midPoint(this, that);
        }

        public PointXYZ offset(VectorXYZ vector)
        {
            return new PointXYZ(x + vector.x, y + vector.y, z + vector.z);
        }

        public PointXYZ divide(double divisor)
        {
            return new PointXYZ(x / divisor, y / divisor, z / divisor);
        }

        public PointXYZ scale(double scaleFactor)
        {
            return new PointXYZ(x * scaleFactor, y * scaleFactor, z * scaleFactor);
        }

        public PointXYZ subtract(PointXYZ that)
        {
            return new PointXYZ(x - that.x, y - that.y, z - that.z);
        }

        /// <summary>
        /// "(x, y, z)" with each value right-aligned in the width and rounded to the decimals.
        /// </summary>
        public string toString(int width, int decimals)
        {
            string format = "{0," + width + ":F" + decimals + "}";
            System.Globalization.CultureInfo invariant = System.Globalization.CultureInfo.InvariantCulture;
            return "(" + string.Format(invariant, format, x) + ", " + string.Format(invariant, format, y) + ", " + string.Format(invariant, format, z) + ")";
        }

        public string toString()
        {
            return ToString();
        }

        public override string ToString()
        {
            return "PointXYZ(" + java.lang.Double.toString(x) + "," + java.lang.Double.toString(y) + "," + java.lang.Double.toString(z) + ")";
        }
    }
}
