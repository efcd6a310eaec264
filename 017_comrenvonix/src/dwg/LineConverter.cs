/*
 * Converts straight lines both ways. Export writes a LineUV's start and end u, v into the target
 * block with the given layer, linetype, color and scale. Import reads the 3D end points, projects
 * them through the parent space's viewport and returns the result as a LineUV rather than adding
 * it to the space itself.
 */
using com.renvonix.dwg;
using com.renvonix.geometry;

namespace com.renvonix.dwg
{
    public sealed class LineConverter : com.renvonix.dwg.EntityConverter
    {
        /// <summary>
        /// The base arguments tie this converter to entity code 1 and to LineUV export objects.
        /// </summary>
        public LineConverter()
            : base(1, java.lang.Class.FromType(typeof(com.renvonix.geometry.LineUV)))
        {
        }

        public sealed override void exportEntity(DWGUTILSLib.IDWGPlaceHolder blockHandle,
                                                 DWGUTILSLib.IDWGPlaceHolder layerHandle,
                                                 DWGUTILSLib.IDWGPlaceHolder overrideLineTypeHandle,
                                                 int overrideColorIndex,
                                                 double lineTypeScale,
                                                 object exportObject)
        {
            // exportObject must be a LineUV, and only its two 2D end points are written.
            LineUV line = (LineUV)exportObject;

            double x1 = line.getStart().u;
            double y1 = line.getStart().v;

            double x2 = line.getEnd().u;
            double y2 = line.getEnd().v;

            com.renvonix.dwg.DwgAdapter.getDatabase().addLineEntityToBlock((DWGUTILSLib.DWGPlaceHolder)blockHandle, 
                                                                         (DWGUTILSLib.DWGPlaceHolder)layerHandle, 
                                                                         (DWGUTILSLib.DWGPlaceHolder)overrideLineTypeHandle,
                                                                          overrideColorIndex, 
                                                                          lineTypeScale,
                                                                          x1,
                                                                          y1,
                                                                          x2,
                                                                          y2);
        }

        public sealed override object importEntity(DwgEntity entity)
        {
            // Each one-element array is a ref target for getLineData, and its [0] holds that
            // output after the call.
            double[] startX = new double[1];
            double[] startY = new double[1];
            double[] startZ = new double[1];
            double[] endX = new double[1];
            double[] endY = new double[1];
            double[] endZ = new double[1];

            com.renvonix.dwg.DwgAdapter.getDatabase().getLineData((DWGUTILSLib.DWGPlaceHolder)entity.entityID,
                                                                ref startX[0],
                                                                ref startY[0],
                                                                ref startZ[0],
                                                                ref endX[0],
                                                                ref endY[0],
                                                                ref endZ[0]);

            TransformUV transform = entity.getParentSpace().getViewportTransform();
            PlaneXYZ targetPlane = entity.getParentSpace().getViewportProjectionPlane();

            // Both end points go through the same transform and plane, so z affects the result
            // only through the projection.
            PointUV startPoint = getProjectedPoint(startX[0], startY[0], startZ[0], transform, targetPlane);
            PointUV endPoint = getProjectedPoint(endX[0], endY[0], endZ[0], transform, targetPlane);

            // it will hang or render entities very slowly broken if there are really small numbers in it...ie a point
            // line has this
            if (startPoint.distance(endPoint) < 1e-06)
            {
                // Ends closer than 1e-06 after projection are replaced by a short diagonal; a
                // point line at (5, 5) becomes (5, 5) to (5.01, 5.01).
                endPoint = startPoint.offset(0.01, 0.01);
            }
            return new LineUV(startPoint, endPoint);
        }
    }
}
