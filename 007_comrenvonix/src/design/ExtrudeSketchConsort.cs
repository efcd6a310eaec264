/*
 * Computes the sketch and profile geometry of an extrusion and keeps up to three editable
 * dimensions: depth, draft angle and thin-wall thickness. The dimensions are laid out in a plane
 * built along the extrusion direction. The producer supplies the sketch, end condition, draft
 * angle and wall offsets, which updateDimensions reads. It then shifts the planes for mid-plane
 * and through-all extents and creates each dimension on first need. On later calls it repositions
 * a dimension or drops it when it no longer applies. The getters expose those results, so
 * updateDimensions must run before they hold anything useful.
 */
namespace com.renvonix.design {
    using System;
    
    
    /// <summary>
    /// Summary description for ExtrudeSketchConsort.
    ///
    /// </summary>
    public sealed class ExtrudeSketchConsort {
        private const double STANDARD_TEXT_OFFSET = 1;

        private const double STANDARD_TEXT_MULTIPLE = 0.1;

        /// <summary>
        /// Static, so all instances share it and every constructor call overwrites it.
        /// updateDimensions divides by it, so a zero factor makes the text offset infinite.
        /// </summary>
        private static double modelUnitConversionFactor;
        
        /// <summary>
        /// Set by the constructor; while true, updateDimensions leaves the thin-wall dimension as
        /// it is.
        /// </summary>
        private bool disableThinDimensions;
        
        private IExtrudeSketchProducer producer;
        
        private com.renvonix.engineering.MeasurementFormat distanceFormat;
        
        private com.renvonix.engineering.MeasurementFormat angleFormat;
        
        private com.renvonix.engineering.UnitOptions unitOptions;
        
        private com.renvonix.engineering.DimensionStyle dimStyle;
        
        /// <summary>
        /// Plane at the far end of the extrusion, where the profile figure lies.
        /// </summary>
        private com.renvonix.geometry.PlaneXYZ profilePlane;
        
        private com.renvonix.geometry.FigureUV profileFigure;

        private com.renvonix.geometry.ExtentUV profileExtents;
        
        /// <summary>
        /// Sketch plane, moved back along the direction for mid-plane and through-all extents.
        /// </summary>
        private com.renvonix.geometry.PlaneXYZ sketchPlane;
        
        private com.renvonix.geometry.FigureUV sketchFigure;

        private com.renvonix.geometry.ExtentUV sketchExtents;
        
        /// <summary>
        /// Plane through the centre of the sketch extents, built along the extrusion direction; all
        /// three dimensions are drawn in it.
        /// </summary>
        private com.renvonix.geometry.PlaneXYZ dimensionPlane;
        
        private com.renvonix.engineering.DimensionXYZ depthDimensionXYZ;
        
        private com.renvonix.engineering.LinearDimensionUV depthDimensionUV;
        
        /// <summary>
        /// Depth as the dimensions use it. It is signed by the depth direction and, for mid-plane
        /// and through-all extents, reduced by the part lying behind the sketch plane.
        /// </summary>
        private double adjustedDepth;
        
        private com.renvonix.engineering.DimensionXYZ draftDimensionXYZ;
        
        private com.renvonix.engineering.AngularDimensionUV draftDimensionUV;
        
        private com.renvonix.engineering.DimensionXYZ thinDimensionXYZ;
        
        private com.renvonix.engineering.LinearDimensionUV thinDimensionUV;

        /// <summary>
        /// Stores the formats, unit options and style used for every dimension this instance
        /// builds, and overwrites the shared conversion factor.
        /// </summary>
        public ExtrudeSketchConsort(IExtrudeSketchProducer producer, com.renvonix.engineering.MeasurementFormat distanceFormat, com.renvonix.engineering.MeasurementFormat angleFormat, com.renvonix.engineering.UnitOptions unitOptions, com.renvonix.engineering.DimensionStyle dimStyle, double modelUnitConversionFactor) {
            this.disableThinDimensions = true;
            this.producer = producer;
            this.distanceFormat = distanceFormat;
            this.angleFormat = angleFormat;
            ExtrudeSketchConsort.modelUnitConversionFactor = modelUnitConversionFactor;
            this.unitOptions = unitOptions;
            this.dimStyle = dimStyle;
        }
        
        public double getAdjustedDepth() {
            return adjustedDepth;
        }

        /// <summary>
        /// Builds a new sequence on each call from whichever dimensions currently exist, in depth,
        /// draft, thin order; an empty sequence means none apply.
        /// </summary>
        public com.fenvovio.jgl.Sequence getAllDimensions() {
            com.fenvovio.jgl.Array seq = new com.fenvovio.jgl.Array();
            
            if (depthDimensionXYZ != null)
                seq.add(depthDimensionXYZ);
            if (draftDimensionXYZ != null) {
                ((com.renvonix.engineering.AngularDimensionUV)draftDimensionXYZ.getDimension()).fixQuadrantDirection();
                seq.add(draftDimensionXYZ);
            }
            if (thinDimensionXYZ != null)
                seq.add(thinDimensionXYZ);
            
            return seq;
        }

        public com.renvonix.engineering.DimensionXYZ getDepthDimension() {
            return depthDimensionXYZ;
        }

        public com.renvonix.geometry.PlaneXYZ getDimensionPlane() {
            return dimensionPlane;
        }

        public com.renvonix.engineering.DimensionXYZ getDraftDimension() {
            return draftDimensionXYZ;
        }

        public com.renvonix.geometry.ExtentUV getProfileExtents() {
            return profileExtents;
        }

        public com.renvonix.geometry.FigureUV getProfileFigure() {
            return profileFigure;
        }

        public com.renvonix.geometry.PlaneXYZ getProfilePlane() {
            return profilePlane;
        }

        public com.renvonix.geometry.ExtentUV getSketchExtents() {
            return sketchExtents;
        }

        public com.renvonix.geometry.FigureUV getSketchFigure() {
            return sketchFigure;
        }

        public com.renvonix.geometry.PlaneXYZ getSketchPlane() {
            return sketchPlane;
        }

        public com.renvonix.engineering.DimensionXYZ getThinDimension() {
            return thinDimensionXYZ;
        }

        public void updateDimensions() {
            IDesignSketch si = producer.getSketch();
            IBoundaryCondition bc = producer.getBoundaryCondition();
            // Does nothing, leaving every earlier result in place, unless there is a sketch and an
            // end condition. An offset-to-topology end condition also needs a chosen target.
            if ((si != null) && 
                (bc != null) && 
                ((!(bc is IOffsetTopologyEndCondition) || ((IOffsetTopologyEndCondition)bc).getTopologyTarget() != null))) {
                sketchPlane = si.getPlane();
                sketchFigure = si.getFigure();
                sketchExtents = sketchFigure.getExtents();
                com.renvonix.geometry.VectorXYZ dirVector = bc.getDirection();
                com.renvonix.geometry.VectorXYZ nDirVector = bc.getDirection().reverse();
                com.renvonix.geometry.AngleUV draftAngle = producer.getActualDraftAngle();
                // Angles within a millionth of a degree of zero count as no draft.
                bool hasDraftAngle = (System.Math.Abs(draftAngle.getDegrees()) > 1e-06);
                bool isPositiveDraft = draftAngle.isGreaterThan(com.renvonix.geometry.AngleUV.ZERO);
                
                adjustedDepth = bc.getActualDepth();
                bool isDepthNegative = false;
                // These end conditions report the depth sign themselves; the others take it from
                // the sign of their depth parameter's value.
                if ((bc is IOffsetTopologyEndCondition) || (bc is IThroughAllEndCondition) || (bc is IToNextEndCondition)) {
                    if (bc != null)
                        isDepthNegative = bc.getIsDepthNegative();
                }
                else {
                    isDepthNegative = (bc.getDepth().getDoubleValue() < 0.0);
                }
                // Example: an actual depth of 5 with a negative depth gives adjustedDepth -5.
                adjustedDepth = (!isDepthNegative)? adjustedDepth: -adjustedDepth;
                // The profile plane is the sketch plane translated by adjustedDepth times the
                // direction, or times the reversed direction when the depth is negative. Mid-plane
                // and through-all extents recompute it below.
                if (isDepthNegative)
                    profilePlane = com.renvonix.geometry.TransformXYZ.newTranslation(nDirVector.scale(adjustedDepth)).transform(sketchPlane);
                else
                    profilePlane = com.renvonix.geometry.TransformXYZ.newTranslation(dirVector.scale(adjustedDepth)).transform(sketchPlane);
                
                bool isThin = producer.isThin();
                // Thin features grow their extents by the outside wall offset, so the half-width
                // used below, and with it the depth dimension line, grows by that offset.
                if (isThin)
                    sketchExtents = sketchExtents.expand(producer.getOutsideOffset().getDouble().doubleValue());
                
                com.renvonix.geometry.PointUV pointUV = sketchExtents.getCenter();
                com.renvonix.geometry.PointXYZ pointXYZ = sketchPlane.mapUVtoXYZ(pointUV);
                // The dimension plane passes through the extents' centre on the sketch plane. It
                // is built from the sketch U vector crossed with the direction actually used, plus
                // that direction.
                if (isDepthNegative)
                    dimensionPlane = new com.renvonix.geometry.PlaneXYZ(pointXYZ, sketchPlane.getUvector().crossProduct(nDirVector), nDirVector);
                else
                    dimensionPlane = new com.renvonix.geometry.PlaneXYZ(pointXYZ, sketchPlane.getUvector().crossProduct(dirVector), dirVector);
                
                double offset = 0;
                // Part of the solid lies behind the sketch for these extents: offset is half the
                // adjusted depth for mid-plane, or the through-all negative depth.
                if ((bc is IMidPlaneCondition) || (bc is IThroughAllEndCondition)) {
                    offset = !(bc is IMidPlaneCondition)? ((IThroughAllEndCondition) bc).getNegativeDepth(): adjustedDepth / 2;
                    // Example for a mid-plane depth of 10: offset is 5, the sketch plane moves
                    // back 5, the profile plane lands 10 beyond it, and adjustedDepth ends at 5.
                    sketchPlane = com.renvonix.geometry.TransformXYZ.newTranslation(dirVector.scale(-System.Math.Abs(offset))).transform(sketchPlane);
                    pointXYZ = sketchPlane.mapUVtoXYZ(pointUV);
                    if ((adjustedDepth != 0) && hasDraftAngle) {
                        // The outline is offset by +curOffset for mid-plane and -curOffset for
                        // through-all. curOffset is tan(draft) times the offset distance; for
                        // example, a 45° draft and an offset of 5 give 5.
                        double curOffset = draftAngle.getTangent() * System.Math.Abs(offset);
                        sketchFigure = si.getOffsetFigure((!(bc is IMidPlaneCondition))? -curOffset: curOffset);
                    }
                    profilePlane = com.renvonix.geometry.TransformXYZ.newTranslation(dirVector.scale(System.Math.Abs(adjustedDepth))).transform(sketchPlane);
                    adjustedDepth -= offset;
                }
                
                // Text spacing in model units: a conversion factor of 2 gives 5.
                double textOffset = 10 / ExtrudeSketchConsort.modelUnitConversionFactor;
                // Sideways run of a drafted wall over the dimensioned depth, e.g. tan(45°) × 10 =
                // 10. It sets the far point's second coordinate and the profile offset below.
                double textMultiple = draftAngle.getTangent() * System.Math.Abs(adjustedDepth);
                // calculate vertical distance
                com.renvonix.geometry.PointUV point;
                com.renvonix.geometry.PointUV pointx;
                // Points use (depth, half-width) coordinates. point sits at the sketch side, at
                // -offset for mid-plane, and pointx at the far end shifted sideways by the draft
                // run. Example: extents from 0 to 8 in u give half-width 4, and a blind depth of
                // 10 with a 45° draft gives point (0, 4) and pointx (10, 14).
                if (bc is IMidPlaneCondition) {
                    point = new com.renvonix.geometry.PointUV(-offset, sketchExtents.upper.u - pointUV.u);
                    pointx = point.offset(adjustedDepth + offset, textMultiple);
                }
                else {
                    point = new com.renvonix.geometry.PointUV(0, sketchExtents.upper.u - pointUV.u);
                    pointx = point.offset(adjustedDepth, textMultiple);
                }
                // Only blind and mid-plane extents with nonzero depth get a depth dimension; any
                // other case discards an existing one, so getDepthDimension returns null.
                if ((adjustedDepth == 0) || (!(bc is IBlindEndCondition) && !(bc is IMidPlaneCondition))) {
                    if (depthDimensionXYZ != null)
                        depthDimensionXYZ = null;
                }
                else {
                    // Built once and then reused, so the depth driver, format and dual annotation
                    // are fixed at first creation; later calls only move it.
                    if (depthDimensionXYZ == null) {
                        com.renvonix.engineering.Measurement measurement = new com.renvonix.engineering.Measurement(0, distanceFormat);
                        com.renvonix.engineering.DimensionAnnotation.updateForModifiedDimensionStyle(measurement, 0, null, false, dimStyle, false);
                        com.renvonix.engineering.DimensionAnnotation dimensionAnnotation = null;
                        dimensionAnnotation = new com.renvonix.engineering.DimensionAnnotation(dimStyle, unitOptions, new com.renvonix.engineering.EntityHeaderProperties(0, null), measurement, new com.renvonix.utils.TextBundle(dimStyle.dimTextFont));
                        depthDimensionUV = new com.renvonix.engineering.LinearDimensionUV(dimStyle, dimensionAnnotation, new com.renvonix.engineering.EntityHeaderProperties(0, null));
                        if (dimStyle.showDualDimensions) {
                            com.renvonix.engineering.DimensionAnnotation dualDimensionAnnotation = null;
                            dualDimensionAnnotation = dimensionAnnotation.createDualDimensionAnnotation(dimensionAnnotation.getUnitOptions(), depthDimensionUV);
                            depthDimensionUV.setDualAnnotation(dualDimensionAnnotation);
                            dualDimensionAnnotation.updateForModifiedDimensionStyle(depthDimensionUV);
                        }
                        // Driven by the end condition's depth parameter, not by adjustedDepth.
                        depthDimensionUV.setDriver(bc.getDepth(), false);
                        depthDimensionUV.setFormat(distanceFormat);
                        // DimensionXYZ
                        depthDimensionXYZ = new com.renvonix.engineering.LinearDimensionXYZ(depthDimensionUV, dimensionPlane, bc.getDepth());
                    }
                    // The dimension plane is rebuilt on each call, so the reused dimension is
                    // re-attached to it before its points change.
                    depthDimensionXYZ.setPlane(dimensionPlane);
                    // Text sits at the midpoint of the two points, pushed textOffset further out
                    // on the side given by the sign of point's second coordinate.
                    com.renvonix.geometry.PointUV textPointUV = point.midPoint(pointx).offset(0, (point.v >= 0)? textOffset: -textOffset);
                    depthDimensionUV.modifyDimension(point, pointx, textPointUV);
                }
                // Draft dimension
                textOffset *= ExtrudeSketchConsort.STANDARD_TEXT_MULTIPLE * adjustedDepth;
                // textOffset was just scaled by 0.1 times adjustedDepth, so its sign follows the
                // depth. With zero depth or no draft, the profile is the sketch figure and extents
                // as they stand, and the draft dimension is dropped.
                if ((adjustedDepth == 0) || (!hasDraftAngle)) {
                    profileFigure = sketchFigure;
                    profileExtents = sketchExtents;
                    if (draftDimensionXYZ != null)
                        draftDimensionXYZ = null;
                }
                else {
                    // The profile is the sketch outline offset by the draft run. A null result
                    // yields empty extents and leaves any existing draft dimension untouched.
                    profileFigure = si.getOffsetFigure(textMultiple);
                    if (profileFigure == null)
                        profileExtents = com.renvonix.geometry.ExtentUV.EMPTY_UV;
                    else {
                        profileExtents = profileFigure.getExtents();
                        // Created once with the angle format and a tolerance, and driven by the
                        // producer's draft angle parameter rather than the actual angle used
                        // above.
                        if (draftDimensionXYZ == null) {
                            com.renvonix.engineering.Measurement measurement = new com.renvonix.engineering.Measurement(0, angleFormat);
                            measurement.setTolerance(new com.renvonix.engineering.Tolerance(dimStyle, true));
                            com.renvonix.engineering.DimensionAnnotation.updateForModifiedDimensionStyle(measurement, 2, unitOptions, false, dimStyle, false);
                            com.renvonix.engineering.DimensionAnnotation dimensionAnnotation = null;
                            dimensionAnnotation = new com.renvonix.engineering.DimensionAnnotation(dimStyle, unitOptions, new com.renvonix.engineering.EntityHeaderProperties(0, null), measurement, new com.renvonix.utils.TextBundle(dimStyle.dimTextFont));
                            draftDimensionUV = new com.renvonix.engineering.AngularDimensionUV(dimStyle, dimensionAnnotation, new com.renvonix.engineering.EntityHeaderProperties(0, null));
                            if (dimStyle.showDualDimensions) {
                                com.renvonix.engineering.DimensionAnnotation dualDimensionAnnotation = null;
                                dualDimensionAnnotation = dimensionAnnotation.createDualDimensionAnnotation(dimensionAnnotation.getUnitOptions(), draftDimensionUV);
                                draftDimensionUV.setDualAnnotation(dualDimensionAnnotation);
                                dualDimensionAnnotation.updateForModifiedDimensionStyle(draftDimensionUV);
                            }
                            draftDimensionUV.setDriver(producer.getDraftAngle(), false);
                            draftDimensionUV.setFormat(angleFormat);
                            // DimensionXYZ
                            draftDimensionXYZ = new com.renvonix.engineering.AngularDimensionXYZ(draftDimensionUV, dimensionPlane, producer.getDraftAngle());
                        }
                        draftDimensionXYZ.setPlane(dimensionPlane);
                        // The reference leg runs from pointx along the U normal, reversed for a
                        // negative adjusted depth. The drafted leg follows the draft angle, or pi
                        // minus it when the depth is negative.
                        com.renvonix.geometry.VectorUV normal = (!(adjustedDepth < 0))? com.renvonix.geometry.VectorUV.UNIT_NORMAL_U: com.renvonix.geometry.VectorUV.UNIT_NORMAL_U.reverse();
                        com.renvonix.geometry.AxisUV dimAxis = new com.renvonix.geometry.AxisUV(pointx, normal);
                        com.renvonix.geometry.AxisUV draftAxis = new com.renvonix.geometry.AxisUV(pointx, (!isDepthNegative)? draftAngle.asVector(): com.renvonix.geometry.AngleUV.PI.subtract(draftAngle).asVector());
                        // Example: textOffset 2 and a 30° draft place the text about 1.73 along
                        // and 0.5 across from pointx.
                        com.renvonix.geometry.PointUV textPointUV = pointx.offset(textOffset * draftAngle.getCosine(), System.Math.Abs(textOffset) * draftAngle.getSine() / 2);
                        draftDimensionUV.modifyDimension(dimAxis, draftAxis, dimAxis.origin, draftAxis.origin, textPointUV);
                    }
                }
                
                // Thin dimension
                if (!disableThinDimensions)
                {
                // Follows the same drop, create-once and reposition pattern as the depth
                // dimension, keyed on a nonzero depth and a thin feature.
                if ((adjustedDepth == 0) || (!isThin)) {
                    if (thinDimensionXYZ != null)
                        thinDimensionXYZ = null;
                }
                else {
                    if (thinDimensionXYZ == null) {
                        com.renvonix.engineering.Measurement measurement = new com.renvonix.engineering.Measurement(0, distanceFormat);
                        com.renvonix.engineering.DimensionAnnotation.updateForModifiedDimensionStyle(measurement, 0, null, false, dimStyle, false);
                        com.renvonix.engineering.DimensionAnnotation dimensionAnnotation = null;
                        dimensionAnnotation = new com.renvonix.engineering.DimensionAnnotation(dimStyle, unitOptions, new com.renvonix.engineering.EntityHeaderProperties(0, null), measurement, new com.renvonix.utils.TextBundle(dimStyle.dimTextFont));
                        thinDimensionUV = new com.renvonix.engineering.LinearDimensionUV(dimStyle, dimensionAnnotation, new com.renvonix.engineering.EntityHeaderProperties(0, null));
                        if (dimStyle.showDualDimensions) {
                            com.renvonix.engineering.DimensionAnnotation dualDimensionAnnotation = null;
                            dualDimensionAnnotation = dimensionAnnotation.createDualDimensionAnnotation(dimensionAnnotation.getUnitOptions(), thinDimensionUV);
                            thinDimensionUV.setDualAnnotation(dualDimensionAnnotation);
                            dualDimensionAnnotation.updateForModifiedDimensionStyle(thinDimensionUV);
                        }
                        thinDimensionUV.setFormat(distanceFormat);
                        thinDimensionUV.setVertical();
                        // DimensionXYZ
                        thinDimensionXYZ = new com.renvonix.engineering.LinearDimensionXYZ(thinDimensionUV, dimensionPlane, null);
                    }
                    thinDimensionXYZ.setPlane(dimensionPlane);
                    // Wall thickness is the outside plus the inside offset; for example, 1 and 0.5
                    // give 1.5.
                    double thinOffset = producer.getOutsideOffset().getDouble().doubleValue() + producer.getInsideOffset().getDouble().doubleValue();
					// The dimension spans from point down by the wall thickness, with the text
					// placed textOffset back along the depth axis.
					com.renvonix.geometry.PointUV point2 = point.offset(-textOffset, 0);
					com.renvonix.geometry.PointUV point1 = point.offset(0, -thinOffset);                  
                    thinDimensionUV.modifyDimension(point, point1, point2);
                }
                }
            }
        }

		/// <summary>
		/// Returns a shallow copy, so dimensions, planes and figures are shared with the original
		/// until updateDimensions replaces them.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public object MemberwiseClone() {
			object returnValue;
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			returnValue = base.MemberwiseClone();
			return returnValue;
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
    }
}
