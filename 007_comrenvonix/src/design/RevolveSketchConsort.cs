/*
 * Keeps the dimensions shown for a revolve: an angular one for the sweep angle and, for thin
 * revolves, a linear one for the thickness. updateDimensions pulls the sketch, axis, angle and
 * offsets from the producer and recomputes the sketch plane, figure, extents and a dimension
 * plane. It creates each dimension once and repositions it on later calls. The getters return what
 * the last update stored, so they are null before the first one. The private offset helper reads
 * the extents and plane fields, so it must run after updateDimensions sets them.
 */
using System;

using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design
{
    public sealed class RevolveSketchConsort
    {
        /// <summary>
        /// Gap added around the sketch, scaled by the distance format's display unit conversion
        /// factor. With a factor of 1, it adds 1 to the arc radius and shifts the thin dimension's
        /// text by 1.
        /// </summary>
        private const double STANDARD_TEXT_OFFSET = 1;
        private const double STANDARD_TEXT_MULTIPLE = 3;

        private IRevolveSketchProducer producer;
        private com.renvonix.engineering.MeasurementFormat distanceFormat;
        private com.renvonix.engineering.MeasurementFormat angleFormat;
        private UnitOptions unitOptions;
        private DimensionStyle dimStyle;

        private PlaneXYZ sketchPlane;
        private FigureUV sketchFigure;
        private ExtentUV sketchExtents;

        private PlaneXYZ dimensionPlane;

        private com.renvonix.engineering.DimensionXYZ revolveDimensionXYZ;
        private AngularDimensionUV revolveDimensionUV;

        private com.renvonix.engineering.DimensionXYZ thinDimensionXYZ;
        private LinearDimensionUV thinDimensionUV;

        public RevolveSketchConsort(IRevolveSketchProducer producer, com.renvonix.engineering.MeasurementFormat distanceFormat, com.renvonix.engineering.MeasurementFormat angleFormat, com.renvonix.engineering.UnitOptions unitOptions, com.renvonix.engineering.DimensionStyle dimStyle)
        {
            this.producer = producer;
            this.distanceFormat = distanceFormat;
            this.angleFormat = angleFormat;
            this.unitOptions = unitOptions;
            this.dimStyle = dimStyle;
        }

        public Sequence getAllDimensions()
        {
            // A new container is built on every call. It holds the revolve dimension and then the
            // thin one, each only if present, and is empty before any update or after a zero or
            // full angle.
            com.fenvovio.jgl.Array dims = new com.fenvovio.jgl.Array();
            if (revolveDimensionXYZ != null)
            {
                ((Sequence)dims).add(revolveDimensionXYZ);
            }
            if (thinDimensionXYZ != null)
            {
                ((Sequence)dims).add(thinDimensionXYZ);
            }
            return dims;
        }

        public PlaneXYZ getDimensionPlane()
        {
            return dimensionPlane;
        }

        public com.renvonix.engineering.DimensionXYZ getRevolveDimension()
        {
            return revolveDimensionXYZ;
        }

        public ExtentUV getSketchExtents()
        {
            return sketchExtents;
        }

        public FigureUV getSketchFigure()
        {
            return sketchFigure;
        }

        public PlaneXYZ getSketchPlane()
        {
            return sketchPlane;
        }

        public com.renvonix.engineering.DimensionXYZ getThinDimension()
        {
            return thinDimensionXYZ;
        }

        public void updateDimensions()
        {
            RevolveSketchConsort eg = this;
            IDesignSketch sketch = producer.getSketch();
            AxisXYZ revolveAxis = producer.getRevolveAxis();

            // If either value is missing, the method does nothing, and all stored dimensions,
            // planes and extents keep their previous values.
            if (sketch != null && revolveAxis != null)
            {
                sketchPlane = sketch.getPlane();
                sketchFigure = sketch.getFigure();
                sketchExtents = sketchFigure.getExtents();

                bool isThin = producer.isThin();
                if (isThin)
                {
                    // For thin revolves the extents grow by the outside offset, so the centre and
                    // the text offset computed below include it.
                    sketchExtents = sketchExtents.expand(producer.getOutsideOffset().getDouble().doubleValue());
                }

                // the location for the dimension text
                PointUV centroidUV = sketchExtents.getCenter();
                // The origin is mapped as a point and the direction, a VectorXYZ, as a vector, so
                // the plane's origin does not shift it.
                AxisUV revolveAxisUV = new AxisUV(
                    sketchPlane.mapXYZtoUV(revolveAxis.origin),
                    sketchPlane.mapXYZtoUV(revolveAxis.direction)
                );
                PointUV revolvePointUV = revolveAxisUV.nearest(centroidUV);
                PointXYZ revolvePointXYZ = sketchPlane.mapUVtoXYZ(revolvePointUV);
                double dimTextOffset = eg.getTextPointOffsetFromSketchCenter(revolvePointXYZ, centroidUV);

                // Built from the axis point nearest the sketch centre and from the axis direction.
                // It is recomputed on every update and pushed into existing dimensions through
                // setPlane.
                dimensionPlane = new PlaneXYZ(revolvePointXYZ, revolveAxis.direction);
                AngleUV angleInSketch = producer.getRevolveAngle().getAngle();

                // the location for the revolve angle maximum value
                PointUV maxPointInDimPlaneUV = dimensionPlane.mapXYZtoUV(
                    sketchPlane.mapUVtoXYZ(centroidUV));
                // One end of the angle is the sketch centre expressed in the dimension plane. The
                // other end is that same point rotated by the revolve angle.
                PointUV rotatedPointInDimPlaneUV = TransformUV.newRotation(
                    angleInSketch).transform(maxPointInDimPlaneUV);

                PointUV rotatedStartPtDim = maxPointInDimPlaneUV;
                PointUV rotatedEndPtDim = rotatedPointInDimPlaneUV;

                AxisUV dimStartLineUV = new AxisUV(PointUV.ORIGIN_UV, rotatedStartPtDim);
                AxisUV dimEndLineUV = new AxisUV(PointUV.ORIGIN_UV, rotatedEndPtDim);

                double dimTextOffsetX2 = STANDARD_TEXT_OFFSET * distanceFormat.getDisplayUnitConversionFactor();
                // The arc radius adds the text offset and the standard gap to the start line's
                // direction length. With 4, 2 and a conversion factor of 1 it is 7, and both end
                // points are rescaled to 7 along their own directions.
                double arcLength = dimStartLineUV.direction.getLength() + dimTextOffset + dimTextOffsetX2;

                rotatedStartPtDim = rotatedStartPtDim.normalize().scale(arcLength);
                rotatedEndPtDim = rotatedEndPtDim.normalize().scale(arcLength);

                dimStartLineUV = new AxisUV(PointUV.ORIGIN_UV, rotatedStartPtDim);
                dimEndLineUV = new AxisUV(PointUV.ORIGIN_UV, rotatedEndPtDim);

                // bail if the revolve angle is coincident
                if (angleInSketch.Equals(AngleUV.ZERO) || angleInSketch.Equals(AngleUV.TWO_PI))
                {
                    // A zero or full-turn angle drops both dimensions and returns before anything
                    // is created or moved. The plane, figure and extents fields have already been
                    // updated by then.
                    if (revolveDimensionXYZ != null)
                    {
                        revolveDimensionXYZ = null;
                    }
                    if (thinDimensionXYZ != null)
                    {
                        thinDimensionXYZ = null;
                    }

                    return;
                }

                // create or modify the dimension
                if (revolveDimensionXYZ == null)
                {
                    // Reached only on the first update with a usable angle. The measurement starts
                    // at 0, and the revolve angle parameter is attached below as the dimension's
                    // driver.
                    Measurement meas = new Measurement(0d, angleFormat);
                    meas.setTolerance(new Tolerance(dimStyle, true));
                    DimensionAnnotation.updateForModifiedDimensionStyle(meas, 2, unitOptions, false, dimStyle, false);

                    DimensionAnnotation annotation = null;
                    annotation = new DimensionAnnotation(dimStyle, unitOptions, new EntityHeaderProperties(0, null), meas, new TextBundle(dimStyle.dimTextFont));
                    revolveDimensionUV = new AngularDimensionUV(producer.getDefaultDimensionStyle(), annotation, new EntityHeaderProperties(0, null));
                    // The dual annotation is built from the primary annotation's unit options and
                    // attached before the dimension is wrapped in its XYZ form.
                    if (dimStyle.showDualDimensions)
                    {
                        DimensionAnnotation dualAnnot = null;
                        dualAnnot = annotation.createDualDimensionAnnotation(annotation.getUnitOptions(), revolveDimensionUV);
                        revolveDimensionUV.setDualAnnotation(dualAnnot);
                        dualAnnot.updateForModifiedDimensionStyle(revolveDimensionUV);
                    }

                    revolveDimensionUV.setAllowAngleGreaterThan180(true);
                    revolveDimensionUV.setDriver(producer.getRevolveAngle(), false);
                    revolveDimensionUV.setFormat(angleFormat);

                    revolveDimensionXYZ = new AngularDimensionXYZ(revolveDimensionUV, dimensionPlane,
                        producer.getRevolveAngle());

                }

                revolveDimensionXYZ.setPlane(dimensionPlane);

                // the end points of the actual dimension need to be "between" the sketch end points
                PointUV arcEndPtDim = TransformUV.newRotation(angleInSketch.divideBy(2)).transform(rotatedStartPtDim);
                arcEndPtDim = arcEndPtDim.normalize().scale(dimStartLineUV.direction.getLength());

                // For a negative angle, the start and end lines and points are passed swapped, so
                // the dimension receives them in the reverse order of a positive sweep.
                if (angleInSketch.isLessThan(AngleUV.ZERO))
                { // opposite direction
                    revolveDimensionUV.modifyDimension(dimEndLineUV, dimStartLineUV, rotatedPointInDimPlaneUV, maxPointInDimPlaneUV, arcEndPtDim);
                }
                else
                {
                    revolveDimensionUV.modifyDimension(dimStartLineUV, dimEndLineUV, maxPointInDimPlaneUV, rotatedPointInDimPlaneUV, arcEndPtDim);
                }

                if (isThin)
                {
                    if (thinDimensionXYZ == null)
                    {
                        // Created once while the revolve is thin. Unlike the angular dimension, it
                        // gets no tolerance, null unit options in the style update, and null as
                        // its parameter.
                        Measurement meas = new Measurement(0d, distanceFormat);
                        DimensionAnnotation.updateForModifiedDimensionStyle(meas,
                            0,
                            null, false, dimStyle, false);

                        DimensionAnnotation annotation = null;
                        annotation = new DimensionAnnotation(dimStyle, unitOptions, new EntityHeaderProperties(0, null), meas, new TextBundle(dimStyle.dimTextFont));
                        thinDimensionUV = new LinearDimensionUV(producer.getDefaultDimensionStyle(), annotation, new EntityHeaderProperties(0, null));
                        if (dimStyle.showDualDimensions)
                        {
                            DimensionAnnotation dualAnnot = null;
                            dualAnnot = annotation.createDualDimensionAnnotation(annotation.getUnitOptions(), thinDimensionUV);
                            thinDimensionUV.setDualAnnotation(dualAnnot);
                            dualAnnot.updateForModifiedDimensionStyle(thinDimensionUV);

                        }
                        thinDimensionUV.setFormat(distanceFormat);

                        thinDimensionXYZ = new LinearDimensionXYZ(thinDimensionUV, dimensionPlane, null);
                    }
                    thinDimensionUV.setParallel(dimStartLineUV.perpendicular());
                    thinDimensionXYZ.setPlane(dimensionPlane);

                    // Thickness is the outside plus the inside offset. The inner point is the
                    // sketch centre moved that far back along the start line's angle, so a centre
                    // at (4, 0) with thickness 1 gives (3, 0).
                    double sketchThicknessXYZ = producer.getOutsideOffset().getDouble().doubleValue() + producer.getInsideOffset().getDouble().doubleValue();
                    AngleUV startAngleUV = dimStartLineUV.findAngle();
                    PointUV revolveInnerInDimPlaneUV = maxPointInDimPlaneUV.offset(
                        -sketchThicknessXYZ * startAngleUV.getCosine(), -sketchThicknessXYZ * startAngleUV.getSine());

                    // offset the inner dim point one "unit" to make room for the text
                    AngleUV radialAngleUV = startAngleUV.add(AngleUV.HALF_PI);
                    // The text is pushed off the midpoint between the outer start point and the
                    // inner point, against the direction 90 degrees past the start line. With a
                    // start at 0 degrees, a gap of 1 and an outer point (7, 0), the midpoint (5,
                    // 0) moves to (5, -1). When the angle is negative the gap is negated, so it
                    // moves to (5, 1).
                    if (angleInSketch.isLessThan(AngleUV.ZERO))
                    { // opposite direction
                        dimTextOffsetX2 = -dimTextOffsetX2;
                    }
                    arcEndPtDim = rotatedStartPtDim.midPoint(revolveInnerInDimPlaneUV).
                        offset(-dimTextOffsetX2 * radialAngleUV.getCosine(), -dimTextOffsetX2 * radialAngleUV.getSine());

                    thinDimensionUV.modifyDimension(maxPointInDimPlaneUV, revolveInnerInDimPlaneUV, arcEndPtDim);
                }
                else
                {
                    // Turning thin off drops only the XYZ dimension. Turning it on again later
                    // builds a new one.
                    thinDimensionXYZ = null;
                }
            }
        }

        /// <summary>
        /// Returns the distance from the sketch centre to where a line leaving the centre, pointing
        /// away from the axis point, first meets the extents rectangle. The line is as long as the
        /// larger extent side times the centre's distance from the axis point. Example: extents 4
        /// wide and 2 high spanning u from 3 to 7, centre (5, 0), axis point (0, 0). The line runs
        /// from (5, 0) to (25, 0) and meets the rectangle at (7, 0), giving 2.
        /// </summary>
        private double getTextPointOffsetFromSketchCenter(PointXYZ revolvePoint, PointUV sketchCentroid)
        {
            double offset = sketchExtents.getWidth();
            double heightOffset = sketchExtents.getHeight();

            if ((offset - heightOffset) < 0)
            {
                offset = heightOffset;
            }

            PointUV startPointUV = sketchPlane.mapXYZtoUV(revolvePoint);
            VectorUV v = new VectorUV(startPointUV, sketchCentroid);
            LineUV upLineUV = new LineUV(sketchCentroid, sketchCentroid.offset(v.scale(offset)));
            RectangleUV sketchRectangle = new RectangleUV(sketchExtents);
            Sequence intersectionPts = upLineUV.getIntersections(sketchRectangle);
            // With no intersection, the larger of width and height is returned. Otherwise the
            // first point in the returned sequence is used.
            if (!intersectionPts.isEmpty())
            {
                PointUV pointOffset = (PointUV)upLineUV.getIntersections(sketchRectangle).front();
                offset = sketchCentroid.distance(pointOffset);
            }

            return offset;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public object MemberwiseClone()
        {
            // The clone is the shallow member-wise copy from the base, so it shares the producer,
            // formats, planes and dimension objects with the original.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
