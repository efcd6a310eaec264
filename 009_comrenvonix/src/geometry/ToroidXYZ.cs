/*
 * Represents a ring-shaped figure by a center, a unit normal and two radii, and implements the
 * FigureXYZ operations: copying, transforming, equality, reference points, ray hits and mesh data.
 * A static constructor builds one shared default mesh once. generateMeshData hands those same
 * static arrays to setMeshData for every instance, whatever its radii or placement. applyTransform
 * moves the center and normal and scales both radii, and copy rebuilds an instance from the
 * getters. getRayIntersectXYZ tests a ray against a box built around the ring and reports up to
 * two hits, nearest first.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using System.Runtime.CompilerServices;

namespace com.renvonix.geometry
{
    public class ToroidXYZ : FigureXYZ
    {
        /// <summary>
        /// Flat x, y, z triples, one per sample k = i * 12 + j, filled once by the static
        /// constructor and shared by all instances.
        /// </summary>
        [NonSerialized]
        public static readonly float[] vertexData;

        /// <summary>
        /// Unit normals in the same k order as vertexData, so normal k belongs to vertex k.
        /// </summary>
        [NonSerialized]
        public static readonly float[] normalData;

        /// <summary>
        /// Five ints per quad, the count 4 followed by four vertex indices; the extra last slot
        /// keeps the array default 0.
        /// </summary>
        [NonSerialized]
        public static readonly int[] faceData;

        static ToroidXYZ()
        {
            // The default ring (major radius 10, minor radius 1, about the Z axis at the origin) as
            // 24 by 12 quads with smooth normals; the face data is Figure's: a count, the indices, a 0 at the end.
            const int around = 24, tube = 12;
            vertexData = new float[around * tube * 3];
            normalData = new float[around * tube * 3];
            faceData = new int[around * tube * 5 + 1];
            for (int i = 0, k = 0; i < around; i++)
                for (int j = 0; j < tube; j++, k++)
                {
                    // u steps around the ring and w around the tube; at i = 6, u is 2π·6/24 = π/2.
                    double u = 2.0 * Math.PI * i / around, w = 2.0 * Math.PI * j / tube;
                    double nx = Math.Cos(w) * Math.Cos(u), ny = Math.Cos(w) * Math.Sin(u), nz = Math.Sin(w);
                    normalData[k * 3] = (float) nx; normalData[k * 3 + 1] = (float) ny; normalData[k * 3 + 2] = (float) nz;
                    // The minor radius of 1 is added by offsetting the ring point by the unit
                    // normal; i = 0, j = 0 gives normal (1, 0, 0) and vertex (11, 0, 0).
                    vertexData[k * 3] = (float) (10.0 * Math.Cos(u) + nx); vertexData[k * 3 + 1] = (float) (10.0 * Math.Sin(u) + ny); vertexData[k * 3 + 2] = (float) nz;
                    // The modulo closes the mesh at the seams: k = 11 (i = 0, j = 11) builds the
                    // quad 11, 23, 12, 0.
                    int i1 = (i + 1) % around, j1 = (j + 1) % tube;
                    faceData[k * 5] = 4; faceData[k * 5 + 1] = k; faceData[k * 5 + 2] = i1 * tube + j; faceData[k * 5 + 3] = i1 * tube + j1; faceData[k * 5 + 4] = i * tube + j1;
                }
        }

        private PointXYZ center;

        private VectorXYZ unitNormal;

        private double majorRadius;

        private double minorRadius;

        public ToroidXYZ(PointXYZ center, VectorXYZ unitNormal, double majorRadius, double minorRadius)
        {
            this.center = center;
            this.unitNormal = unitNormal;
            this.majorRadius = majorRadius;
            this.minorRadius = minorRadius;
        }

        public ToroidXYZ()
        {
            this.center = PointXYZ.ORIGIN_XYZ;
            this.unitNormal = VectorXYZ.UNIT_NORMAL_Z;
            this.majorRadius = 10.0;
            this.minorRadius = 1.0;
        }

        public override FigureXYZ copy()
        {
            return new ToroidXYZ(getCenter(), getNormal(), getMajorRadius(), getMinorRadius());
        }

        public override void applyTransform(TransformXYZ transform)
        {
            // An identity transform returns before any transform call, so the fields keep their
            // exact values.
            if (transform.isIdentity())
            {
                return;
            }
            center = transform.transform(center);
            unitNormal = transform.transform(unitNormal);
            // Both radii take the same single factor, so the figure keeps its ring shape under any
            // transform.
            majorRadius *= transform.scalingComponent();
            minorRadius *= transform.scalingComponent();
        }

        public virtual void dump()
        {
            java.lang.System.@out.println("Center " + center);
            java.lang.System.@out.println("Normal " + unitNormal);
            java.lang.System.@out.println("Major Radius " + java.lang.Double.toString(majorRadius));
            java.lang.System.@out.println("Minor Radius " + java.lang.Double.toString(minorRadius));
        }

        public override bool Equals(object other)
        {
            bool isEqual;
            if (other is ToroidXYZ)
            {
                ToroidXYZ toroidXYZ = (ToroidXYZ)other;
                // A differing center, normal or major radius gives false; otherwise the result is
                // the exact double comparison of the minor radii.
                isEqual = (!center.Equals(toroidXYZ.center) || !unitNormal.Equals(toroidXYZ.getNormal()) || majorRadius != toroidXYZ.getMajorRadius() ? false : minorRadius == toroidXYZ.getMinorRadius());
            }
            else
            {
                isEqual = false;
            }
            return isEqual;
        }

        public virtual PointXYZ getCenter()
        {
            return center;
        }

        public override PointXYZ getCentroid()
        {
            // The center is shifted along the normal by the minor radius; center at the origin,
            // normal Z and minor radius 1 give (0, 0, 1).
            return center.asVector().add(unitNormal.scale(minorRadius)).asPoint();
        }

        public override PointXYZ getEnd()
        {
            return center;
        }

        public virtual VectorXYZ getNormal()
        {
            return unitNormal;
        }

        public virtual double getMajorRadius()
        {
            return majorRadius;
        }

        public virtual double getMinorRadius()
        {
            return minorRadius;
        }

        public virtual int getRayIntersectXYZ(RayXYZ ray, PointHolderXYZ point1, bool[] isPositive1, PointHolderXYZ point2, bool[] isPositive2)
        {
            int length;
            // The hit test works on a box around the ring, not on the tube surface: its first
            // corner lies (minorRadius + majorRadius) along both in-plane axes from the raised
            // center.
            PointXYZ pointXYZ = center.asVector().add(unitNormal.scale(minorRadius)).asPoint();
            PlaneXYZ planeXYZ = new PlaneXYZ(pointXYZ, unitNormal);
            PointXYZ pointXYZ1 = pointXYZ.asVector().add(planeXYZ.getUvector().normalize().scale(minorRadius + majorRadius)).add(planeXYZ.getVvector().normalize().scale(minorRadius + majorRadius)).asPoint();
            VectorXYZ vectorXYZ = new VectorXYZ(pointXYZ1, center);
            // The second corner is the first one reflected through center, which gives the
            // opposite corner of the box.
            PointXYZ pointXYZ2 = pointXYZ1.asVector().add(vectorXYZ.scale(2)).asPoint();
            ExtentXYZ extentXYZ = new ExtentXYZ(pointXYZ1, pointXYZ2);
            // The axis runs both ways from the ray start, so hits may lie behind it; the
            // isPositive flags record which side each hit is on.
            AxisXYZ axisXYZ = new AxisXYZ(ray.start, ray.getVector());
            PointXYZ[] intersections = extentXYZ.getIntersections(axisXYZ);
            // No intersections, or any count other than one or two, reports zero hits and leaves
            // the holders untouched.
            if (intersections == null)
            {
                length = 0;
            }
            else if (intersections.Length == 2)
            {
                double firstDistance = ray.start.distance(intersections[0]);
                double secondDistance = ray.start.distance(intersections[1]);
                // The nearer hit always goes to point1; equal distances put intersections[1]
                // first.
                if (firstDistance < secondDistance)
                {
                    point1.setPoint(intersections[0]);
                    // The direction sign is judged along the ray direction: positive when the
                    // hit lies ahead of the start.
                    isPositive1[0] = isAheadOfStart(intersections[0], ray);
                    point2.setPoint(intersections[1]);
                    isPositive2[0] = isAheadOfStart(intersections[1], ray);
                }
                else
                {
                    point1.setPoint(intersections[1]);
                    isPositive1[0] = isAheadOfStart(intersections[1], ray);
                    point2.setPoint(intersections[0]);
                    isPositive2[0] = isAheadOfStart(intersections[0], ray);
                }
                length = 2;
            }
            else if (intersections.Length != 1)
            {
                length = 0;
            }
            else
            {
                point1.setPoint(intersections[0]);
                isPositive1[0] = isAheadOfStart(intersections[0], ray);
                length = 1;
            }
            return length;
        }

        private static bool isAheadOfStart(PointXYZ hit, RayXYZ ray)
        {
            // A hit exactly at the start gives a dot product of 0 and so counts as not ahead.
            return hit.subtract(ray.start).asVector().dotProduct(ray.getVector()) > 0;
        }

        public override PointXYZ getStart()
        {
            return center;
        }

        public override void generateMeshData()
        {
            // Every instance passes the same static arrays, so the mesh does not follow this
            // instance's radii or placement.
            setMeshData(vertexData, normalData, faceData);
        }
    }
}
