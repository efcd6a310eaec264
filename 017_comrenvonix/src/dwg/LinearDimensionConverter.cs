/*
 * Exports linear dimensions to the DWG database. End points are scaled and shifted by the caller's
 * offset, and the text rotation comes from the placement axis. Text position, field text and the
 * layer, linetype and color overrides come from DimensionConverter helpers. The database returns a
 * handle for the new dimension, and tolerance text and the picture block are added under it only
 * when that handle is non-null.
 */
using com.renvonix.dwg;
using com.renvonix.engineering;
using com.renvonix.geometry;

namespace com.renvonix.dwg
{
    public sealed class LinearDimensionConverter : DimensionConverter
    {
        /// <summary>
        /// The base arguments tie this converter to entity code 23 and to LinearDimensionUV
        /// sources.
        /// </summary>
        public LinearDimensionConverter()
            : base(23, java.lang.Class.FromType(typeof(LinearDimensionUV)))
        {
        }

        public sealed override void exportDimension(DWGUTILSLib.IDWGPlaceHolder pBlockHandle,
            DimensionUV source, PointUV offset, double scale)
        {
            LinearDimensionUV dim = (LinearDimensionUV)source;
            // Points are scaled first and then offset; start (1, 2) with scale 2 and offset (10,
            // 0) becomes (12, 4).
            PointUV dimensionLinePoint1 = dim.getStartPoint().scale(scale).add(offset);
            PointUV dimensionLinePoint2 = dim.getEndPoint().scale(scale).add(offset);
            AxisUV textPlacementAxis = dim.getAxis();
            //add a default text placement axis if it ISN'T SIGNED
            if (textPlacementAxis == null)
                textPlacementAxis = new AxisUV(dim.getStartPoint(), dim.getEndPoint());
            double textRotAngle = textPlacementAxis.direction.asAngle().getRadians();
            // The text position gets the same offset and scale, applied by the base class helper.
            PointUV linearTextPosition = getTextMidPoint(dim, offset, scale);
            // The fields of the measurement annotation are joined into the single text string the
            // database call takes.
            string allFields = getAllFields(dim.getMeasurementAnnotation());

            // layer override
            DWGUTILSLib.IDWGPlaceHolder layerHandle = getDimensionLayerHandle(dim);

            // line type modifier
            double lineTypeScale = getDimensionLineTypeScale(dim);

            // line type override
            DWGUTILSLib.IDWGPlaceHolder overrideLineTypeHandle = getDimOverrideLineTypeHandle(dim);

            // color override
            int overrideColorIndex = getDimOverrideColorIndex(dim);

            // add Dim and grab handle
            DWGUTILSLib.IDWGPlaceHolder blockHandle = com.renvonix.dwg.DwgAdapter.getDatabase().addLinearDimensionToBlock((DWGUTILSLib.DWGPlaceHolder)pBlockHandle,
                                                                                               (DWGUTILSLib.DWGPlaceHolder)layerHandle,
                                                                                               (DWGUTILSLib.DWGPlaceHolder)overrideLineTypeHandle,
                                                                                                overrideColorIndex,
                                                                                                 lineTypeScale,
                                                                                                  allFields,
                                                                                                 textRotAngle,
                                                                                                  dimensionLinePoint1.u,
                                                                                                  dimensionLinePoint1.v,
                                                                                                  dimensionLinePoint2.u,
                                                                                                  dimensionLinePoint2.v,
                                                                                                  linearTextPosition.u,
                                                                                                  linearTextPosition.v);

            // only dimension that supports tolerancing.
            if (blockHandle != null)
            {
                // Box Tolerance Info and add to the block (export always as generic text)
                exportToleranceInfo(dim, blockHandle, scale);

                // Picture object get's inserted at given offset on given plane.
                createDimensionPictureBlock(blockHandle,
                                            layerHandle,
                                            overrideLineTypeHandle,
                                            overrideColorIndex,
                                            lineTypeScale,
                                            dim,
                                            offset,
                                            scale);
            }
        }
    }
}
