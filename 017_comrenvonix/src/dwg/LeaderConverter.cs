/*
 * Imports a DWG leader as plain figures in the parent space: a line plus an arrowhead for the
 * first segment and, when enough vertices remain, a polyline through the rest. Vertices arrive as
 * a flat array of x, y, z triples and are projected through the parent space's viewport. Nothing
 * is exported, and the method returns null.
 */
using System;

using com.renvonix.dwg;
using com.renvonix.geometry;
using com.renvonix.engineering;

namespace com.renvonix.dwg
{
    public sealed class LeaderConverter : com.renvonix.dwg.EntityConverter
    {
        public const int AD_LEADER_PATH_STRAIGHT = 0;
        public const int AD_LEADER_PATH_SPLINE = 1;

        /// <summary>
        /// Only an entity code (29) is passed to the base, with no export type.
        /// </summary>
        public LeaderConverter()
            : base(29)
        {
        }

        public sealed override object importEntity(DwgEntity entity)
        {
            double[] pointList = new double[1];
            int[] pathType = new int[1];

            PlaneXYZ targetPlane = entity.getParentSpace().getViewportProjectionPlane();
            TransformUV transform = entity.getParentSpace().getViewportTransform();
            double scale = entity.getParentSpace().getViewportScale();

            System.Array vertices =
               com.renvonix.dwg.DwgAdapter.getDatabase().getLeaderData((DWGUTILSLib.DWGPlaceHolder)(entity.entityID),
                                                                      ref pathType[0],
                                                                         ref pointList[0]);
            // The array holds three doubles per vertex, and the first two vertices (six values)
            // are read unconditionally.
            double[] verticesArray = (double[])vertices;

            // The value returned into pointList[0] sizes the arrowhead, with one third of it as
            // the second dimension; 3.0 gives 3.0 and 1.0.
            ArrowHead arrow = new ArrowHead(pointList[0], pointList[0] / 3.0, 0);

            PointUV currentPoint = getProjectedPoint(verticesArray[0], verticesArray[1], verticesArray[2], transform, targetPlane);
            PointUV previousPoint = getProjectedPoint(verticesArray[3], verticesArray[4], verticesArray[5], transform, targetPlane);
            AngleUV angle = currentPoint.findAngle(previousPoint);

            // line + arrow at the start of the leader
            PointUV startPoint = currentPoint.getRadialPoint(angle, arrow.getEndpointOffsetLength(scale));
            // The line begins at the arrowhead's end offset along the angle toward the second
            // vertex, so it meets the arrow instead of running through it.
            entity.getParentSpace().addFigure(new LineUV(startPoint, previousPoint), entity);
            entity.getParentSpace().addFigure(arrow.getFigure(currentPoint, angle, scale), entity);

            // all remaining of the leader, expected to be a straight line
            com.fenvovio.jgl.Sequence points = new com.fenvovio.jgl.Array();

            // The loop starts at vertex 1 so the polyline continues from the second vertex; a
            // two-vertex leader leaves a single point and gets no polyline.
            for (int i = 1; i < (verticesArray.Length / 3); ++i)
            {
                currentPoint = getProjectedPoint(verticesArray[(i * 3) + 0], verticesArray[(i * 3) + 1], verticesArray[(i * 3) + 2], transform, targetPlane);
                points.add(currentPoint);
            }

            // if more that a single point is leftover - use a polyline
            if (points.size() > 1)
            {
                PolyLineUV leader = new PolyLineUV();
                leader.addPoints(points);
                entity.getParentSpace().addFigure(leader, entity);
            }
            return null;
        }
    }
}
