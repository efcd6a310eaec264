/*
 * Turns lightweight polyline vertex data into a composite of projected lines and arcs. The
 * constructor unpacks the vertices, keeps position and bulge, and repeats the first vertex at the
 * end of a closed polyline. It also stores the viewport transform, projection plane, scale and OCS
 * plane. getFigure walks consecutive vertex pairs; a pair whose first vertex has no bulge becomes
 * a line, otherwise an arc centered by getCenter. Arcs stay circular when the OCS is parallel to
 * the projection plane and become elliptical otherwise.
 */
using System;

using com.renvonix.dwg;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.dwg
{
    public sealed class LightWeightPolylineHelper
    {
        /// <summary>
        /// Bulges whose magnitude does not exceed this value count as straight segments.
        /// </summary>
        private const double ARC_EPSILON = 1e-08;

        private CompositeFigureUV mainFigure;
        private Sequence vertices;
        private TransformUV viewportTransform;
        private PlaneXYZ viewportProjectionPlane;
        private double viewportScale;
        private PlaneXYZ OCSPlane;


        public LightWeightPolylineHelper(double[] vertexData,
                                         bool isClosed,
                                         TransformUV viewportTransform,
                                         PlaneXYZ viewportProjectionPlane,
                                         double viewportScale,
                                         PlaneXYZ OCSPlane)
        {
            mainFigure = new CompositeFigureUV();
            vertices = new com.fenvovio.jgl.Array();

            if (vertexData.Length > 0)
            {
                // Each vertex takes six doubles: x, y, z, bulge, start width and end width. The
                // widths are dropped, and trailing values short of a full vertex are ignored.
                for (int i = 0; i < (vertexData.Length / 6); ++i)
                {
                    vertices.add(new PolylinePoint(this,
                                                    vertexData[(6 * i) + 0],
                                                    vertexData[(6 * i) + 1],
                                                    vertexData[(6 * i) + 2],
                                                    vertexData[(6 * i) + 3],
                                                    vertexData[(6 * i) + 4],
                                                    vertexData[(6 * i) + 5]
                                                ));
                }
                // A closed polyline gets its first vertex appended again so the last pair closes
                // the loop; empty data leaves no vertices, and getFigure then returns an empty
                // composite.
                if (isClosed)
                    vertices.add(vertices.front());
            }

            this.viewportTransform = viewportTransform;
            this.viewportProjectionPlane = viewportProjectionPlane;
            this.viewportScale = viewportScale;
            this.OCSPlane = OCSPlane;
        }

        /// <summary>
        /// Each segment takes its bulge from its starting vertex, so n stored vertices give n − 1
        /// segments and a single vertex yields none.
        /// </summary>
        public CompositeFigureUV getFigure()
        {
            LightWeightPolylineHelper candidate = this;
            CompositeFigureUV compositeFigure = new CompositeFigureUV();

            PolylinePoint previousVertex = null;
            if (!vertices.isEmpty())
            {
                ForwardIterator i1 = vertices.start();
                PolylinePoint pointIterator = (PolylinePoint)i1.nextElement();
                while (i1.hasMoreElements())
                {
                    previousVertex = (PolylinePoint)i1.nextElement();

                    if (!pointIterator.isArc())
                        compositeFigure.addFigure(candidate.createLine(pointIterator.point,
                                                                       previousVertex.point));
                    else
                        compositeFigure.addFigure(candidate.createCircularArc(pointIterator.bulge,
                                                                              pointIterator.point,
                                                                              previousVertex.point));

                    pointIterator = previousVertex;
                }
            }

            return compositeFigure;
        }

        /// <summary>
        /// Maps onto the projection plane's UV space and then applies the viewport transform;
        /// viewportScale is not applied here.
        /// </summary>
        public PointUV getProjectedPoint(PointXYZ sourcePoint)
        {
            PointUV planePoint = viewportProjectionPlane.mapXYZtoUV(sourcePoint);
            PointUV projectedPoint = viewportTransform.transform(planePoint);

            return projectedPoint;
        }

        private FigureUV createCircularArc(double bulge, PointXYZ start, PointXYZ end)
        {
            LightWeightPolylineHelper candidate = this;
            // A positive bulge runs counter-clockwise, which the arcs take as the right-hand rule.
            bool counterClockwise = (bulge > ARC_EPSILON);


            PointUV uvStart = getProjectedPoint(start);
            PointUV uvEnd = getProjectedPoint(end);

            // The center is found from the OCS x and y of both ends, before projection, and is
            // projected afterwards like the end points.
            PointUV uvCenter = candidate.getCenter(start.get2DPoint(), end.get2DPoint(), bulge);
            PointUV projectedUVCenter = getProjectedPoint(uvCenter.asXYZ());


            FigureUV arc = null;

            if (OCSPlane.normal.isParallel(viewportProjectionPlane.normal))
                arc = new CircularArcUV(projectedUVCenter,
                                        uvStart,
                                        uvEnd,
                                        counterClockwise);
            else
            {
                // When the planes are tilted, the arc is drawn as an ellipse whose axis along the
                // projected OCS normal is shortened by the cosine of the angle between the
                // normals.
                AngleUV normalAngle = viewportProjectionPlane.normal.findAngle(OCSPlane.normal);
                double unprojectedRadius = java.lang.Math.abs(uvCenter.distance(start.get2DPoint()));

                double projectedRadius = unprojectedRadius * viewportScale;

                // With normals 60° apart and a projected radius of 10, cos 60° = 0.5 gives 5 for
                // p1 along the projected normal direction, while p0 keeps the full 10 at right
                // angles to it.
                double majorRadius = normalAngle.getCosine() * projectedRadius;


                PointXYZ offsetPoint = viewportProjectionPlane.origin.add(OCSPlane.normal.asPoint());
                PointUV projectedOffsetPoint = getProjectedPoint(offsetPoint);

                AngleUV angle = PointUV.ORIGIN_UV.findAngle(projectedOffsetPoint);
                PointUV p0 = projectedUVCenter.getRadialPoint(angle.add(AngleUV.HALF_PI), projectedRadius);
                PointUV p1 = projectedUVCenter.getRadialPoint(angle, majorRadius);

                arc = new EllipticalArcUV(projectedUVCenter,
                                          p0,
                                          p1,
                                          uvStart,
                                          uvEnd,
                                          counterClockwise);
            }
            return arc;
        }

        private LineUV createLine(PointXYZ start, PointXYZ end)
        {
            PointUV uvStart = getProjectedPoint(start);
            PointUV uvEnd = getProjectedPoint(end);

            return new LineUV(uvStart, uvEnd);
        }

        private PointUV getCenter(PointUV start, PointUV end, double bulge)
        {
            // Example: start (0, 0), end (2, 0), bulge 0.5 gives chord 2, sagitta 1/0.75 ≈ 1.333,
            // radius −0.75, unit vector (0, −1) and center (1, 0.75), 1.25 from both ends.
            double chord = java.lang.Math.sqrt(((end.u - start.u) * (end.u - start.u))
                                                + ((end.v - start.v) * (end.v - start.v)));
            double sagitta = (2.0 * bulge) / (1.0 - (bulge * bulge));
            double radius = -chord / 2.0 / sagitta;

            double ux = (end.v - start.v) / chord;
            double uy = -(end.u - start.u) / chord;

            //compute the center
            double u = (radius * ux) + ((start.u + end.u) / 2.0);
            double v = (radius * uy) + ((start.v + end.v) / 2.0);

            return new PointUV(u, v);

        }

        private class PolylinePoint
        {
            public PolylinePoint(LightWeightPolylineHelper container,
                                  double x,
                                  double y,
                                  double z,
                                  double bulge,
                                  double startWidth,
                                  double endWidth)
            {
                point = new PointXYZ(x, y, z);
                this.bulge = bulge;
            }


            public readonly PointXYZ point;
            public readonly double bulge;

            public bool isArc()
            {
                // The check is true when the bulge's magnitude exceeds ARC_EPSILON, in either
                // direction.
                return ((bulge > ARC_EPSILON) || (bulge < -ARC_EPSILON)) ? true : false;
            }
        }
    }
}
