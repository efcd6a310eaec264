/*
 * Builds and draws an ordinate dimension: a leader from a measured end point out to the annotation
 * text, drawn as three segments (extension line, jog and shoulder), with no arrowheads. Each
 * static factory creates an instance, fixes its axis orientation and then stores the start, end
 * and text points through modifyDimension. When a figure is generated, the private generateFigure
 * first evaluates isTextBetweenStartAndEndPoint into bq. Every angle helper reads bq, so the
 * points must be computed in the order shown there. copyTransform rebuilds a dimension through the
 * same factories, and extensionLineAlignmentStatus lets callers request one shift of the text
 * point on the next figure generation.
 */
using System;

using com.ms.vjsharp.cor;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.wfc.core;

namespace com.renvonix.engineering
{
    sealed public class OrdinateDimensionUV : CartesianDimensionUV {

        /// <summary>
        /// Where the last leader segment ends. It is written by generateFigure and read by the jog
        /// point helpers, so it always holds the value from the most recent figure generation.
        /// </summary>
        private com.renvonix.geometry.PointUV extensionLineEndPoint;
        /// <summary>
        /// Alignment state: 0 means unset, and 1 makes the next generateFigure shift the text point
        /// and then set 2. The field is not serialized, so a deserialized instance starts at the
        /// default 0.
        /// </summary>
        [NonSerialized, JavaFlags(0x82)]
        private int extensionLineAlignmentStatus;
        /// <summary>
        /// Result of isTextBetweenStartAndEndPoint from the last generateFigure; when it is true,
        /// getAdjustedExtensionLineAngle turns the extension line angle by PI.
        /// </summary>
        private bool bq;

        
        /// <summary>
        /// Both constructors start with bq false and no alignment requested; the axis and the
        /// points are set afterwards, by the factories or by modifyDimension.
        /// </summary>
        public  OrdinateDimensionUV(DimensionStyle dimStyle, EntityHeaderProperties 
            headerProperties) : base(dimStyle, headerProperties)
        { this.bq = false;
		this.extensionLineAlignmentStatus = 0; }
        public  OrdinateDimensionUV(DimensionStyle dimStyle, DimensionAnnotation 
            measurementAnnotation, EntityHeaderProperties headerProperties) : base(dimStyle, measurementAnnotation, headerProperties)
        { this.bq = false;
		this.extensionLineAlignmentStatus = 0; }

        /// <summary>
        /// Horizontal factory; the parallel, rotated and vertical factories below differ only in
        /// the orientation call made before modifyDimension stores the three points.
        /// </summary>
        public static OrdinateDimensionUV newHorizontalDimension(DimensionStyle dimStyle, 
            DimensionAnnotation measurementAnnotation, EntityHeaderProperties headerProperties, 
            com.renvonix.geometry.PointUV startPoint, com.renvonix.geometry.PointUV endPoint, 
            com.renvonix.geometry.PointUV textPoint)
        {
            OrdinateDimensionUV dimensionUV = new OrdinateDimensionUV(dimStyle, 
                measurementAnnotation, headerProperties);
            dimensionUV.setHorizontal();
            dimensionUV.modifyDimension(startPoint, endPoint, textPoint);
            return dimensionUV;
        }

        
        public static OrdinateDimensionUV newParallelDimension(DimensionStyle dimStyle, 
            DimensionAnnotation measurementAnnotation, EntityHeaderProperties headerProperties, 
            com.renvonix.geometry.PointUV startPoint, com.renvonix.geometry.PointUV endPoint, 
            com.renvonix.geometry.PointUV textPoint, com.renvonix.geometry.AxisUV parallelAxis)
        {
            OrdinateDimensionUV dimensionUV = new OrdinateDimensionUV(dimStyle, 
                measurementAnnotation, headerProperties);
            // setParallel also resets cached data, which the rotated factory's plain setAxis call
            // does not do.
            dimensionUV.setParallel(parallelAxis);
            dimensionUV.modifyDimension(startPoint, endPoint, textPoint);
            return dimensionUV;
        }

        
        public static OrdinateDimensionUV newRotatedDimension(DimensionStyle dimStyle, 
            DimensionAnnotation measurementAnnotation, EntityHeaderProperties headerProperties, 
            com.renvonix.geometry.PointUV startPoint, com.renvonix.geometry.PointUV endPoint, 
            com.renvonix.geometry.PointUV textPoint, com.renvonix.geometry.AxisUV axis)
        {
            OrdinateDimensionUV dimensionUV = new OrdinateDimensionUV(dimStyle, 
                measurementAnnotation, headerProperties);
            dimensionUV.setAxis(axis, false);
            dimensionUV.modifyDimension(startPoint, endPoint, textPoint);
            return dimensionUV;
        }

        
        public static OrdinateDimensionUV newVerticalDimension(DimensionStyle dimStyle, 
            DimensionAnnotation measurementAnnotation, EntityHeaderProperties headerProperties, 
            com.renvonix.geometry.PointUV startPoint, com.renvonix.geometry.PointUV endPoint, 
            com.renvonix.geometry.PointUV textPoint)
        {
            OrdinateDimensionUV dimensionUV = new OrdinateDimensionUV(dimStyle, 
                measurementAnnotation, headerProperties);
            dimensionUV.setVertical();
            dimensionUV.modifyDimension(startPoint, endPoint, textPoint);
            return dimensionUV;
        }

        
        /// <summary>
        /// Goes through copyTransform with the identity transform, reusing this dimension's style
        /// and the unit options of its measurement annotation.
        /// </summary>
        public override DimensionUV copy()
        {
            return this.copyTransform(com.renvonix.geometry.TransformUV.IDENTITY_TRANSFORM, 
                base.getDimensionStyle(), base.getMeasurementAnnotation().getUnitOptions());
        }

        
        /// <summary>
        /// Transforms the start, end and text points and the axis, then builds a new dimension with
        /// a fresh annotation around them. Header properties pass through copy() twice, once for
        /// the annotation and once for the dimension.
        /// </summary>
        public override DimensionUV copyTransform(com.renvonix.geometry.TransformUV transform, 
            DimensionStyle targetDimStyle, UnitOptions unitOptions)
        {
            DimensionStyle className = null;
            // A style without an id is duplicated into a new DimensionStyle, so the result does
            // not hold that object; a style with an id is used as it is.
            if (targetDimStyle.getId() == null)
            {
                className = new DimensionStyle(null, null);
                className.setEqualTo(targetDimStyle);
            }
            else
            {
                className = targetDimStyle;
            }
            
            com.renvonix.geometry.PointUV point = transform.transform(
                base.getStartHolder().getPoint());
            com.renvonix.geometry.PointUV point2 = transform.transform(
                base.getEndHolder().getPoint());
            com.renvonix.geometry.PointUV textPoint = transform.transform(base.getTextPoint());
            com.renvonix.geometry.AxisUV axis = transform.transform(base.getAxis());
            // The new measurement starts at value 0.0 with an exact copy of this dimension's
            // primary measurement format, and is then updated for the chosen style.
            var duplicate = base.getMeasurementAnnotation().getPrimaryMeasurement().getFormat().exactCopy();
            var duplicateAnnotations = new Measurement(0.0, duplicate);
            DimensionAnnotation.updateForModifiedDimensionStyle(duplicateAnnotations, 0, 
                null, false, className, false);
            DimensionAnnotation annotation = new DimensionAnnotation(className, 
                unitOptions, base.getHeaderProperties().copy(), duplicateAnnotations, 
                new TextBundle(className.dimTextFont));
            // No axis, or a local axis marked perpendicular, gives a parallel dimension on the
            // perpendicular of the transformed axis (null when there is no axis); otherwise a
            // rotated dimension keeps the transformed axis.
            var dimensionUV = ((axis == null) || this.getAxisHolderLocal().isPerpendicular()) ? 
                newParallelDimension(className, annotation, base.getHeaderProperties().copy(), 
                    point, point2, textPoint, (axis != null) ? axis.perpendicular() : null) : 
                newRotatedDimension(className, annotation, base.getHeaderProperties().copy(), 
                    point, point2, textPoint, axis);
            // The dual annotation is built from the finished dimension, so it can only be attached
            // after the factory call.
            if (className.showDualDimensions)
            {
                DimensionAnnotation dualAnnotation = null;
                dualAnnotation = annotation.createDualDimensionAnnotation(annotation.getUnitOptions(), 
                    dimensionUV);
                dimensionUV.setDualAnnotation(dualAnnotation);
                dualAnnotation.updateForModifiedDimensionStyle(dimensionUV);
            }
            return dimensionUV;
        }

        
        /// <summary>
        /// Placement is always 1; setAnnotationPlacement accepts only this value.
        /// </summary>
        public override int getAnnotationPlacement()
        {
            return 1;
        }

        
        public override com.renvonix.geometry.ExtentUV getExtents()
        {
            
            return this.getExtents(true);
        }

        
        /// <summary>
        /// The bounds cover only the clipped end point and the text point. The flag does not change
        /// the result, and an end point that is clipped away gives EMPTY_UV.
        /// </summary>
        public override com.renvonix.geometry.ExtentUV getExtents(bool includeReferencePoints)
        {
            var clippedPoint = this.getClippedPoint(base.getEndPoint());
            if (clippedPoint != null)
            {
                return com.renvonix.geometry.ExtentUV.fromPoints(
                    new com.fenvovio.jgl.Array(new com.renvonix.geometry.PointUV[] { clippedPoint, base.getTextPoint() }));
            }
            return com.renvonix.geometry.ExtentUV.EMPTY_UV;
        }

        
        /// <summary>
        /// Turns the dimension line angle by a quarter turn and lets getViewableAngle adjust it for
        /// reading.
        /// </summary>
        public override com.renvonix.geometry.AngleUV getTextOrientationAngle()
        {
            return this.getViewableAngle(this.getDimensionLineAngle().add(com.renvonix.geometry.AngleUV.HALF_PI));
        }

        
        public override bool isDegenerate()
        {
            return false;
        }

        /// <summary>
        /// Takes effect only while the field is 0; later calls are ignored until
        /// setAlignedBaseTextPoint or generateFigure changes the status.
        /// </summary>
        public void setAlignmentStatus(int extensionLineAlignmentStatus)
        {
            if (this.extensionLineAlignmentStatus == 0)
            {
                this.extensionLineAlignmentStatus = extensionLineAlignmentStatus;
            }
        }
        /// <summary>
        /// Unlike setAlignmentStatus, this always overwrites the status, and it also moves the text
        /// point.
        /// </summary>
        public void setAlignedBaseTextPoint(int extensionLineAlignmentStatus, 
            com.renvonix.geometry.PointUV textPoint)
        {
            this.extensionLineAlignmentStatus = extensionLineAlignmentStatus;
            base.setTextPoint(textPoint);
        }
        /// <summary>
        /// The clipper set is stored before any point is clipped. A missing start or end point
        /// returns an empty composite figure, and checkForValidFigure does not affect the result.
        /// </summary>
        [JavaFlags(4)]
        public override com.renvonix.geometry.FigureUV generateFigure(Sequence clipperSet, bool checkForValidFigure)
        {
            OrdinateDimensionUV mUV = this;
            base.setClipperSet(clipperSet);
            if (base.getStartPoint() == null || base.getEndPoint() == null)
            {
                return new com.renvonix.geometry.CompositeFigureUV();
            }
            return mUV.generateFigure();
        }

        /// <summary>
        /// Returns two null slots, so an ordinate dimension draws no arrowheads.
        /// </summary>
        [JavaFlags(4)]
        public override com.renvonix.geometry.FigureUV[] generateArrowHeadFigures(Sequence clipperSet)
        {
            return new com.renvonix.geometry.FigureUV[2];
        }

        /// <summary>
        /// Any value other than 1 is dropped, which keeps getAnnotationPlacement at 1.
        /// </summary>
        public override void setAnnotationPlacement(int annotationPlacement)
        {
            if (annotationPlacement == 1)
            {
                base.setAnnotationPlacement(annotationPlacement);
            }
        }

        /// <summary>
        /// Produces three leader segments, plus the rotated basic tolerance guide box for tolerance
        /// type 3. A suppressed first extension line, or a start or end point clipped away, yields
        /// an empty figure.
        /// </summary>
        private com.renvonix.geometry.FigureUV generateFigure()
        {
            if (this.getSuppressFirstExtensionLine())
            {
                return new com.renvonix.geometry.CompositeFigureUV();
            }
            com.renvonix.geometry.PointUV visiblePoint = this.getClippedPoint(base.getStartPoint());
            if ((visiblePoint == null) || (this.getClippedPoint(base.getEndPoint()) == null))
            {
                return new com.renvonix.geometry.CompositeFigureUV();
            }
            // bq must be set before the helpers below run, because each of them goes through
            // getAdjustedExtensionLineAngle.
            this.bq = this.isTextBetweenStartAndEndPoint();
            com.renvonix.geometry.PointUV extensionLineBasePoint = this.getExtensionLineBasePoint();
            // Stored in the field before the jog points are computed, because both jog helpers
            // start from it.
            this.extensionLineEndPoint = this.getExtensionLineEndPoint();
            com.renvonix.geometry.PointUV outerJogPoint = this.getOuterJogPoint();
            com.renvonix.geometry.PointUV innerJogPoint = this.getInnerJogPoint();
            com.renvonix.geometry.LineUV firstExtensionLineUV = new com.renvonix.geometry.LineUV( 
                extensionLineBasePoint, innerJogPoint);
            com.renvonix.geometry.LineUV extensionLineJogsUV = new com.renvonix.geometry.LineUV( 
                innerJogPoint, outerJogPoint);
            com.renvonix.geometry.LineUV privateBreakLine2UV = new com.renvonix.geometry.LineUV( 
                outerJogPoint, this.extensionLineEndPoint);
            // Alignment pass: the leader is made to end at the current text point, and the text
            // point moves half the gapped text box width further along the direction from the
            // clipped start point to the text. For example, a width of 4 moves it 2 units. The jog
            // points were computed before this shift, so only the last segment reaches the old
            // text point.
            if (this.extensionLineAlignmentStatus == 1)
            {
                var textPointDifferenceUV = new com.renvonix.geometry.VectorUV(visiblePoint, 
                    base.getTextPoint()).normalize();
                var textPoint = base.getTextPoint().offset(textPointDifferenceUV.scale(
                    base.getGappedTextBox().getWidth() * 0.5));
                this.extensionLineEndPoint = base.getTextPoint();
                base.setTextPoint(textPoint);
            }
            // The segments are rebuilt so that the last one uses the possibly updated
            // extensionLineEndPoint.
            firstExtensionLineUV = new com.renvonix.geometry.LineUV( 
                extensionLineBasePoint, innerJogPoint);
            extensionLineJogsUV = new com.renvonix.geometry.LineUV( 
                innerJogPoint, outerJogPoint);
            privateBreakLine2UV = new com.renvonix.geometry.LineUV( 
                outerJogPoint, this.extensionLineEndPoint);
            // Status 2 marks the shift as done, so the next generation does not move the text
            // again.
            if (this.extensionLineAlignmentStatus == 1) { this.extensionLineAlignmentStatus = 2; }
            var figureUV = new com.renvonix.geometry.CompositeFigureUV();
            figureUV.addFigure(firstExtensionLineUV);
            figureUV.addFigure(extensionLineJogsUV);
            figureUV.addFigure(privateBreakLine2UV);
            // toleranceType 3 adds the guide box, rotated about the text point by the text
            // orientation angle; after an alignment pass, this is the shifted text point.
            if ((base.getMeasurementAnnotation() != null) && (base.getMeasurementAnnotation()
                .getDimensionStyle().toleranceType == 3))
            {
                var basicToleranceGuideBox = base.getBasicToleranceGuideBox();
                var 
                    transformUV2 = com.renvonix.geometry.TransformUV.newRotationAboutPoint(
                    this.getTextOrientationAngle(), base.getTextPoint());
                basicToleranceGuideBox.applyTransform(transformUV2);
                figureUV.addFigure(basicToleranceGuideBox);
            }
            return figureUV;
        }

        [JavaFlags(4)]
        public void updateDimensionLinePlacement(com.renvonix.geometry.AngleUV angle)
        {
        }

        /// <summary>
        /// Flips the extension line angle by PI when bq is true; every jog, base and end point
        /// helper uses this angle.
        /// </summary>
        private com.renvonix.geometry.AngleUV getAdjustedExtensionLineAngle()
        {
            if (this.bq)
            {
                return this.getExtensionLineAngle().add(com.renvonix.geometry.AngleUV.PI);
            }
            return this.getExtensionLineAngle();
        }

        /// <summary>
        /// A far point in the leader direction, used only to fix an angle: it lies 20 times the
        /// larger of the distances from the text point to the start and end points. For example,
        /// distances of 3 and 5 put it 100 units from the text point.
        /// </summary>
        private com.renvonix.geometry.PointUV getAssumedOuterJogPoint()
        {
            OrdinateDimensionUV mUV = this;
            com.renvonix.geometry.AngleUV extensionLineAngle = mUV.getAdjustedExtensionLineAngle();
            double distanceToStartPoint = base.getTextPoint().distance(base.getStartPoint()) * 20.0;
            double distanceToEndPoint = base.getTextPoint().distance(base.getEndPoint()) * 20.0;
            double distance = ((distanceToStartPoint > distanceToEndPoint) ? distanceToStartPoint 
                : distanceToEndPoint);
            com.renvonix.geometry.PointUV _radialPoint = base.getTextPoint().getRadialPoint( 
                extensionLineAngle, distance);
            return _radialPoint;
        }

        /// <summary>
        /// Picks the normal to the dimension line on the text's side. If the dimension line angle
        /// minus the start-to-text angle lies in a quadrant below 3, the angle gains HALF_PI;
        /// otherwise it loses HALF_PI.
        /// </summary>
        private com.renvonix.geometry.AngleUV getExtensionLineAngle()
        {
            var dimensionLineAngle = this.getDimensionLineAngle();
            var startPointToTextPointAngle = base.getStartPoint().findAngle(base.getTextPoint());
            var subtract = dimensionLineAngle.subtract(startPointToTextPointAngle);
            var quadrant = subtract.getQuadrant();
            if (quadrant < 3)
            {
                return dimensionLineAngle.add(com.renvonix.geometry.AngleUV.HALF_PI);
            }
            return dimensionLineAngle.subtract(com.renvonix.geometry.AngleUV.HALF_PI);
        }

        /// <summary>
        /// Steps back from the end point by the extension gap times the paper space scale, the
        /// negative distance reversing the adjusted angle, then clips the result. For example, a
        /// gap of 0.625 at scale 2 steps back 1.25 units.
        /// </summary>
        private com.renvonix.geometry.PointUV getExtensionLineBasePoint()
        {
            OrdinateDimensionUV mUV = this;
            return this.getClippedPoint(base.getEndPoint().getRadialPoint( 
                mUV.getAdjustedExtensionLineAngle(), 
                -this.getExtensionGap() * this.getPaperSpaceScale()));
        }

        /// <summary>
        /// Takes the point of the line breaks at the leader's angle that is closest to the end
        /// point, then clips it; if clipping leaves nothing, the leader ends at the text point.
        /// </summary>
        private com.renvonix.geometry.PointUV getExtensionLineEndPoint()
        {
            OrdinateDimensionUV mUV = this;
            var fitLine = new com.renvonix.geometry.LineUV(base.getTextPoint(), 
                mUV.getAssumedOuterJogPoint());
            var point = this.getClippedPoint(base.getEndPoint().getClosestPoint( 
                this.getLineBreaks(fitLine.getAngle())));
            if (point != null)
            {
                return point;
            }
            return base.getTextPoint();
        }

        /// <summary>
        /// With a zero offset, the inner jog collapses onto the leader end. Otherwise it moves
        /// twice the shoulder offset from extensionLineEndPoint and is projected onto the line
        /// through the clipped end point at the adjusted angle, so the first segment runs along
        /// that line. It reads the field, so it must run after generateFigure updates it.
        /// </summary>
        private com.renvonix.geometry.PointUV getInnerJogPoint()
        {
            OrdinateDimensionUV mUV = this;
            if (mUV.getPaperSpaceTextPointToInnerJogOffset() == 0.0)
            {
                return this.extensionLineEndPoint;
            }
            var adjustedExtensionLineAngle = mUV.getAdjustedExtensionLineAngle();
            com.renvonix.geometry.PointUV endPointInJogRange = this.extensionLineEndPoint 
                .getRadialPoint(adjustedExtensionLineAngle, 
                    mUV.getPaperSpaceTextPointToInnerJogOffset());
            var lineParallelToExtensionLineThroughEndPoint = new com.renvonix.geometry.AxisUV(
                this.getClippedPoint(base.getEndPoint()), adjustedExtensionLineAngle);
            return lineParallelToExtensionLineThroughEndPoint.getPointProjection(endPointInJogRange);
        }

        /// <summary>
        /// The outer jog sits one shoulder offset from extensionLineEndPoint along the adjusted
        /// angle; a zero offset returns the end point itself.
        /// </summary>
        private com.renvonix.geometry.PointUV getOuterJogPoint()
        {
            OrdinateDimensionUV mUV = this;
            if (mUV.getPaperSpaceTextPointToOuterJogOffset() == 0.0)
            {
                return this.extensionLineEndPoint;
            }
            return this.extensionLineEndPoint.getRadialPoint(mUV.getAdjustedExtensionLineAngle(), 
                mUV.getPaperSpaceTextPointToOuterJogOffset());
        }

        /// <summary>
        /// Twice the outer offset: a shoulder of 0.18 at scale 10 gives an outer offset of 1.8 and
        /// an inner offset of 3.6. The two offsets are zero together.
        /// </summary>
        private double getPaperSpaceTextPointToInnerJogOffset()
        {
            OrdinateDimensionUV mUV = this;
            return mUV.getPaperSpaceTextPointToOuterJogOffset() * 2.0;
        }

        private double getPaperSpaceTextPointToOuterJogOffset()
        {
            return this.getShoulderLength() * this.getPaperSpaceScale();
        }

        /// <summary>
        /// Builds an axis through the text point, perpendicular to the leader direction, and
        /// projects the start and end points onto it. It then reports whether the start-to-end
        /// segment intersects the segment between those two projections.
        /// </summary>
        private bool isTextBetweenStartAndEndPoint()
        {
            OrdinateDimensionUV mUV = this;
            var rangeLine = new com.renvonix.geometry.LineUV(base.getTextPoint(), 
                mUV.getAssumedOuterJogPoint());
            var bodyLine = new com.renvonix.geometry.LineUV(base.getStartPoint(), base.getEndPoint());
            var axis = new com.renvonix.geometry.AxisUV(base.getTextPoint(), 
                rangeLine.getAngle().add(com.renvonix.geometry.AngleUV.HALF_PI));
            var line2 = new com.renvonix.geometry.LineUV(axis.getPointProjection(
                base.getStartPoint()), axis.getPointProjection(base.getEndPoint()));
            return (bodyLine.findSegmentIntersection(line2) != null);
        }

        /// <summary>
        /// Sets the axis and drops cached data derived from the old one.
        /// </summary>
        private void setParallel(com.renvonix.geometry.AxisUV axis)
        {
            this.setAxis(axis, false);
            this.resetCachedData();
        }


    }
}
