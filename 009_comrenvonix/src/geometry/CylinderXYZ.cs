/*
 * Models a circular cylinder as an axis and a radius, and intersects rays with it.
 * getRayIntersectXYZ turns the axis into a plane with getPlane and moves the ray into that plane's
 * local frame. It then solves a quadratic in local x and y only, so the surface has no ends along
 * the axis, and maps the hits back to world space. Hit points come back through caller-supplied
 * holders and one-element bool arrays, and the return value is the hit count. Both fields are
 * readonly, so equality and hashing depend only on the axis and radius.
 */
using System;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.renvonix.geometry {
	[Serializable()]
    public sealed class CylinderXYZ
    {
        public readonly AxisXYZ axis;
        public readonly double radius;

        /// <summary>
        /// The plane's normal becomes the axis direction, and getPlane does the reverse mapping.
        /// </summary>
        public CylinderXYZ(PlaneXYZ plane, double radius)
            : this(new AxisXYZ(plane.origin, plane.normal), radius)
        {
        }

        public CylinderXYZ(AxisXYZ axis, double radius)
        {
            this.axis = axis;
            this.radius = radius;
        }

        public override bool Equals(object @object)
        {
            CylinderXYZ cylinderXyz;
            int result;
            if (!(@object is CylinderXYZ))
            {
                result = 0;
            }
            else
            {
                cylinderXyz = (CylinderXYZ) @object;
                int matches;
                // The radius is compared exactly, with no tolerance, so radii that differ only by
                // rounding make the cylinders unequal.
                if (!this.axis.Equals(cylinderXyz.axis) || this.radius != cylinderXyz.radius)
                    matches = 0;
                else
                    matches = 1;
                result = matches;
            }
            return result != 0;        
        }

        public override int GetHashCode()
        {
            return Utilities.doubleToInt(this.axis.GetHashCode() + this.radius * 1.5);
        }

        public PlaneXYZ getPlane()
        {
	    return new PlaneXYZ(this.axis.origin, this.axis.direction);
        }

        public int getRayIntersectXYZ(RayXYZ ray, PointHolderXYZ point1, bool[] isPositive1, PointHolderXYZ point2,
                                      bool[] isPositive2)
        {
            PlaneXYZ planeXyz = this.getPlane();
            // The inverse of the plane's transform moves the ray into a frame where the surface is
            // x*x + y*y = radius*radius, which is why z is never used below.
            RayXYZ localRay = planeXyz.asTransform().invert().transform(ray);
            VectorXYZ direction = localRay.getVector();
            PointXYZ origin = localRay.start;
            // Both flags start true, and they stay true when the method returns 0.
            isPositive1[0] = true;
            isPositive2[0] = true;
            int count;
            // A direction with almost no x or y component runs parallel to the axis and is
            // reported as no hit.
            if (java.lang.Math.abs(direction.x) + java.lang.Math.abs(direction.y) < 1E-06)
                count = 0;
            else
            {
                // These are the coefficients of a*t*t + b*t + c = 0, with t measured along the
                // local ray vector. Example: origin (-5,0,0), direction (1,0,0) and radius 2 give
                // a=1, b=-10, c=21, a discriminant of 16, and roots 7 and 3.
                double quadA = direction.x * direction.x + direction.y * direction.y;
                double quadB = 2.0 * (origin.x * direction.x + origin.y * direction.y);
                double quadC = (origin.x * origin.x + origin.y * origin.y - this.radius * this.radius);
                double discriminant = (quadB * quadB) - 4.0 * quadA * quadC;
                if (discriminant < -1E-06)
                    count = 0;
                else
                {
                    double root1;
                    double root2;
                    // A discriminant within 1E-06 of zero counts as a tangent touch: both roots
                    // get the same value and count becomes 1.
                    if (discriminant < 1E-06)
                        root2 = root1 = (-quadB / 2.0 / quadA);
                    else
                    {
                        root1 = (-quadB + java.lang.Math.sqrt(discriminant)) / 2.0 / quadA;
                        root2 = (-quadB - java.lang.Math.sqrt(discriminant)) / 2.0 / quadA;
                    }
                    // The hits are ordered so that point1 has the smaller parameter. In the
                    // example, point1 is at t=3 (x=-2) and point2 at t=7 (x=2).
                    if (root1 < root2)
                    {
                        point1.setPoint(planeXyz.asTransform().transform(
                                            origin.add(direction.scale(root1).asPoint())));
                        point2.setPoint(planeXyz.asTransform().transform(
                                            origin.add(direction.scale(root2).asPoint())));
                        // A flag is true when its hit lies at or ahead of the ray start.
                        isPositive1[0] = root1 >= 0.0;
                        isPositive2[0] = root2 >= 0.0;
                    }
                    else
                    {
                        point1.setPoint(planeXyz.asTransform().transform(
                                            origin.add(direction.scale(root2).asPoint())));
                        point2.setPoint(planeXyz.asTransform().transform(
                                            origin.add(direction.scale(root1).asPoint())));
                        isPositive1[0] = root2 >= 0.0;
                        isPositive2[0] = root1 >= 0.0;
                    }
                    count = root1 != root2 ? 2 : 1;
                }
            }
            return count;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
