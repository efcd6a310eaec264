/*
 * Draws straight display or guide lines from pairs of picked points and chains them into a
 * polyline. When a line is submitted without landing on an existing figure, its end becomes the
 * next start; a double click, a click on a figure or a reinitialization ends the chain. The
 * interest area switches between picking the first point and picking the next point. In next-point
 * mode each cursor move runs inference snapping, reshapes the preview line to the constrained end
 * and refreshes the dimension preview. Length and angle edit boxes can fix either value, and the
 * angle is measured against a reversed copy of the previous chained line while that line still
 * exists. Submitting creates the primitive, applies the inferred constraints, adds any requested
 * dimensions, then resets and re-arms the chain.
 */
using com.renvonix.constraint;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;
using java.util;

namespace com.renvonix.engineering.app
{
    public class LinePlugin : BlockPrimitiveDimensionPreviewPlugin
    {
        /// <summary>
        /// Point markers at the line's start and end. Each stays null when the listener is not
        /// showing the point page, so every removal checks for null first.
        /// </summary>
        private com.renvonix.ui.directX.HotSpotUV startCrossHair, endCrossHair;

        /// <summary>
        /// Preview line. It is created with zero length on the first pick, then reshaped by drags
        /// and parameter edits; submitPrimitive takes its end as the end point to submit.
        /// </summary>
        private LineUV line;
        /// <summary>
        /// Reference point the current line starts from. Null means the first point has not been
        /// picked yet, and processPoint branches on that.
        /// </summary>
        private IReferencePointUV refStart;

        /// <summary>
        /// Line created last in the chain. It is the mate that relative angles are measured from
        /// and the second line of an angular dimension, and it is forgotten once it is no longer in
        /// the definition.
        /// </summary>
        private IBlockPrimitive lastLinePrimitive;
        /// <summary>
        /// True once the start point was carried over from the previous line's end. The next pick
        /// then swaps refStart for the listener's coincident reference point.
        /// </summary>
        private bool isLastRefEndSaved;
        /// <summary>
        /// Set when a length edit really changes the value. The flag is sticky across repeated
        /// edits until the edit boxes are removed or the plugin reinitializes, and it decides
        /// whether submitLine creates a dimension.
        /// </summary>
        private bool addLinearDimension;
        private bool addAngleDimension;

        public LinePlugin()
        {
            lastLinePrimitive = null;
            isLastRefEndSaved = false;
            addLinearDimension = false;
            addAngleDimension = false;
        }

        public override bool canApplyHorzVertConstraints()
        {
            LinePlugin _this = this;
            bool tmp;
            // Horizontal and vertical constraints are refused only while the second point is being
            // picked with the length or the angle fixed. During the first pick they are always
            // allowed.
            if (getCurrentInterestArea() == BlockPrimitivePlugin.PICK_NEXT_POINT)
                if (!_this.isLengthFixed() && !_this.isAngleFixed())
                    tmp = true;
                else
                    tmp = false;
            else
                tmp = true;
            return tmp;
        }

        public override bool checkForObjectsAtLocation()
        {
            bool shouldCheck;
            // Object lookup at the cursor runs only for display lines and only while the second
            // point is being picked.
            if (isDisplay() && getCurrentInterestArea() == BlockPrimitivePlugin.PICK_NEXT_POINT)
                shouldCheck = true;
            else
                shouldCheck = false;
            return shouldCheck;
        }

        public override void doubleClick(int currentX, int currentY)
        {
            // Ends the chain: inferences are cleared, the view is refreshed and the preview
            // dropped, and the plugin is reset to first-point mode before the selection is
            // cleared.
            BlockListener listener = getListener();
            listener.clearBlockInferences();
            listener.updateAll(true, null, false, false);
            clearPreview();
            reInitialize();
            listener.getContext().clearSelection();
        }

        public override void editPrimitive(Integer parameterEdited)
        {
            LinePlugin _this = this;
            // The line is rebuilt from the edited values before the preview is refreshed and
            // before the base class handles the edit.
            _this.modifyLine(parameterEdited);
            getListener().updatePreview(
                                    getPreviewDisplaySymbols(line)
                    );

            base.editPrimitive(
                     parameterEdited
                );
        }

        public override string getDefaultCursorID()
        {
            LinePlugin _this = this;
            string tmp;
            // Guide lines, which are not display lines, get the construction cursor.
            if (!_this.isDisplay())
                tmp = "CONSTRUCTION_LINE_CURSOR";
            else
                tmp = "LINE_CURSOR";
            return tmp;
        }

        public override FigureUV getPreviewPrimitiveFigure()
        {
            return line;
        }

        public override FigureUV getReferencePrimitiveFigure()
        {
            LineUV mate = null;

            // Returns null unless a previous chained line exists and is still among the
            // definition's display or guide primitives. A vanished primitive is dropped here, so
            // later calls skip the lookup.
            if (lastLinePrimitive != null)
            {
                IBlockDefinition definition = getListener()
                .getSession().getDefinition();

                Sequence display = definition.getDisplayPrimitives();
                Sequence guide = definition.getGuidePrimitives();

                if (display.contains(lastLinePrimitive) ||
                    guide.contains(lastLinePrimitive)
                )
                {
                    // The previous line ended where the new line starts, so its reversed copy
                    // begins at that shared point. The stored figure itself is not reversed.
                    mate =
                     (LineUV) ((LineUV)lastLinePrimitive
                        .getFigure())
                       .copy();
                    mate.reverse();
                }
                else
                    lastLinePrimitive = null;
            }

            return mate;
        }

        public override PointUV inferRelations(
                PointUV pickPoint,
                double worldThreshold,
                IBlockPrimitive coincidencePrimitive,
                Sequence alignmentHints
            )
        {
            LinePlugin _this = this;

            PointUV tmp;

            BlockInferenceConsort blockInferenceGenerator = getListener()
                                                                    .getInferenceConsort();

            // Snapping along the line needs a start point in next-point mode. Otherwise only
            // alignment hints can move the pick point.
            if (refStart != null &&
                getCurrentInterestArea() == BlockPrimitivePlugin.PICK_NEXT_POINT
            )
            {
                // Begins from the end point already constrained by any fixed length or angle.
                PointUV endPoint = _this.getLineEndPt(pickPoint);

                blockInferenceGenerator.resetInferences();
                blockInferenceGenerator.inferConstraintsOnLine(
                        refStart.getPoint(),
                        endPoint,
                        worldThreshold,
                        coincidencePrimitive
                    );
                Enumeration inferences = blockInferenceGenerator.getInferences().elements();

                // numFigs counts the figures the end point is tied to: the coincidence primitive
                // plus one per inference. Each inference also moves endPoint to its snap point, so
                // the last one wins. For example, a coincidence primitive plus one inference gives
                // 2, and neither angle nor alignment snapping is tried.
                FigureUV fig = null;
                int numFigs = 0;
                bool isRadiusCoincidence = false;

                if (coincidencePrimitive != null)
                {
                    numFigs++;
                    fig = coincidencePrimitive.getFigure();
                }

                while (inferences.hasMoreElements())
                {
                    BlockInference inference = (BlockInference) inferences.nextElement();
                    int constraintType = inference.getConstraintType();
                    endPoint = inference.getSnapPoint();
                    // For constraint type 512, the figure is a circle centred on the start point
                    // and passing through the snap point. The flag lets angle snapping still run
                    // as if no figure had been found.
                    if (constraintType == 512)
                    {
                        fig = new CircleUV(refStart.getPoint(), endPoint);
                        isRadiusCoincidence = true;
                    }
                    else
                        fig = inference.getFigure();
                    numFigs++;
                }

                // check for no intersections
                if (numFigs < 2)
                {
                    // check angle snaps
                    PointUV alternatePoint = null;
                    // Angle snapping runs only when no figure, or only that circle, is attached,
                    // and only when an angle consort exists. The consort's right-hand-rule flag is
                    // passed negated.
                    if (fig == null || isRadiusCoincidence)
                    {
                        PreviewConsort consort
                            = getPreviewConsort(LINE_ANGLE);
                        if (consort != null)
                        {
                            alternatePoint = getAngleInferenceConsort()
                                .getNearestAngleSnapPoint(
                                    line.getStart(),
                                    endPoint,
                                    getListener().getAngleSnapThreshold(),
                                    !consort.isRightHandRule());
                            if (alternatePoint != null)
                                endPoint = alternatePoint;
                        }
                    }

                    // check aligned points
                    if (alignmentHints != null)
                    {
                        PointUV intersectPoint = blockInferenceGenerator
                            .calculateHintLines(
                                endPoint, fig, worldThreshold, alignmentHints);

                        // An alignment intersection is used only if angle snapping did not already
                        // move the point.
                        if (alternatePoint == null && intersectPoint != null)
                            endPoint = intersectPoint;
                    }
                }

                tmp = endPoint;
            }
            else
            {
                // In first-point mode only alignment hints can move the pick, and they are
                // intersected without a figure.
                if (alignmentHints != null)
                {
                    PointUV intersectPoint = blockInferenceGenerator
                        .calculateHintLines(
                            pickPoint, null, worldThreshold, alignmentHints);
                    if (intersectPoint != null)
                        pickPoint = intersectPoint;
                }
                tmp = pickPoint;
            }

            return tmp;
        }

        public override void initHints()
        {
            base.initHints();

            BlockListener listener = getListener();
            listener.addHintString(
                             PICK_FIRST_POINT,
                            LString.getLocalizedString("DLG_LinePlugin_997")
                        );
            listener.addHintString(
                             PICK_NEXT_POINT,
                            LString.getLocalizedString("DLG_LinePlugin_998")
                        );

            // Setting the area also sets pick-start mode and pushes the hint, so the hint strings
            // are registered before it is first shown.
            setCurrentInterestArea(BlockPrimitivePlugin.PICK_FIRST_POINT);
        }

        public override void initialize(BlockListener listener)
        {
            base.initialize(listener, "ACTION_LinePlugin");

            // The angular snap axes start without a reference line; submitLine later aims them
            // along the previous line.
            this.getAngleInferenceConsort().setupAngularSnapAxes();
        }

        public override void previewSelectedPoint(PointUV selectedPoint)
        {
            LinePlugin _this = this;
            // Only reshapes the preview; no primitive is created.
            _this.processDragLocation(
                                        getSession().newReferencePoint(selectedPoint)
                                );
        }

        public override void processPoint(IReferencePointUV refPoint, bool isFigureAtPoint)
        {
            LinePlugin _this = this;

            // First pick: the line starts as a zero-length segment at the start point, any old
            // start marker is replaced, and the plugin switches to picking the next point.
            if (refStart == null)
            {
                refStart = refPoint;
                line = new LineUV(refStart.getPoint(), refStart.getPoint());

                if (startCrossHair != null)
                    startCrossHair.remove();

                startCrossHair = _this.createCrossHair(refStart.getPoint());

                setCurrentInterestArea(BlockPrimitivePlugin.PICK_NEXT_POINT);
            }
            else
            {

                // On a chained line, the start came from the previous end. Before the line is
                // created, that start is replaced by the listener's coincident reference point for
                // it.
                if (isLastRefEndSaved)
                    refStart = getListener().getCoincidentReferencePoint(refStart);

                if (endCrossHair != null)
                    endCrossHair.remove();

                endCrossHair = _this.createCrossHair(line.getEnd());

                // With a fixed length or angle, the clicked reference point is moved in the
                // session to the constrained end, so the submitted line follows the edit boxes
                // rather than the raw click.
                if (_this.isLengthFixed() || _this.isAngleFixed())
                    getSession().setReferencePoint(refPoint, _this.getLineEndPt(refPoint.getPoint()));

                _this.submitLine(refPoint, isFigureAtPoint);
            }
        }

        public override void removeCrossHairs()
        {
            if (startCrossHair != null)
            {
                startCrossHair.remove();
                startCrossHair = null;
            }

            if (endCrossHair != null)
            {
                endCrossHair.remove();
                endCrossHair = null;
            }
        }

        public override void removeParameterEditBoxes()
        {
            // Dropping the edit boxes also drops any pending dimension requests.
            addLinearDimension = addAngleDimension = false;
            base.removeParameterEditBoxes();
        }

        public override void setCurrentInterestArea(InterestArea currentInterestArea)
        {
            base.setCurrentInterestArea(currentInterestArea);

            // With real-time dimensioning, the edit boxes are rebuilt on every area change. The
            // pick-start flag is true only in first-point mode.
            if (getUseRealTimeDimensioning())
                setupParameterEditBoxes();

            setPickStartMode(currentInterestArea == BlockPrimitivePlugin.PICK_FIRST_POINT);
            getListener().updateHint(currentInterestArea);
        }

        public override void setupParameterEditBoxes()
        {
            // Old boxes are removed first, which also resets the dimension flags. Length and angle
            // boxes exist only while the next point is being picked.
            removeParameterEditBoxes();

            if (getCurrentInterestArea() == BlockPrimitivePlugin.PICK_NEXT_POINT)
            {
                LinePlugin _this = this;

                Integer[] arr = new Integer[2];
                arr[0] = LINE_LENGTH;
                arr[1] = LINE_ANGLE;

                _this.prepareParameterEditBoxes(arr);
            }
        }

        public override void submitPrimitive(Integer parameterEdited)
        {
            LinePlugin _this = this;
            // The line's computed end is submitted as the end point with isFigureAtPoint false, so
            // the chain continues from there.
            _this.modifyLine(parameterEdited);
            base.submitPrimitive(
                    parameterEdited
                );

            _this.submitLine(
                getSession().newReferencePoint(line.getEnd()),
                false
            );
        }

        public override string updateCursorHint(PointUV location)
        {
            string tmp = null;
            // A length and angle text hint appears only when real-time dimensioning is off and the
            // plugin is in next-point mode; otherwise null is returned. The local line runs from
            // the start to the cursor and leaves the preview field untouched.
            if (!getUseRealTimeDimensioning() &&
                getCurrentInterestArea() == BlockPrimitivePlugin.PICK_NEXT_POINT)
            {
                PointUV endPoint = refStart.getPoint();

                LineUV line = new LineUV(endPoint, location);
                return LString.getLocalizedString(
                               "DLG_LinePlugin",
                               getFormattedMeasurement(endPoint.distance(location)),
                               getFormattedAngle(line.getAngle().getRadians())
                           );
            }
            return tmp;
        }

        public override void updateMoveLocation(
            int currentX,
            int currentY
            )
        {
            // Each move updates the drag preview first, then the hint and the dimension preview.
            base.updateMoveLocation(currentX,currentY);
            LinePlugin _this = this;
            _this.updateDragLocation(currentX, currentY);
            _this.getListener().updateHint(_this.getCurrentInterestArea());
            _this.updateDimensionPreview();
        }

        public override void updatePrimitivePreview()
        {
            // Nothing is previewed before the start point is picked.
            if (getCurrentInterestArea() == BlockPrimitivePlugin.PICK_NEXT_POINT)
                getListener().updatePreview(
                                        getPreviewDisplaySymbols(line)
                        );
        }

        private HotSpotUV createCrossHair(PointUV point)
        {
            HotSpotUV tmp = null;
            // Returns null when the point page is hidden, so no marker is drawn.
            if (getListener().showingPointPage())
            {
                tmp = getListener().newHotSpotUV(null, point);
                tmp.setHotSpotType(1);
            }
            return tmp;
        }

        /// <summary>
        /// Maps a picked point to the end the fixed parameters allow. With neither parameter fixed,
        /// the pick is returned unchanged.
        /// </summary>
        private PointUV getLineEndPt(PointUV pickPoint)
        {
            LinePlugin _this = this;
            bool lengthFixed = _this.isLengthFixed();
            bool angleFixed = _this.isAngleFixed();
            PointUV startPoint = refStart.getPoint();

            PointUV tmp;
            // With both parameters fixed, modifyLine has already placed the end, so the current
            // end is kept.
            if (lengthFixed && angleFixed)
                tmp = line.getEnd();
            else if (!lengthFixed && angleFixed)
            {
                PreviewConsort angleConsort = getPreviewConsort(LINE_ANGLE);
                // With only the angle fixed, the length follows the cursor distance and only the
                // direction is forced.
                double length = startPoint.distance(pickPoint);
                AngleUV angleValue = (AngleUV) angleConsort.getValue();
                LineUV referenceLine = (LineUV) getReferencePrimitiveFigure();
                // Without a previous line the angle is absolute. When the rule is not right-handed
                // it is mirrored; for example, 30 degrees becomes 2π minus 30, which is 330
                // degrees.
                if (referenceLine == null)
                {
                    referenceLine = new LineUV(
                                            startPoint,
                                            startPoint.offset(VectorUV.UNIT_NORMAL_U.scale(0.5 * length))
                                        );
                    if (!angleConsort.isRightHandRule())
                        angleValue = AngleUV.TWO_PI.subtract(angleValue);
                }
                else
                {
                    AngleUV referenceAngle = referenceLine.getAngle();
                    // With a previous line, the entered angle is added to or subtracted from its
                    // reversed direction, depending on the rule. For example, a reversed mate at
                    // 180 degrees with an entry of 45 gives 225 right-handed and 135 otherwise.
                    angleValue = angleConsort.isRightHandRule()
                                    ? referenceAngle.add(angleValue)
                                    : referenceAngle.subtract(angleValue);
                }

                // For example, start (0,0), pick (3,4) and an absolute angle of 90 degrees give a
                // length of 5 and an end of (0,5).
                tmp = new PointUV(
                            startPoint.u + length * java.lang.Math.cos(angleValue.getRadians()),
                            startPoint.v + length * java.lang.Math.sin(angleValue.getRadians())
                    );
            }
            else if (lengthFixed && !angleFixed)
            {
                // With only the length fixed, the direction runs from the start to the pick and is
                // scaled to the fixed length. For example, start (0,0), pick (3,4) and length 10
                // give an end of (6,8).
                double length
                    = getPreviewConsort(LINE_LENGTH).getParameterValue();
                AngleUV angleValue = startPoint.findAngle(pickPoint);
                tmp = new PointUV(
                            startPoint.u + length * java.lang.Math.cos(angleValue.getRadians()),
                            startPoint.v + length * java.lang.Math.sin(angleValue.getRadians())
                    );
            }
            else
                tmp = pickPoint;

            return tmp;
        }

        private bool isAngleFixed()
        {
            LinePlugin _this = this;
            PreviewConsort angleConsort
                = _this.getPreviewConsort(LINE_ANGLE);


            // False when no angle consort exists, so a missing edit box counts as not fixed.
            return angleConsort != null &&
                        angleConsort.isParameterFixed();
        }

        private bool isLengthFixed()
        {
            LinePlugin _this = this;
            PreviewConsort lengthConsort
                = _this.getPreviewConsort(LINE_LENGTH);


            return lengthConsort != null &&
                        lengthConsort.isParameterFixed();
        }

        private void modifyLine(Integer parameterEdited)
        {
            // The old length and angle are kept to decide below whether the edit really changed
            // anything.
            double oldLength = line.getLength();
            AngleUV oldAngle = line.getAngle();

            // Both consorts are used without a null check, so both edit boxes must exist when this
            // runs.
            double length =
                    getPreviewConsort(LINE_LENGTH)
                        .getParameterValue();

            AngleUV angle =
                    AngleUV.fromRadians(
                            getPreviewConsort(LINE_ANGLE)
                                .getParameterValue());

            LineUV mate = (LineUV) getReferencePrimitiveFigure();

            // With no previous line the entry is absolute. If the current line points into the
            // third or fourth quadrant, the entry is mirrored to 2π minus the entry, keeping the
            // line in those quadrants; for example, a line at 300 degrees with an entry of 30
            // gives 330.
            if (mate == null)
            {
                mate = new LineUV(
                                line.getStart(),
                                line.getStart().offset(VectorUV.UNIT_NORMAL_U.scale(0.5 * line.getLength()))
                        );
                if (oldAngle.isInThirdOrFourthQuadrant())
                    angle = AngleUV.TWO_PI.subtract(angle);
            }
            else
            {
                // Otherwise the entry is relative to the reversed previous line, added or
                // subtracted according to the rule.
                angle = getPreviewConsort(LINE_ANGLE).isRightHandRule()
                                ? mate.getAngle().add(angle)
                                : mate.getAngle().subtract(angle);
            }


            if (parameterEdited == LINE_LENGTH)
            {
                // Length is compared exactly. A real change requests a dimension and filters the
                // inferred constraints for the line length.
                addLinearDimension |= length != oldLength;
                if (addLinearDimension)
                    filterInferredConstraints(
                        BlockPrimitiveDimensionPreviewPlugin .LINE,
                        BlockPrimitiveDimensionPreviewPlugin.LINE_LENGTH);
            }

            if (parameterEdited == LINE_ANGLE)
            {
                // The angle is compared within 1e-06 against the resolved absolute angle, so
                // re-entering the value that gives the current direction counts as no change.
                addAngleDimension |= !oldAngle.equals(angle, 1e-06);
                if (addAngleDimension)
                    filterInferredConstraints(
                        BlockPrimitiveDimensionPreviewPlugin.LINE,
                        BlockPrimitiveDimensionPreviewPlugin.LINE_ANGLE);
            }

           // The line is rebuilt from the start point with the resolved length and absolute angle.
           line.modifyLine(
                                    refStart.getPoint(),
                                    length,
                                    angle
                            );
        }

        private void processDragLocation(
            IReferencePointUV refEnd
            )
        {
            LinePlugin _this = this;
            // A null reference point leaves the preview as it was. In first-point mode there is no
            // line to stretch.
            if (refEnd == null)
                return;

            if (getCurrentInterestArea() == BlockPrimitivePlugin.PICK_NEXT_POINT)
            {
                line.modifyLine(
                    refStart.getPoint(),
                    _this.getLineEndPt(refEnd.getPoint())
                );

                getListener().updatePreview(
                    getPreviewDisplaySymbols(line)
                );
            }
        }


        private void submitLine(
                                IReferencePointUV refPoint,
                                bool isFigureAtPoint)
        {
            LinePlugin _this = this;
            // The values are read before the parameter transaction is cancelled, because the
            // dimensions created below need them.
            Pair lengthVal
                    = getParamterValue(LINE_LENGTH);

            Pair angleVal
                    = getParamterValue(LINE_ANGLE);

            cancelParameterTransaction();

            IReferencePointUV end = refPoint;
            IReferencePointUV nextStart = end;

            // If no primitive is created, constraints and dimensions are skipped, but the
            // transaction is still closed and the plugin still reset.
            IBlockPrimitive tmp = getSession().newLinePrimitive(
                                    refStart,
                                    end,
                                    isDisplay(),
                                    false,
                                    new EntityHeaderProperties(
                                      getContext()
                                      .getCurrentEntityLayerId(), null
                                    ));

            if (tmp != null)
            {
                // Inferred constraints are filtered again just before being applied, since the
                // flags may have been set by an earlier edit.
                if (addLinearDimension)
                    filterInferredConstraints(
                        BlockPrimitiveDimensionPreviewPlugin.LINE,
                        BlockPrimitiveDimensionPreviewPlugin.LINE_LENGTH);

                if (addAngleDimension)
                    filterInferredConstraints(
                        BlockPrimitiveDimensionPreviewPlugin.LINE,
                        BlockPrimitiveDimensionPreviewPlugin.LINE_ANGLE);

                _this.applyInferredConstraints(tmp);

                if (addLinearDimension)
                    _this.createLinearDimension(
                                        tmp,
                                        lengthVal,
                                        LINE_LENGTH
                                );
                // The angular dimension pairs the new line with the previous one.
                // lastLinePrimitive still holds that line here because reInitialize, which clears
                // it, runs below.
                if (addAngleDimension)
                    _this.createAngularDimension(
                                        tmp,
                                        lastLinePrimitive,
                                        angleVal,
                                        LINE_ANGLE
                                );
            }

            closeChangeTransaction();

            clearPreview();

            // reInitialize clears refStart, lastLinePrimitive and the flags and returns to
            // first-point mode. The chained state is re-armed right after.
            reInitialize();

            // Landing on an existing figure ends the chain; otherwise the end becomes the next
            // start.
            if (!isFigureAtPoint)
            {
                refStart = nextStart;
                startCrossHair = _this.createCrossHair(refStart.getPoint());
                isLastRefEndSaved = true;

                if (tmp != null)
                {
                    lastLinePrimitive = tmp;
                    // Angle snapping is aimed along the reversed new line, which
                    // getReferencePrimitiveFigure can return only after lastLinePrimitive is set.
                    getAngleInferenceConsort().setupAngularSnapAxes(
                        ((LineUV) getReferencePrimitiveFigure()));
                }

                setCurrentInterestArea(BlockPrimitivePlugin.PICK_NEXT_POINT);
            }
        }

        public override bool reInitialize()
        {
            // Resets all chain state and always returns true. doubleClick and submitLine rely on
            // it to return to first-point mode.
            base.reInitialize();

            removeCrossHairs();

            refStart = null;
            lastLinePrimitive = null;
            isLastRefEndSaved = false;

            addLinearDimension = false;
            addAngleDimension = false;

            getAngleInferenceConsort().setupAngularSnapAxes();

            setCurrentInterestArea(BlockPrimitivePlugin.PICK_FIRST_POINT);
            return true;
        }

        public override void setSelectedPoint(PointUV selectedPoint)
        {
            // A selected point is handled like a click that did not land on a figure.
            processPoint(getSession().newReferencePoint(selectedPoint), false);
        }

        public override void updateDragLocation(int currentX, int currentY)
        {
            LinePlugin _this = this;
            base.updateDragLocation(currentX, currentY);
            // The listener turns the cursor position into a reference point. It may return null,
            // which processDragLocation ignores.
            _this.processDragLocation(getListener().getReferencePoint(currentX, currentY));
        }
    }
}
