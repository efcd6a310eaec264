/*
 * Represents a sphere by a center point and a radius, with value equality and a ray intersection.
 * getRayIntersectXYZ solves |start + t·d − center|² = r² for the ray parameter t and writes the
 * hit points into caller-supplied holders.
 */
namespace com.renvonix.geometry
{
    using System;

    [Serializable]
    public sealed class SphereXYZ
    {
        public readonly PointXYZ center;
        public readonly double radius;
        public SphereXYZ(PointXYZ center, double radius)
        {
            this.center = center;
            this.radius = radius;
        }
        
        public override bool Equals(object @object)
        {
            SphereXYZ sphere;
            bool equals;
            if (!(@object is SphereXYZ))
            {
                equals = false;
            }
            else
            {
                sphere = (SphereXYZ)@object;
                equals = (center.Equals(sphere.center) && radius == sphere.radius);
            }
            return equals;
        }
        
        /// <summary>
        /// Returns 0, 1 or 2 and fills point1 with the hit at the smaller t. The isPositive arrays
        /// act as single-slot output flags, true when t ≥ 0, meaning the point lies on or ahead of
        /// the ray start.
        /// </summary>
        public int getRayIntersectXYZ(RayXYZ ray, PointHolderXYZ point1, bool[] isPositive1, PointHolderXYZ point2, bool[] isPositive2)
        {
            VectorXYZ direction = ray.getVector();
            double A = ray.start.x - center.x;
            double B = ray.start.y - center.y;
            double C = ray.start.z - center.z;
            double a = direction.x * direction.x + direction.y * direction.y + direction.z * direction.z;
            double b = 2 * (direction.x * A + direction.y * B + direction.z * C);
            double c = A * A + B * B + C * C - radius * radius;
            double discriminant = b * b - 4 * a * c;
            // A discriminant below −1E-06 means no hit, and the output holders are left untouched.
            if (discriminant < -1E-06)
            {
                return 0;
            }

            double sqrt1;
            double sqrt2;
            // A near-zero discriminant is treated as a tangent, with both roots at −b/(2a).
            if (discriminant < 9.9999999999999995E-07)
            {
                sqrt1 = sqrt2 = -b / 2 / a;
            }
            else
            {
                // Example: start (−2,0,0), direction (1,0,0), unit sphere at the origin: a=1,
                // b=−4, c=3, discriminant 4, roots 3 and 1, giving point1 (−1,0,0) and point2
                // (1,0,0), both ahead.
                sqrt1 = (-b + System.Math.Sqrt(discriminant)) / 2 / a;
                sqrt2 = (-b - System.Math.Sqrt(discriminant)) / 2 / a;
            }
            if (sqrt1 < sqrt2)
            {
                point1.setPoint(ray.start.add(direction.scale(sqrt1).asPoint()));
                point2.setPoint(ray.start.add(direction.scale(sqrt2).asPoint()));
                isPositive1[0] = sqrt1 >= 0;
                isPositive2[0] = sqrt2 >= 0;
            }
            else
            {
                point1.setPoint(ray.start.add(direction.scale(sqrt2).asPoint()));
                point2.setPoint(ray.start.add(direction.scale(sqrt1).asPoint()));
                isPositive1[0] = sqrt2 >= 0;
                isPositive2[0] = sqrt1 >= 0;
            }
            int pointsNumber;
            // Exact equality, so in practice only the tangent branch reports one point.
            if (sqrt1 == sqrt2)
            {
                pointsNumber = 1;
            }
            else
            {
                pointsNumber = 2;
            }

            return pointsNumber;
        }
        
        public override int GetHashCode()
        {
            // Built only from center and radius, the same fields Equals compares.
            return com.ms.vjsharp.util.Utilities.doubleToInt(center.GetHashCode() + radius * 1.5);
        }

        public new object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
