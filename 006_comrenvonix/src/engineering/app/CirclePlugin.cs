/*
 * Drives a two-click circle tool. The first committed point becomes the center, and the second
 * submits a circle whose radius reaches that point. The current interest area decides each step:
 * processPoint moves it from PICK_CENTER_POINT to PICK_RADIUS_POINT, while mouse moves reach
 * processMoveLocation and stretch the preview circle toward the cursor. A diameter typed into the
 * parameter edit box can fix the size, and modifyCircle then rescales the preview along the last
 * cursor direction. submitCircle builds the primitive, applies constraints and an optional
 * diameter dimension, and reInitialize returns the tool to picking a center.
 */
namespace com.renvonix.engineering.app {
    public sealed class CirclePlugin : BlockPrimitiveDimensionPreviewPlugin {
        /// <summary>
        /// Marker overlay at the chosen center. createCrossHair and removeCrossHairs remove the
        /// previous overlay before replacing or dropping the reference, so only one is kept.
        /// </summary>
        private com.renvonix.ui.directX.HotSpotUV crossHair;

        /// <summary>
        /// Preview figure. It is created with zero radius when the center is picked and set back to
        /// null by reInitialize, and the radius-stage methods expect it to be set.
        /// </summary>
        private com.renvonix.geometry.CircleUV circle;
        /// <summary>
        /// Picked center, set in the center stage and read by every radius-stage computation.
        /// </summary>
        private com.renvonix.constraint.IReferencePointUV refCenter;
        /// <summary>
        /// Last cursor point in the radius stage. modifyCircle uses only its direction from the
        /// center, not its distance.
        /// </summary>
        private com.renvonix.constraint.IReferencePointUV refRadius;
        /// <summary>
        /// Latched true once a typed diameter differs from the preview circle, so that submitCircle
        /// adds a diameter dimension. It is cleared whenever edit boxes are removed or the tool
        /// reinitializes.
        /// </summary>
        private bool addDiameterDimension;
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override com.renvonix.geometry.PointUV inferRelations(com.renvonix.geometry.PointUV pickPoint, double worldThreshold, IBlockPrimitive coincidencePrimitive, com.fenvovio.jgl.Sequence alignmentHints) {
            CirclePlugin me = this;
            BlockInferenceConsort consort = this.getListener().getInferenceConsort();
            com.renvonix.geometry.PointUV inferredPoint;
            if ((this.getCurrentInterestArea() == BlockPrimitivePlugin.PICK_RADIUS_POINT)) {
                inferredPoint = pickPoint;
                if (!me.isDiameterFixed()) {
                    // Inferences left from the previous move are cleared, so only those for the
                    // current pick point are examined.
                    consort.resetInferences();
                    consort.inferConstraintsOnCircle(this.refCenter.getPoint(), pickPoint, worldThreshold, coincidencePrimitive);
                    bool tangentInferenced = false;
                    java.util.Enumeration infEnum = consort.getInferences().elements();
                    while (infEnum.hasMoreElements()) {
                        com.renvonix.engineering.client.BlockInference inference = ((com.renvonix.engineering.client.BlockInference)(infEnum.nextElement()));
                        int cType = inference.getConstraintType();
                        // All three branches do the same thing, so the earliest matching inference
                        // wins whichever of the three types it has.
                        if ((cType == 512)) {
                            tangentInferenced = true;
                            inferredPoint = inference.getSnapPoint();
                            break;
                        }
                        else {
                            if ((cType == 256)) {
                                tangentInferenced = true;
                                inferredPoint = inference.getSnapPoint();
                                break;
                            }
                            else {
                                if ((cType == 8)) {
                                    tangentInferenced = true;
                                    inferredPoint = inference.getSnapPoint();
                                    break;
                                }
                            }
                        }
                    }
                    if (!tangentInferenced && coincidencePrimitive == null && alignmentHints != null) {
                        com.renvonix.geometry.PointUV hintPoint = consort.calculateHintLines(inferredPoint, null, worldThreshold, alignmentHints);
                        if (hintPoint != null) {
                            inferredPoint = hintPoint;
                        }
                    }
                }
            }
            else {
                if (alignmentHints != null) {
                    com.renvonix.geometry.FigureUV inFig = ((coincidencePrimitive != null) 
                                ? coincidencePrimitive.getFigure() : null);
                    com.renvonix.geometry.PointUV hintPoint = consort.calculateHintLines(pickPoint, inFig, worldThreshold, alignmentHints);
                    if (hintPoint != null) {
                        pickPoint = hintPoint;
                    }
                }
                inferredPoint = pickPoint;
            }
            return inferredPoint;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override string getDefaultCursorID() {
            // The cursor choice follows isDisplay, the same flag later passed to
            // newCirclePrimitive.
            return (this.isDisplay()) ? "CIRCLE_CURSOR" : "CONSTRUCTION_CIRCLE_CURSOR";
        }
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override void previewSelectedPoint(com.renvonix.geometry.PointUV selectedPoint) {
            // A preview point only updates the rubber-band circle and never advances the stage.
            this.processMoveLocation(this.getSession().newReferencePoint(selectedPoint));
        }
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override void setSelectedPoint(com.renvonix.geometry.PointUV selectedPoint) {
            // A committed point either sets the center or, in the radius stage, submits the
            // circle.
            this.processPoint(this.getSession().newReferencePoint(selectedPoint), false);
        }
        
        /// <returns> true if the plugin cleared the operation, false otherwise.
        /// 
        /// </returns>
        /// <exception cref="BlockApplicationException">if the plugin was unable to reInitialized
        /// </exception>
        public override bool reInitialize() {
            // The base class resets first, then the overlay and per-circle state are dropped.
            // Setting the area last rebuilds edit boxes and hints for the center stage. The method
            // always returns true.
            base.reInitialize();
            this.removeCrossHairs();
            this.circle = null;
            this.refCenter = null;
            this.addDiameterDimension = false;
            this.setCurrentInterestArea(BlockPrimitivePlugin.PICK_CENTER_POINT);
            return true;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool canApplyHorzVertConstraints() {
            // Horizontal and vertical constraints are offered only while the center is being
            // picked.
            bool result = (this.getCurrentInterestArea() 
                        == BlockPrimitivePlugin.PICK_CENTER_POINT);
            return result;
        }
        
        /// <exception cref="BlockApplicationException">if circle can not be edited
        /// </exception>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void editPrimitive(java.lang.Integer parameterEdited) {
            CirclePlugin me = this;
            // The circle is rescaled to the typed value before the preview is redrawn and the base
            // class records the edit.
            me.modifyCircle(parameterEdited);
            this.getListener().updatePreview(this.getPreviewDisplaySymbols(this.circle));
            base.editPrimitive(parameterEdited);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override com.renvonix.geometry.FigureUV getPreviewPrimitiveFigure() {
            return this.circle;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void initialize(BlockListener listener) {
            base.initialize(listener, "ACTION_CirclePlugin");
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void initHints() {
            base.initHints();
            BlockListener listener = this.getListener();
            listener.addHintString(BlockPrimitivePlugin.PICK_CENTER_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_CirclePlugin_983"));
            listener.addHintString(BlockPrimitivePlugin.PICK_RADIUS_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_CirclePlugin_984"));
            // Setting the area after the hints are registered lets the listener show the center
            // hint at once.
            this.setCurrentInterestArea(BlockPrimitivePlugin.PICK_CENTER_POINT);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public void processMoveLocation(com.renvonix.constraint.IReferencePointUV refPoint) {
            CirclePlugin me = this;
            com.renvonix.utils.InterestArea currentArea = this.getCurrentInterestArea();
            // Once the diameter is fixed by typing, cursor moves no longer resize the preview, but
            // the hint is still refreshed.
            if (!me.isDiameterFixed() 
                        && (currentArea == BlockPrimitivePlugin.PICK_RADIUS_POINT)) {
                this.refRadius = refPoint;
                // circle and refCenter come from processPoint, so this path relies on the center
                // stage having run.
                this.circle.modifyCircle(this.refCenter.getPoint(), this.refRadius.getPoint());
                this.getListener().updatePreview(this.getPreviewDisplaySymbols(this.circle));
            }
            this.getListener().updateHint(currentArea);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void processPoint(com.renvonix.constraint.IReferencePointUV refPoint, bool isFigureAtPoint) {
            CirclePlugin me = this;
            if ((this.getCurrentInterestArea() == BlockPrimitivePlugin.PICK_CENTER_POINT)) {
                this.refCenter = refPoint;
                // The center is used for both points, so the circle starts with zero radius until
                // the cursor moves.
                this.circle = new com.renvonix.geometry.CircleUV(this.refCenter.getPoint(), this.refCenter.getPoint());
                this.crossHair = me.createCrossHair(this.refCenter);
                // Switching the stage also rebuilds the edit boxes, which now offer a diameter
                // field.
                this.setCurrentInterestArea(BlockPrimitivePlugin.PICK_RADIUS_POINT);
            }
            else {
                // The second click commits the current preview circle.
                me.submitCircle();
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void removeCrossHairs() {
            if ((this.crossHair != null)) {
                ((com.renvonix.ui.directX.FigureOverlayAdapter)this.crossHair).remove();
                this.crossHair = null;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void removeParameterEditBoxes() {
            // setupParameterEditBoxes calls this before building new boxes, so every stage change
            // also resets the dimension flag.
            this.addDiameterDimension = false;
            base.removeParameterEditBoxes();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void setCurrentInterestArea(com.renvonix.utils.InterestArea currentInterestArea) {
            base.setCurrentInterestArea(currentInterestArea);
            if (this.getUseRealTimeDimensioning()) {
                this.setupParameterEditBoxes();
            }
            // Pick start mode is on only in the center stage.
            this.setPickStartMode((currentInterestArea == BlockPrimitivePlugin.PICK_CENTER_POINT));
            this.getListener().updateHint(currentInterestArea);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void setupParameterEditBoxes() {
            this.removeParameterEditBoxes();
            // Only the radius stage gets an edit box, and it holds just the diameter.
            if ((this.getCurrentInterestArea() == BlockPrimitivePlugin.PICK_RADIUS_POINT)) {
                CirclePlugin me = this;
                java.lang.Integer[] parameters = new java.lang.Integer[1];
                parameters[0] = BlockPrimitiveDimensionPreviewPlugin.CIRCLE_DIAMETER;
                me.prepareParameterEditBoxes(parameters);
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void submitPrimitive(java.lang.Integer parameterEdited) {
            CirclePlugin me = this;
            // The circle is rescaled first, the edit goes to the base class, and then the circle
            // is built from the rescaled preview.
            me.modifyCircle(parameterEdited);
            base.submitPrimitive(parameterEdited);
            me.submitCircle();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override string updateCursorHint(com.renvonix.geometry.PointUV location) {
            string hint = null;
            // With real-time dimensioning on, the edit box shows the size, so no cursor text is
            // produced and null is returned.
            if ((!this.getUseRealTimeDimensioning() 
                        && (this.getCurrentInterestArea() == BlockPrimitivePlugin.PICK_RADIUS_POINT))) {
                // The hint shows the diameter, twice the cursor's distance from the center: a
                // cursor 7.5 away gives 15.
                double hintDistance = (this.refCenter.getPoint().distance(location)) * 2;
                hint = com.renvonix.executive.locale.LString.getLocalizedString("DLG_CirclePlugin", this.getFormattedMeasurement(hintDistance));
            }
            return hint;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void updateMoveLocation(int currentX, int currentY) {
            // The base class updates first, then the preview circle, and the dimension preview
            // last so that it reflects the new circle.
            base.updateMoveLocation(currentX, currentY);
            this.processMoveLocation(this.getListener().getReferencePoint(currentX, currentY));
            this.updateDimensionPreview();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void updatePrimitivePreview() {
            this.getListener().updatePreview(this.getPreviewDisplaySymbols(this.circle));
        }
        
        private com.renvonix.ui.directX.HotSpotUV createCrossHair(com.renvonix.constraint.IReferencePointUV refPoint) {
            if ((this.crossHair != null)) {
                ((com.renvonix.ui.directX.FigureOverlayAdapter)this.crossHair).remove();
            }
            this.crossHair = this.getListener().newHotSpotUV(null, refPoint.getPoint());
            this.crossHair.setHotSpotType(1);
            return this.crossHair;
        }
        
        private bool isDiameterFixed() {
            BlockPrimitiveDimensionPreviewPlugin.PreviewConsort entryConsort = this.getPreviewConsort(BlockPrimitiveDimensionPreviewPlugin.CIRCLE_DIAMETER);
            // With no diameter consort, the diameter counts as free.
            return (entryConsort != null) && entryConsort.isParameterFixed();
        }
        
        public CirclePlugin() : 
                base() {
            this.addDiameterDimension = false;
        }
        
        private void modifyCircle(java.lang.Integer parameterEdited) {
            double previewDiameter = this.getPreviewConsort(BlockPrimitiveDimensionPreviewPlugin.CIRCLE_DIAMETER).getParameterValue();
            if ((parameterEdited == BlockPrimitiveDimensionPreviewPlugin.CIRCLE_DIAMETER)) {
                CirclePlugin me = this;
                // Once true, the flag stays true until reset. With radius 5 the preview is 10:
                // typing 12 sets it, while typing 10 leaves it unchanged.
                me.addDiameterDimension = this.addDiameterDimension 
                            || (previewDiameter != (2 * this.circle.getRadius()));
                if (this.addDiameterDimension) {
                    // Inferred constraints tied to the circle diameter are filtered as soon as a
                    // dimension is planned.
                    this.filterInferredConstraints(BlockPrimitiveDimensionPreviewPlugin.CIRCLE, BlockPrimitiveDimensionPreviewPlugin.CIRCLE_DIAMETER);
                }
            }
            // The cursor direction is kept and the length replaced: with center (0,0) and
            // refRadius (3,4), the unit vector is (0.6,0.8), and diameter 20 gives radius point
            // (6,8).
            com.renvonix.geometry.VectorUV dispRadiusVect = (new com.renvonix.geometry.VectorUV(this.refCenter.getPoint(), this.refRadius.getPoint())).normalize();
            com.renvonix.geometry.PointUV dispRadiusPoint = this.refCenter.getPoint().offset(dispRadiusVect.scale((previewDiameter / 2)));
            this.circle.modifyCircle(this.refCenter.getPoint(), dispRadiusPoint);
        }
        
        private void submitCircle() {
            // The diameter value pair is read before the parameter transaction is cancelled, and
            // is later handed to the dimension.
            com.fenvovio.jgl.Pair diameterPair = this.getParamterValue(BlockPrimitiveDimensionPreviewPlugin.CIRCLE_DIAMETER);
            this.cancelParameterTransaction();
            // The radius comes from the preview circle, and the layer is the context's current
            // entity layer.
            IBlockPrimitive circle0 = this.getSession().newCirclePrimitive(this.refCenter, this.circle.getRadius(), this.isDisplay(), false, new EntityHeaderProperties(this.getContext().getCurrentEntityLayerId(), null));
            if ((circle0 != null)) {
                if (this.addDiameterDimension) {
                    // Filtering is repeated just before applyConstraints, and the dimension is
                    // created only after the constraints are applied.
                    this.filterInferredConstraints(BlockPrimitiveDimensionPreviewPlugin.CIRCLE, BlockPrimitiveDimensionPreviewPlugin.CIRCLE_DIAMETER);
                }
                this.applyConstraints(circle0);
                if (this.addDiameterDimension) {
                    this.createCircularDimension(circle0, diameterPair, BlockPrimitiveDimensionPreviewPlugin.CIRCLE_DIAMETER);
                }
            }
            // This cleanup runs whether or not the primitive was created, leaving the tool back in
            // the center stage.
            this.closeChangeTransaction();
            this.clearPreview();
            this.reInitialize();
        }
    }
}
