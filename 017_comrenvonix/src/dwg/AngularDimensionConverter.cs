    using System;
    namespace com.renvonix.dwg
    {
        
        /// <summary>
        /// Exports angular dimensions, registered under entity code 23.
        /// </summary>
        public sealed class AngularDimensionConverter:DimensionConverter
        {
            public AngularDimensionConverter():base(23, java.lang.Class.FromType(typeof(renvonix.engineering.AngularDimensionUV)))
            {
            }
            
            public sealed override void  exportDimension(DWGUTILSLib.IDWGPlaceHolder pBlockHandle, renvonix.engineering.DimensionUV source, renvonix.geometry.PointUV offset, double scale)
            {
                renvonix.engineering.AngularDimensionUV adUVImpl = (renvonix.engineering.AngularDimensionUV) source;

                renvonix.geometry.AxisUV startAxisAbs = adUVImpl.getStartAxis();
                renvonix.geometry.AxisUV endAxisAbs = adUVImpl.getEndAxis();
                // first, use the pick points to try to find the intersection between the two axes
                // we know that one of these axes passes through the intersection of the two legs,
                // so finding the intersection between the two beam axes that were picked is a good way to make sure
                // that the point we use as the vertex of the angle is, indeed, the vertex of the angle.
                renvonix.geometry.PointUV tempITPoint = renvonix.geometry.AxisUV.findIntersection(startAxisAbs, endAxisAbs);
                // Parallel axes have no intersection, so the midpoint of the axis origins is used
                // as the vertex instead.
                if (tempITPoint == null)
                {
                    // axes are parallel or anti-parallel - determin the midpoint between their origins
                    tempITPoint = renvonix.geometry.PointUV.midPoint(startAxisAbs.origin, endAxisAbs.origin);
                }
                
                renvonix.geometry.PointUV endPtOfEndAxis = adUVImpl.getEndPointHolder().getPoint();
                renvonix.geometry.PointUV endPtOfStartAxis = adUVImpl.getStartPointHolder().getPoint();
                // scale the end points of the axes
                renvonix.geometry.PointUV endPtOfStartAxisScaled = (endPtOfStartAxis.scale(scale)).@add(offset);
                renvonix.geometry.PointUV endPtOfEndAxisScaled = (endPtOfEndAxis.scale(scale)).@add(offset);

                // with the intersection point found, go back along the axes of the beams working  our way towards
                // the beam axis origins until we reach the pick points of the two beams.
                // the angle results of these calculations give us the start and end angle of our arc.
                renvonix.geometry.AngleUV startAngle = !tempITPoint.Equals(endPtOfStartAxis) ? tempITPoint.findAngle(endPtOfStartAxis) : startAxisAbs.findAngle();
                renvonix.geometry.AngleUV endAngle = !tempITPoint.Equals(endPtOfEndAxis) ? tempITPoint.findAngle(endPtOfEndAxis) : endAxisAbs.findAngle();

                // determine the arc radius
                double radiusOfArc = adUVImpl.getDimensionArcRadius();
                
                // we want the radius of the angle dimension to be exactly the same as the radius of the arc that it dimensions.
                // therefore, we take the radius given to us by the ADD and use it to calculate the endpoints of the 
                // radius-length vectors that will project from the intersection/tempITPoint point.
                // Finally, we scale the points 
                
                renvonix.geometry.PointUV startPt = tempITPoint.getRadialPoint(startAngle, radiusOfArc);
                renvonix.geometry.PointUV endPt = tempITPoint.getRadialPoint(endAngle, radiusOfArc);
                renvonix.geometry.PointUV startPtScaled = (startPt.scale(scale)).@add(offset);
                renvonix.geometry.PointUV endPtScaled = (endPt.scale(scale)).@add(offset);
                renvonix.geometry.PointUV midPtScaled = this.getTextMidPoint(adUVImpl, offset, scale);
                System.String dimText = getAllFields(adUVImpl.getMeasurementAnnotation());
                DWGUTILSLib.IDWGPlaceHolder dimensionLayerHandle = getDimensionLayerHandle(adUVImpl);
                double dimLnTypeScaleToApply = getDimensionLineTypeScale(adUVImpl);
                DWGUTILSLib.IDWGPlaceHolder dimOverrideLineTypeHandle = getDimOverrideLineTypeHandle(adUVImpl);
                int dimOverrideColor = getDimOverrideColorIndex(adUVImpl);
                // The extension line origins are the scaled pick points, the arc is defined by
                // startPt and endPt, and the text goes at midPtScaled.
                DWGUTILSLib.IDWGPlaceHolder dimHandle = DwgAdapter.getDatabase().addAngularDimensionToBlock((DWGUTILSLib.DWGPlaceHolder) pBlockHandle, 
                    (DWGUTILSLib.DWGPlaceHolder) dimensionLayerHandle, 
                    (DWGUTILSLib.DWGPlaceHolder) dimOverrideLineTypeHandle, 
                    dimOverrideColor,
                    dimLnTypeScaleToApply,
                    dimText, 0, endPtOfStartAxisScaled.u, endPtOfStartAxisScaled.v, startPtScaled.u, startPtScaled.v, 
                    endPtOfEndAxisScaled.u, endPtOfEndAxisScaled.v, endPtScaled.u, endPtScaled.v, 
                    midPtScaled.u, midPtScaled.v);
                // Tolerance data and the picture block are only written when the database returned
                // a handle.
                if (dimHandle != null)
                {
                    exportToleranceInfo(adUVImpl, dimHandle, scale);
                    createDimensionPictureBlock(dimHandle, dimensionLayerHandle, dimOverrideLineTypeHandle, dimOverrideColor, dimLnTypeScaleToApply, adUVImpl, offset, scale);
                }
            }
        }
    }
