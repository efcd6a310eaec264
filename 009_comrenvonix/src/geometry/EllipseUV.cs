/*
 * Represents a full ellipse in UV space on top of EllipticalFigureUV. Construction, copying and
 * moving all go through modifyEllipticalFigure with a center and either two radii and an angle, or
 * two axis points. Length and area come from the radii. generateMeshData samples the outline into
 * a flat float array, rotates each sample by the major-axis angle, and passes the array to
 * buildSingleFaceMesh. mapToFigureXYZ maps the three defining points into a plane to build an
 * EllipseXYZ.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;

namespace com.renvonix.geometry {
    public class EllipseUV : EllipticalFigureUV
    {
        public EllipseUV()
        {
        }

        public EllipseUV(PointUV center, double majorRadius, double minorRadius, AngleUV majorAxisAngle)
        {
            this.modifyEllipticalFigure(center, majorRadius, minorRadius, majorAxisAngle);
        }

        public EllipseUV(PointUV center, PointUV majorAxisPoint, PointUV minorAxisPoint)
        {
            this.modifyEllipticalFigure(center, majorAxisPoint, minorAxisPoint);
        }

        public override FigureUV copy()
        {
            FigureUV figure =
                 new EllipseUV(this.getCenter(), this.getMajorRadiusPoint(), this.getMinorRadiusPoint());
            return figure;
        }

        public override PointUV getCentroid()
        {
            return this.getCenter();
        }

        public override Sequence getClosedFigures()
        {
            // The closed-figure sequence is built with a count of 1 and this ellipse.
            return new com.fenvovio.jgl.Array(1, this);
        }

        public override Sequence getReferencePoints()
        {
            return new com.fenvovio.jgl.Array(1, this.getCenter());
        }

        /// <summary>
        /// The start of a closed ellipse is taken to be its major radius point.
        /// </summary>
        public override PointUV getStart()
        {
            return this.getMajorRadiusPoint();
        }

        public override double getLength()
        {
            // Arc length over the full parameter range 0 to 2*PI.
            return this.getLength(0.0, 6.283185307179586);
        }

        public override double getArea()
        {
            // The area is PI times both radii; for example, radii 3 and 2 give about 18.85.
            return this.getMajorRadius() * this.getMinorRadius() * 3.141592653589793;
        }

        public override ExtentUV getExtentsFromAnalyticalData()
        {
	    return new ExtentUV(this.getBoundingPoints());
        }

        [JavaFlags(4)]
        public override void generateMeshData()
        {
	    double angle = 0.0;
	    double step = 6.283185307179586 / this.getSegmentCount();
	    PointUV center = this.getCenter();
	    double majorRadius = this.getMajorRadius();
	    double minorRadius = this.getMinorRadius();
	    double radians = this.getMajorAxisAngle().getRadians();
	    // There is one more point than segments, so the first and last samples sit at angles 0 and
	    // 2*PI and close the loop. With 4 segments, samples fall at 0, PI/2, PI, 3*PI/2 and 2*PI.
	    int pointCount = this.getSegmentCount() + 1;
	    float[] records = new float[pointCount * 3];
	    int index = 0;
	    int i = 0;
		for (; i < pointCount; ++i)
		{
			// Each record starts as a point on the unrotated ellipse. The third value of every
			// record is z, which is always 0.
			records[index++] = (float)(center.u + java.lang.Math.cos(angle) * majorRadius);
			records[index++] = (float)(center.v + java.lang.Math.sin(angle) * minorRadius);
			records[index++] = 0.0f;
			// The offsets are read back from the float array, so float rounding carries into the
			// rotation.
			double dx = records[index - 3] - center.u;
			double dy = records[index - 2] - center.v;
			double distance = java.lang.Math.sqrt(dx * dx + dy * dy);
			double pointAngle;
			// atan only covers -PI/2 to PI/2, and vertical offsets get fixed values near PI/2 or
			// 3*PI/2. The corrections below bring every angle into 0 to 2*PI. Example: dx -1 and
			// dy 1 give atan(-1) = -PI/4, plus PI = 3*PI/4.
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
			// Rotates the sample about the center by the major-axis angle while keeping its
			// distance from the center.
			records[index - 3] = (float)(center.u + java.lang.Math.cos(pointAngle + radians) * distance);
			records[index - 2] = (float)(center.v + java.lang.Math.sin(pointAngle + radians) * distance);
			angle += step;
		}
		this.buildSingleFaceMesh(records);
        }

        public override FigureXYZ mapToFigureXYZ(PlaneXYZ figurePlane)
        {
	    PointXYZ center = figurePlane.mapUVtoXYZ(this.getCenter());
	    PointXYZ majorRadiusPoint = figurePlane.mapUVtoXYZ(this.getMajorRadiusHolder().getPoint());
	    PointXYZ minorRadiusPoint = figurePlane.mapUVtoXYZ(this.getMinorRadiusHolder().getPoint());
	    return new EllipseXYZ(center, majorRadiusPoint, minorRadiusPoint);
        }

        public override void modifyFigure(PointUV referencePoint)
        {
	    // The offsets of both axis points from the old center are reapplied at referencePoint, so
	    // the ellipse moves without changing shape or orientation.
	    VectorUV vectorUv1 = new VectorUV(this.getCenter(), this.getMajorRadiusPoint());
	    VectorUV vectorUv2 = new VectorUV(this.getCenter(), this.getMinorRadiusPoint());
	    this.modifyEllipticalFigure(referencePoint, referencePoint.offset(vectorUv1), referencePoint.offset(vectorUv2));
        }
    }
}
