/*
 * Represents a full ellipse lying in a 3-D base plane, built either from three points or from a
 * plane, a center and two radii. Both copy and generateMeshData depend on the base plane: copy
 * sets it on the new ellipse, and the mesh is built in the plane's UV space and mapped back to
 * XYZ.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;

namespace com.renvonix.geometry {
    public class EllipseXYZ : EllipticalFigureXYZ
    {
        public EllipseXYZ(PointXYZ centerPt, PointXYZ majorAxisPt, PointXYZ minorAxisPt)
            : base(centerPt, majorAxisPt, minorAxisPt)
        {
        }

        public EllipseXYZ(PlaneXYZ basePlane, PointXYZ center, double majorRadius, double minorRadis)
            : base(basePlane, center, majorRadius, minorRadis)
        {
        }

        public override FigureXYZ copy()
        {
            EllipseXYZ ellipse = new EllipseXYZ(this.getCenter(), this.getMajorRadiusPoint(),
                                                this.getMinorRadiusPoint());
            // The three-point constructor takes no plane, so the original's base plane is set
            // explicitly afterward.
            ellipse.setBasePlane(this.getBasePlane());
            return ellipse;
        }

        public override Sequence getClosedFigures()
        {
            return new com.fenvovio.jgl.Array(1, this);
        }

        [JavaFlags(4)]
        public override void generateMeshData()
        {
	    double angle = 0.0;
	    double step = 6.283185307179586 / this.getSegmentCount();
	    PlaneXYZ basePlane = this.getBasePlane();
	    // Sampling works in the plane's UV coordinates, so the center is mapped down first.
	    PointUV center = basePlane.mapXYZtoUV(this.getCenter());
	    double majorRadius = this.getMajorRadius();
	    double minorRadius = this.getMinorRadius();
	    double radians = this.getMajorAxisAngle().getRadians();
	    // The loop makes segmentCount + 1 points, so the last one repeats the position of the
	    // first at angle 2*PI.
	    int pointCount = this.getSegmentCount() + 1;
	    float[] singleFaceRecords = new float[pointCount * 3];
	    int index = 0;
		for (int i = 0; i < pointCount; ++i)
		{
			// This uses the same sampling and quadrant-corrected rotation as EllipseUV, but u and
			// v stay double until the mapped XYZ values are stored.
			double u = center.u + java.lang.Math.cos(angle) * majorRadius;
			double v = center.v + java.lang.Math.sin(angle) * minorRadius;
			double dx = u - center.u;
			double dy = v - center.v;
			double distance = java.lang.Math.sqrt(dx * dx + dy * dy);
			double pointAngle;
			if (dx != 0.0)
			{
				pointAngle = java.lang.Math.atan(dy / dx);
			}
			else if (dy >= 0.0)
			{
				pointAngle = 1.570796327;
			}
			else
			{
				pointAngle = 4.71238898;
			}
			if (dx < 0.0)
			{
				pointAngle += 3.141592653589793;
			}
			else if (dy < 0.0)
			{
				pointAngle += 6.283185307179586;
			}
			u = center.u + java.lang.Math.cos(pointAngle + radians) * distance;
			v = center.v + java.lang.Math.sin(pointAngle + radians) * distance;
			PointUV pointUV = new PointUV(u, v);
			// Each rotated UV sample is mapped back into the plane before its x, y and z are
			// written, so every mesh point lies in the base plane.
			PointXYZ pointXYZ = basePlane.mapUVtoXYZ(pointUV);
			singleFaceRecords[index++] = (float)pointXYZ.x;
			singleFaceRecords[index++] = (float)pointXYZ.y;
			singleFaceRecords[index++] = (float)pointXYZ.z;
			angle += step;
		}
		this.buildSingleFaceMesh(singleFaceRecords);
        }
    }
}
