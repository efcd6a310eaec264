/*
 * Base class for sketch-editing plugins over a block definition. It holds the state a tool needs
 * while a BlockListener drives it: a change-transaction flag, lasso-drag and dimension-drag state,
 * preview symbols and interest-area hints. initialize must run first, because it stores the
 * listener that nearly every method reaches through. terminate removes the observer and sets the
 * listener to null, so no method that uses the listener can run after it until initialize runs
 * again. Mouse input drives the lasso through startLassoDragging, updateLassoDragging and
 * stopLassoDragging, and a dimension through startDimensionDragging, updateDimensionDragging and
 * stopDimensionDragging. Many virtual methods are empty or return fixed values, and three nested
 * classes tie callbacks back to the plugin instance.
 */
using com.ms.wfc.ui;
using com.renvonix.utils;
using com.renvonix.ui.directX;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.constraint;
using com.renvonix.engineering.ui;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.design.client;

namespace com.renvonix.engineering.app
{
    public abstract class BlockDefinitionPlugin : IConstraintTypesUV, ISketchPlugin {
        /// <summary>
        /// Interest areas used as keys for the hint strings set in initHints; processLassoPoint and
        /// updateLassoDragging switch the shown hint between these two as the lasso goes from its
        /// first corner to its second.
        /// </summary>
        public static readonly InterestArea BLOCKDEFINITION_PICK_OBJECTS = new InterestArea("BLOCKDEFINITION_PICK_OBJECTS");
        public static readonly InterestArea BLOCKDEFINITION_PICK_DRAG_SELECT = new InterestArea("BLOCKDEFINITION_PICK_DRAG_SELECT");
        /// <summary>
        /// Pen widths for preview symbols: PREVIEW_PENWIDTH for the dashed and solid previews,
        /// PREVIEW_CHUBBY_PENWIDTH for getPreviewSolidChubbySymbol.
        /// </summary>
        public const int PREVIEW_PENWIDTH = 0;
        public const int PREVIEW_CHUBBY_PENWIDTH = 2;
        public const int CONSTRAINT_MODE_NONE = 0;
        public const int CONSTRAINT_MODE_GLOBAL = 1;
        public const int CONSTRAINT_MODE_RELATIVE = 2;
        /// <summary>
        /// Compared by reference in exitRelativePointPickMode to decide whether the saved interest
        /// area is restored.
        /// </summary>
        public static readonly InterestArea PICK_RELATIVE_POINT = new InterestArea("PICK_RELATIVE_POINT");
        /// <summary>
        /// Distance in pixels from the dimension-line midpoint within which
        /// updateDimensionTextPoint moves dragged text onto the midpoint.
        /// </summary>
        public const int DIMENSION_CENTER_THRESHOLD = 10;

        public IBusyBodyContextObject busyBodyContext;

        public bool m_vpss_canSelectRelativePoint = true;

        /// <summary>
        /// World distance covered by one canvas pixel during a dimension drag; -1.0 marks it unset,
        /// and setMMPerPixel and resetMMPerPixel bracket each drag.
        /// </summary>
        public double mmPerPixel = -1.0;

        /// <summary>
        /// Reused Measurement objects for formatting; initialize and privateInitialize replace them
        /// with fresh zero-valued ones in the context's current formats.
        /// </summary>
        private Measurement angle;

        private Measurement distanceForCursor;

        /// <summary>
        /// Dimension being dragged, or null when no drag is active; the drag methods and
        /// DragRolloverPredicate all test it.
        /// </summary>
        private IBlockDimension dragDimension;

        /// <summary>
        /// Text point at drag start, passed together with the final text point to
        /// modifyDimensionTextPoint.
        /// </summary>
        private PointUV dragDimensionStartPoint;

        private BlockListener listener;

        /// <summary>
        /// Cached line pattern looked up by getPreviewSymbol; privateInitialize clears it so the
        /// next preview looks it up again.
        /// </summary>
        private LinePattern lineDashedPattern;

        /// <summary>
        /// The DimensionUV of dragDimension, moved live during the drag and shown as the dimension
        /// preview.
        /// </summary>
        private DimensionUV previewDimension;

        private bool canDrag = false;

        private bool canLassoDrag = true;

        private InterestArea currentInterestArea;

        private bool inInitialPluginMode = true;

        /// <summary>
        /// Lasso phase flags: start mode waits for the first corner, end mode tracks the second;
        /// processLassoPoint swaps them and privateInitialize restores start mode.
        /// </summary>
        private bool inStartLassoDragMode = true;
        private bool inEndLassoDragMode = false;
        private bool lassoDragging = false;
        /// <summary>
        /// True only while this plugin holds a change transaction opened through
        /// setupChangeTransaction, so a close or cancel acts once per open.
        /// </summary>
        private bool isReadyToCloseTransaction = false;
        /// <summary>
        /// Pixel position of the lasso's first corner; its x is compared with the current x to tell
        /// a leftward drag from a rightward one.
        /// </summary>
        private Point startLassoPoint;

        /// <summary>
        /// World points of the two lasso corners, handed to processSelectionArea once both are
        /// known.
        /// </summary>
        private PointUV endPoint = null;

        private PointUV startPoint = null;

        /// <summary>
        /// Set only for the span of terminate(bool), so that terminate skips
        /// updateAfterTerminatePlugin.
        /// </summary>
        private bool duringShutdown = false;

        private InterestArea m_vpss_savedInterestArea;

        /// <summary>
        /// Maps an InterestArea to its hint text; addInterestAreaHint fills it, and it is read
        /// whenever the current interest area is set or queried.
        /// </summary>
        private HashMap interestAreaHintsMap = new HashMap();

        private java.util.Observer positionObserver;

        private UnaryPredicate dragRolloverCallback;

        /// <summary>
        /// Creates the callback objects once, so the same instances can later be removed: the
        /// position observer in terminate and the rollover predicate in cancelDimensionDragging.
        /// </summary>
        public BlockDefinitionPlugin() {
            positionObserver = new PositionObserver(this);
            dragRolloverCallback = new DragRolloverPredicate(this);
        }

        public virtual void addDimensionPreview() {
        }

        /// <summary>
        /// Does nothing unless a transaction was opened through setupChangeTransaction; clearing
        /// the flag makes a repeated call a no-op.
        /// </summary>
        public virtual void cancelChangeTransaction() {
            if (isReadyToCloseTransaction) {
                getSession().cancelChangeTransaction();
                isReadyToCloseTransaction = false;
            }
        }

        /// <summary>
        /// Commits the transaction opened by setupChangeTransaction, behind the same flag guard as
        /// cancelChangeTransaction.
        /// </summary>
        public virtual void closeChangeTransaction() {
            if (isReadyToCloseTransaction) {
                getSession().closeChangeTransaction();
                isReadyToCloseTransaction = false;
            }
        }

        public virtual BlockDefinitionMediator getMediator() {
            return null;
        }

        public virtual DisplaySymbol getPreviewDashedSymbol(FigureUV figure) {
            // Uses the light preview color, the thin pen and the pattern named by the localized
            // dashed-pattern string.
            return getPreviewSymbol(figure, LString.getLocalizedString("RENVONIX_DASHED"), listener.getLightPreviewColor(), PREVIEW_PENWIDTH);
        }

        /// <summary>
        /// Builds a symbol with the given color and pen width. The pattern is looked up by name
        /// only when none is cached, so later calls reuse the cached one whatever patternName they
        /// pass, until privateInitialize clears it. If the lookup finds nothing, no pattern is set
        /// on the symbol.
        /// </summary>
        public virtual DisplaySymbol getPreviewSymbol(FigureUV figure, string patternName, int color, int penWidth) {
            DisplaySymbol symbol = new DisplaySymbol(figure);
            symbol.setColor(color);
            symbol.setPenWidth(penWidth);        
            if (lineDashedPattern == null) {
                LineManager lineManager = new LineManager();
                lineDashedPattern = lineManager.getPatternById(patternName);
            }
            
            if (lineDashedPattern != null) {
                symbol.setLinePattern(lineDashedPattern);
            }
            
            return symbol;
        }

        public virtual DisplaySymbol getPreviewSolidSymbol(FigureUV figure) {
            DisplaySymbol symbol = new DisplaySymbol(figure);
            symbol.setColor(listener.getLightPreviewColor());
            symbol.setPenWidth(PREVIEW_PENWIDTH);
            
            return symbol;
        }

        /// <summary>
        /// lightColor picks between the light and dark preview colors; the pen is the wider preview
        /// width.
        /// </summary>
        public virtual DisplaySymbol getPreviewSolidChubbySymbol(FigureUV figure, bool lightColor) {
            DisplaySymbol symbol = new DisplaySymbol(figure);
            symbol.setColor(lightColor ? listener.getLightPreviewColor() : listener.getDarkPreviewColor());
            symbol.setPenWidth(PREVIEW_CHUBBY_PENWIDTH);
            
            return symbol;
        }

        public virtual bool isDirectCoordinateEntryAllowed() {
            return false;
        }

        public virtual bool isSelectAllAllowed() {
            return true;
        }

        public virtual bool getMultiSelect() {
            return false;
        }

        public virtual string getCurrentInterestAreaHint() {
            // Returns an empty string when no interest area is current; otherwise it returns
            // whatever text the hints map holds for that area.
            return currentInterestArea == null ? "" : (string) interestAreaHintsMap.get(currentInterestArea);
        }

        public virtual FigureUV getReferencePrimitiveFigure() {
            return null;
        }

        public virtual bool getRestrictPick() {
            return true;
        }

        public virtual bool isInPickStartMode() {
            // True after initialize or reInitialize, until setPickStartMode changes it.
            return inInitialPluginMode;
        }

        public virtual bool isInPointPickMode() {
            return false;
        }

        public virtual bool isInVectorPickMode() {
            return false;
        }

        /// <summary>
        /// Escape discards any open transaction before resetting state, then empties the context
        /// selection.
        /// </summary>
        public virtual void onEscape() {
            cancelChangeTransaction();
            reInitialize();
            getContext().clearSelection();
        }

        /// <summary>
        /// Returns to pick-start mode and resets transient state; the base privateInitialize always
        /// returns true.
        /// </summary>
        public virtual bool reInitialize() {
            inInitialPluginMode = true;
            return privateInitialize();
        }

        public virtual void removeDimensionPreview() {
        }

        public virtual void setBusyBodyContext(IBusyBodyContextObject busyBodyContext) {
            this.busyBodyContext = busyBodyContext;
        }

        public virtual void updatePreviewLines(bool updateEditBoxLocation, bool forceFindRightHandRule) {
        }

        /**
         * Cancels dragging.
         */
        public virtual void cancelDragging() {
        }

        /**
         * Starts dragging.
         *
         * @param currentX The current mouse X location.
         * @param currentY The current mouse Y location.
         */
        public virtual void startDragging(int currentX, int currentY) {
        }

        /**
         * Stops dragging and creates the dimensions.
         *
         * @param currentX The current mouse X location.
         * @param currentY The current mouse Y location.
         */
        public virtual void stopDragging(int currentX, int currentY) {
        }

        /**
         * The update method.
         *
         * @param currentX The current mouse X location.
         * @param currentY The current mouse Y location.
         */
        public virtual void updateDragLocation(int currentX, int currentY) {
        }

        /**
         * Handle the double click event.
         *
         * @param currentX The current mouse X location.
         * @param currentY The current mouse Y location.
         */
        public virtual void doubleClick(int currentX, int currentY) {
            // Drops inferences, then resets. With the base reInitialize, which always returns
            // true, the view is refreshed with updateAll; an override that returns false hands
            // control to the default plugin instead. The selection is cleared in both cases.
            listener.clearBlockInferences();
            if (reInitialize()) {
                listener.updateAll();
            } else {
                listener.setDefaultPlugin();
            }
            getListener().getContext().clearSelection();
        }

        /**
         * Returns the default cursor.
         */
        public virtual Cursor getDefaultCursor() {
            // Looks up the image for the ID from getDefaultCursorID and casts it to Cursor.
            return (Cursor) LImage.getLocalizedImage(getDefaultCursorID());
        }

        public virtual string getDefaultCursorID() {
            return "";
        }

        public java.util.Observer getPositionObserver() {
            return positionObserver;
        }

        /**
         * If we are placing a new block, try to infer things.
         * It is overriden in SketchBlockCreatePlugin.
         *
         * @param pickPoint PointUV.
         * @param worldThreshold double - threshold in world coords.
         * @param coincidencePrimitive IBlockPrimitive.
         * @param alignmentHints A sequence of IAlignmentHint objects
         * @return PointUV - inferred at the pickPoint or the pickPoint if inference failed
         */
        public virtual PointUV inferRelations(PointUV pickPoint, double worldThreshold, IBlockPrimitive coincidencePrimitive, Sequence alignmentHints) {
            // Without alignment hints the pick point comes back unchanged. With hints, the
            // inference consort computes hint lines around the point using the coincidence
            // primitive's figure, or null when there is none, and a non-null snap point replaces
            // the pick point.
            if (alignmentHints != null) {
                FigureUV activeFigure = coincidencePrimitive != null ? coincidencePrimitive.getFigure() : null;

                PointUV snapPoint = getListener().getInferenceConsort().calculateHintLines(pickPoint, activeFigure, worldThreshold, alignmentHints);

                if (snapPoint != null) {
                    pickPoint = snapPoint;
                }
            }

            return pickPoint;
        }

        /**
         * If a point is selected in point pick mode, this function tells the plugin
         * to draw a preview image of the point.
         *
         * @param selectedPoint The point selected.
         */
        public virtual void previewSelectedPoint(PointUV selectedPoint) {
        }

        /**
         * If a vector is selected in vector pick mode, this function tells the plugin
         * to draw a preview image of the vector.
         *
         * @param selectedVector The vector selected.
         */
        public virtual void previewSelectedVector(VectorUV selectedVector) {
        }

        /**
         * This function processes a key press.
         * It returns true if the key press should be discarded.
         *
         * @param event The KeyEvent structure.
         * @return boolean
         */
        public virtual bool processKeyPress(KeyEvent @event) {
            return false;
        }

        /**
         * This function sets the point selected in a point pick operation.
         *
         * @param selectedPoint The point selected.
         */
        public virtual void setSelectedPoint(PointUV selectedPoint) {
        }

        /**
         * This function sets the vector selected in a vector pick operation.
         *
         * @param selectedVector The vector selected.
         */
        public virtual void setSelectedVector(VectorUV selectedVector) {
        }

        /**
         * Adds a hint for the specified point interest area.
         * The hint will be shown in the prompt window when the specified interest area is current.
         *
         * @param interestArea The point interest area.
         * @param hint The hint string.
         */
        public virtual void addInterestAreaHint(InterestArea interestArea, string hint) {
            // The stored text is shown by setCurrentInterestArea and returned by
            // getCurrentInterestAreaHint whenever this area is current.
            interestAreaHintsMap.add(interestArea, hint);
        }

        /**
         * Applies a coincidence constraint to any primitives under the cursor.
         * This also looks for primitives that already have coincidences and multiples the constraint.
         * This includes constraints against endpoints.
         *
         * @param candidateRefFigure IReferenceFigureUV.
         * @param currentX int The current mouse X location.
         * @param currentY int The current mouse Y location.
         */
        public virtual void applyCoincidenceAtLocation(IReferenceFigureUV candidateRefFigure, int currentX, int currentY) {
            // A null candidate does nothing. Otherwise the objects under the cursor are gathered
            // and filtered, then used to find or create a reference point that is made coincident
            // with the candidate.
            BlockListener listener = getListener();
            IBlockDefinitionSession session = getSession();

            if (candidateRefFigure != null) {
                PointUV worldPoint = listener.getPoint(currentX, currentY);

                // Objects under the cursor; the candidate itself is removed so that it is not
                // constrained to itself.
                Array ptarray = (Array) listener.getSceneBuilder().findObjectsAtLocation(currentX, currentY);

                if (!ptarray.isEmpty()) {
                    // Primitives already related to the candidate; only the first of them is
                    // checked against the cursor.
                    Sequence constrainedFigures = session.findPrimitivesRelatedTo(candidateRefFigure);
                    ptarray.remove(candidateRefFigure);

                    if (!constrainedFigures.isEmpty()) {
                        IBlockPrimitive candidateToCheck = (IBlockPrimitive) constrainedFigures.front();

                        // Reference points always apply
                        if (candidateRefFigure is IReferencePointUV || worldPoint.isWithinDistance(candidateToCheck.getFigure(), listener.getPickThreshold())) {
                            // The related primitive is near the cursor, or the candidate is a
                            // reference point, so that primitive is dropped from the hits.
                            // Otherwise the cursor is away from it, and the method returns before
                            // any transaction is opened.
                            ptarray.remove(candidateToCheck);
                        } else {
                            return;
                        }
                    }

                    Sequence endpoints = new Array();

                    // Filters the remaining hits. A reference point removes its first related
                    // primitive from the hits. A primitive with no primary reference figure is
                    // connected and contributes the reference point at an end within the pick
                    // threshold, with the start preferred when both qualify. Anything else is
                    // removed.
                    for (java.util.Enumeration alt = ptarray.elements(); alt.hasMoreElements(); ) {
                        object candidate = alt.nextElement();
                        if (candidate is IReferencePointUV) {
                            constrainedFigures = session.findPrimitivesRelatedTo((IReferencePointUV)candidate);

                            if (!constrainedFigures.isEmpty()) {
                                ptarray.remove(constrainedFigures.front());
                            }
                        } else if (candidate is IBlockPrimitive) {
                            IBlockPrimitive candidateOwner = (IBlockPrimitive) candidate;

                            if (candidateOwner.getPrimaryReferenceFigure() == null) {
                                double pickThreshold = listener.getPickThreshold();
                                FigureUV candidateFig = candidateOwner.getFigure();
                                // For example, with a pick threshold of 0.5 and the cursor 0.2
                                // from the start and 3 from the end, only startIsValid is true, so
                                // the start reference point is collected.
                                bool startIsValid = worldPoint.distance(candidateFig.getStart()) < pickThreshold;
                                bool endIsValid = worldPoint.distance(candidateFig.getEnd()) < pickThreshold;

                                if (startIsValid || endIsValid) {
                                    listener.connectDisjointObject(candidateOwner, true);

                                    if (startIsValid) {
                                        endpoints.add(candidateOwner.getReferencePoint(candidateFig.getStart()));
                                    } else {
                                        endpoints.add(candidateOwner.getReferencePoint(candidateFig.getEnd()));
                                    }
                                }
                            }
                        } else {
                            ptarray.remove(candidate);
                        }
                    }

                    // Stays null until a point is found that checkBlockRelations accepts with the
                    // candidate; addTermPoint turns false when such an existing point is reused.
                    IReferencePointUV existingCoincidentWithRefPoints = null;
                    bool addTermPoint = true;

                    // Find an existing point that can have an extra constraint attached to it
                    Sequence toCheck = listener.findReferencePoints(ptarray, false);

                    // Endpoint reference points gathered above are appended after those found
                    // among the hits, so the hits are tried first.
                    for (ForwardIterator i = endpoints.start(); !i.atEnd(); ) {
                        toCheck.add(i.nextElement());
                    }

                    for (ForwardIterator i = toCheck.start(); !i.atEnd(); ) {
                        existingCoincidentWithRefPoints = (IReferencePointUV) i.nextElement();
                        Array constraintSequence = new Array();
                        constraintSequence.add(existingCoincidentWithRefPoints);
                        constraintSequence.add(candidateRefFigure);

                        // The first point that passes the check is kept; a failed check resets the
                        // variable, so null after the loop means no point passed.
                        if (session.checkBlockRelations(16, constraintSequence)) {
                            // Found an existing point that I can attach a coincident constraint to.
                            addTermPoint = false;
                            break;
                        } else {
                            existingCoincidentWithRefPoints = null;
                        }
                    }

                    // Start transaction
                    session.openChangeTransaction();

                    // The transaction opened just above bypasses setupChangeTransaction and leaves
                    // the flag untouched, so every branch below ends it by closing or cancelling.
                    // If no existing point passed and the candidate is a reference point, the
                    // first non-spline primitive under the cursor that has no matching type-6
                    // constraint gets a new coincident point at the cursor.
                    if (existingCoincidentWithRefPoints == null && candidateRefFigure is IReferencePointUV) {
                        Sequence checkPrimitivesForCoincidence = listener.findAnyPrimitives(ptarray, false);
                        for (ForwardIterator i = checkPrimitivesForCoincidence.start(); !i.atEnd(); ) {
                            IBlockPrimitive candidatePrim = (IBlockPrimitive) i.nextElement();

                            // Skip Splines.
                            if (candidatePrim.getFigure() is SplineUV) {
                                continue;
                            }

                            Sequence constraintsForPrimitive = session.findExternalConstraints(candidatePrim);

                            bool isRedundantConstraint = false;

                            for (ForwardIterator j = constraintsForPrimitive.start(); !j.atEnd(); ) {
                                IConstraintUV knownConstraint = (IConstraintUV) j.nextElement();
                                // A type-6 constraint that already matches the candidate makes a
                                // new one redundant, so this primitive is passed over.
                                if (knownConstraint.getType() == 6 && knownConstraint.matches(candidateRefFigure)) {
                                    isRedundantConstraint = true;
                                    break;
                                }
                            }

                            if (!isRedundantConstraint) {
                                existingCoincidentWithRefPoints = session.newCoincidentPoint(candidatePrim.getPrimaryReferenceFigure(), null, worldPoint, true);
                                break;
                            }
                        }
                    }

                    // Nothing was found to attach to, so the empty transaction is dropped.
                    if (existingCoincidentWithRefPoints == null) {
                        session.cancelChangeTransaction();
                    } else {
                        Sequence constraintSequence = new Array();
                        constraintSequence.add(existingCoincidentWithRefPoints);
                        constraintSequence.add(candidateRefFigure);
                        // Degenerate primitives are counted before and after adding the relation,
                        // and the change is cancelled if the count grows. For example, 2 before
                        // and 3 after cancels, while 2 before and 2 after commits.
                        int countOfDegenerates = session.getDefinition().getDegeneratePrimitives().size();
                        Sequence namedPoints = new Array();
                        // For a B-spline candidate, the curve is paired with the point's location
                        // and passed along as a named point.
                        if (candidateRefFigure is IReferenceBSplineCurveUV) {
                            namedPoints.add(new Pair(candidateRefFigure, existingCoincidentWithRefPoints.getPoint()));
                        }
                        // A rejected relation also cancels; addTermPoint is false here when an
                        // existing point was reused.
                        if (!session.addBlockRelations(16, constraintSequence, namedPoints, false, addTermPoint)) {
                            session.cancelChangeTransaction();
                        } else {
                            int currCountOfDegenerates = session.getDefinition().getDegeneratePrimitives().size();
                            if (currCountOfDegenerates > countOfDegenerates) {
                                session.cancelChangeTransaction();
                            } else {
                                session.closeChangeTransaction();
                            }
                        }
                    }
                }
            }
        }

        /**
         * Initialization.
         *
         * @param listener BlockListener.
         * @param actionTextResourceID String.
         */
        public virtual void initialize(BlockListener listener, string actionTextResourceID) {
            // The listener must be stored first, because the transaction check, the measurement
            // setup and the observer registration below all reach through it.
            this.listener = listener;
            cancelChangeTransaction();
            setPickStartMode(true);

            distanceForCursor = new Measurement(0.0, listener.getContext().getDefaultDistanceFormat());
            // Registered here and removed in terminate, using the same observer instance.
            listener.getPositionAlerter().addObserver(positionObserver);
            listener.setActionTextResourceIDOverride(actionTextResourceID);
            angle = listener.getContext().getAngleFactory().newMeasurement(0.0);
        }

        /**
         * Initialization.
         *
         * @param listener BlockListener.
         */
        public virtual void initialize(BlockListener listener) {
            initialize(listener, null);
        }

        /**
         * Test to see if the axis instance is a trace reference.
         *
         * @param axisInstance AxisInstance.
         * @return boolean - true if this is a sketch trace.
         */
        public virtual bool isAxisDependentOnSketch(AxisInstance axisInstance) {
            // True only when the axis has reference geometry and the current definition is owned
            // by a design sketch that this geometry depends on; every other case returns false.
            com.renvonix.design.IDesignReferenceGeometry refGeom = axisInstance.getDesignReferenceGeometry();

            if (refGeom != null) {
                IBlockDefinition blockDef = getListener().getSession().getDefinition();
                IBlockDefinitionOwner owner = blockDef.getOwner();

                if (owner is com.renvonix.design.IDesignSketch) {
                    return refGeom.dependsOnSketch((com.renvonix.design.IDesignSketch) owner);
                }
            }

            return false;
        }

        /**
         * A hook to allow plugins to do pre-pick clean up before the plugin is completely
         * terminated.  This is needed to support Mac pop menus fully.
         */
        public virtual void postInitialize() {
        }

        /**
         * Removes all constraints that reference the constrainedPoint from the current changeTransaction in progress.
         *
         * @param constrainedPoint IReferencePointUV.
         */
        public virtual void removeConstrainedPoint(IReferencePointUV constrainedPoint) {
            // Removes each constraint the session finds on the point; a null result removes
            // nothing.
            Sequence constraints = listener.getSession().findConstraints(constrainedPoint);
            if (constraints != null) {
                for (ForwardIterator cItr = constraints.start(); !cItr.atEnd(); cItr.advance()) {
                    IConstraintUV constraint = (IConstraintUV) cItr.get();
                    listener.getSession().removeConstraint(constraint);
                }
            }
        }

        /**
         * terminate
         */
        public virtual void terminate() {
            // Order matters: the transaction is cancelled and the observer removed while the
            // listener is still set. Cursor text is then cleared on every canvas and the preview
            // removed, and the listener is nulled last, so initialize is needed before the plugin
            // is used again.
            cancelChangeTransaction();
            listener.getPositionAlerter().deleteObserver(positionObserver);
            listener.updateHint(Mediator.UNSPECIFIED);

            listener.processAllCanvases(new ClearCursorTextFunction(this));

            listener.clearPreview();

            // Skipped when terminate(bool) passes true.
            if (!duringShutdown) {
                //IMPORTANT: This must be called immediately before changing the default plugin
                listener.updateAfterTerminatePlugin();
            }

            listener.setActionTextResourceIDOverride(null);
            listener = null;
        }

        /**
         * Terminate before shutdown.
         */
        public virtual void terminate(bool duringShutdown) {
            // Sets the flag only for this call, so a later plain terminate runs
            // updateAfterTerminatePlugin again.
            this.duringShutdown = duringShutdown;
            terminate();
            this.duringShutdown = false;
        }

        /**
         * Activates the default active plugin when the popup menu is called up.
         *
         * @return boolean - True if you wish to process the popup menu, otherwise false.
         */
        public virtual bool activateDefaultOnPopupMenu() {
            return false;
        }

        /**
         * Cancels dimension dragging but doesn't undo the changes already made.
         */
        public virtual void cancelDimensionDragging() {
            // Does nothing without an active drag. Session changes already made stay; only the
            // filter callback, the preview and the drag fields are cleared, and the real dimension
            // is redrawn.
            if (dragDimension != null) {
                getContext().removeSelectionFilterCallback(dragRolloverCallback);
                listener.setDimensionPreview(null);
                listener.updateDimension(dragDimension);
                dragDimension = null;
                previewDimension = null;
            }
        }

        /**
         * Cancels lasso dragging but doesn't undo the changes already made.
         */
        public virtual void cancelLassoDragging() {
            // A no-op unless a lasso drag is in progress; privateInitialize also puts the lasso
            // back in start mode.
            if (lassoDragging) {
                BlockDefinitionPlugin plugin = this;
                listener.removeAlignmentVisuals();
                listener.clearSelectionPreview();
                listener.updateAll();
                plugin.privateInitialize();
                startLassoPoint = null;
                lassoDragging = false;
            }
        }

        /**
         * Seems very similar to pickCommand (executeForCanvas)
         *
         * @param currentX int
         * @param currentY int
         */
        public virtual void click(int currentX, int currentY) {
            // The rollover is computed first. Control plus Shift hands the click to
            // pickObjectExtended. Otherwise the rolled-over object is selected at the unsnapped
            // point, and doNotClearTheSelection is true exactly when neither the multiselect flag
            // nor Shift is set.
            object rollover = listener.rolloverLocation(currentX, currentY);
            if (listener.isControlling() && listener.isShifting()) {
                listener.pickObjectExtended();
                return;
            }
            bool isMultiSelecting = (listener.getMultiselectFalg() || listener.isShifting());

            bool doNotClearTheSelection = !(isMultiSelecting);
            listener.select(rollover, doNotClearTheSelection, (listener.getUnsnappedPoint(currentX, currentY)));
        }

        /**
         * This is to provide support for constraining primitives to one another.
         * Specific plugin classes exercise their specific constraint type(s) for the primitive that is
         * selected with those routines.
         *
         * @param primitive1 IBlockPrimitive.
         * @param primitive2 IBlockPrimitive.
         * @param constraintType int.
         */
        public virtual void constrainPrimitives(IBlockPrimitive primitive1, IBlockPrimitive primitive2, int constraintType) {
            // Does nothing unless both primitives are given; the two are passed in order as the
            // selection for the relation.
            if (primitive1 != null && primitive2 != null) {
                IBlockDefinitionSession session = getSession();
                Sequence selection = new Array(1, primitive1);
                selection.add(primitive2);
                session.addBlockRelations(constraintType, selection, true);
            }
        }

        /**
         * This method sets whether or not start and end should be draggable.
         *
         * @param canDrag boolean
         */
        public virtual void enableDragging(bool canDrag) {
            this.canDrag = canDrag;
        }

        /**
         * This method sets whether or not the lasso should be draggable.
         *
         * @param canLassoDrag boolean
         */
        public virtual void enableLassoDragging(bool canLassoDrag) {
            this.canLassoDrag = canLassoDrag;
        }

        public virtual bool getChangeTransactionStatus() {
            return isReadyToCloseTransaction;
        }

        public virtual BlockDefinitionContext getContext() {
            return listener.getContext();
        }

        public virtual InterestArea getCurrentInterestArea() {
            return currentInterestArea;
        }

        /// <summary>
        /// Both formatters reuse one Measurement each: they set the value and return its string,
        /// with units shown when the context's unit options say so.
        /// </summary>
        public virtual string getFormattedAngle(double value) {
            bool showUnits = getContext().getUnitOptions().getDefaultShowDimensionUnits();
            angle.setValue(value);
            return angle.getLineString(showUnits);
        }

        public virtual string getFormattedMeasurement(double value) {
            bool showUnits = getContext().getUnitOptions().getDefaultShowDimensionUnits();
            distanceForCursor.setValue(value);
            return distanceForCursor.getLineString(showUnits);
        }

        public virtual BlockListener getListener() {
            return listener;
        }

        public virtual int getSelectionFilter() {
            // Two bits are always cleared from the listener's filter; a drafting listener also
            // clears further bits.
            int filter = listener.getSelectionFilter() & ~0x40000000
                                                       & ~0x04000000;
            if (listener is com.renvonix.drawing.app.DraftingListener) {
                // Never select 2D lines in the sketch axis in a drawing view
                filter = filter & ~0x6280 & ~0x400;
            }

            return filter;
        }

        public virtual IBlockDefinitionSession getSession() {
            return listener.getSession();
        }

        /**
         * initHints - needed by sketchControlPointPlugin.  Plugins themselves (SketchLinePlugin for example)
         * are set up in the constructor
         */
        public virtual void initHints() {
            listener.addHintString(BLOCKDEFINITION_PICK_OBJECTS, LString.getLocalizedString("DLG_BlockDefinitionPlugin_973"));
            listener.addHintString(BLOCKDEFINITION_PICK_DRAG_SELECT, LString.getLocalizedString("DLG_BlockDefinitionPlugin_974"));
            listener.updateHint(BLOCKDEFINITION_PICK_OBJECTS);
        }

        public virtual bool isDraggable() {
            // Requires the flag from enableDragging and, in a collaborative session, holding the
            // baton.
            return canDrag && (!getContext().isCollaborating() || getContext().isBatonHolder());
        }

        public virtual bool isDraggingDimension() {
            return dragDimension != null;
        }

        public virtual bool isDraggingLasso() {
            return lassoDragging;
        }

        public virtual bool isLassoDraggable() {
            // Same rule as isDraggable, but using the flag from enableLassoDragging.
            return canLassoDrag && (!getContext().isCollaborating() || getContext().isBatonHolder());
        }

        /**
         * Used by BlockCreatePlugins
         */
        public virtual bool isMovingDimension() {
            return getListener().isShifting();
        }

        /**
         * Used by a lasso pick
         */
        public virtual void select(object @object) {
            // The second argument is isShifting XOR true, which is its negation: Shift held passes
            // false and Shift released passes true. Control plus Shift goes to pickObjectExtended
            // instead.
            bool doNotClearTheSelection = true;
            if (listener.isControlling() && listener.isShifting())
                listener.pickObjectExtended();
            else
                // this is the progenitor of the parallel EngineeringContext.selectObject
                listener.select(@object, listener.isShifting() ^ doNotClearTheSelection);
        }

        /// <summary>
        /// Marks a transaction as held or released without opening or closing one.
        /// </summary>
        public virtual void setChangeTransactionStatus(bool transactionStatus) {
            isReadyToCloseTransaction = transactionStatus;
        }

        public virtual void setCurrentInterestArea(InterestArea currentInterestArea) {
            this.currentInterestArea = currentInterestArea;
            // The hint for the new area is read from the hints map and pushed to the point page.
            getListener().updatePointPageHint((string) interestAreaHintsMap.get(currentInterestArea));
        }

        public virtual void setPickStartMode(bool inInitialPluginMode) {
            this.inInitialPluginMode = inInitialPluginMode;
        }

        public virtual void setupChangeTransaction() {
            // Opens at most one transaction: a second call while the flag is set does nothing, and
            // closeChangeTransaction or cancelChangeTransaction must follow.
            if (isReadyToCloseTransaction == false) {
                getSession().openChangeTransaction();
                isReadyToCloseTransaction = true;
            }
        }

        public virtual void setMMPerPixel() {
            GeometryCanvas canvas = getListener().getActiveCanvas();
            Point size = canvas.getSize();
            ExtentUV screenExtents = canvas.getViewportExtents();

            // Viewport width in world units divided by canvas width in pixels; for example, a
            // 200-unit-wide view on an 800-pixel canvas gives 0.25.
            mmPerPixel = screenExtents.getWidth() / size.x;
        }

        public virtual void resetMMPerPixel() {
            mmPerPixel = -1.0;
        }

        /**
         * Starts dragging the given dimension with the mouse.
         *
         * @param dimension IBlockDimension
         * @return boolean - true if it can drag the dimension.
         */
        public virtual bool startDimensionDragging(IBlockDimension dimension) {
            // While the dimension is being moved with Shift held, no new drag starts; the result
            // only tells whether a drag is already running.
            if (isMovingDimension())
                return dragDimension != null;

            // The argument is stored even when null, which leaves no drag and returns false.
            // Otherwise the pixel scale is fixed and the starting text point saved. The dragged
            // dimension is then kept out of selection through the rollover predicate and shown as
            // the preview.
            if ((dragDimension = dimension) != null) {
                setMMPerPixel();
                dragDimensionStartPoint = dragDimension.getDimension().getTextPoint();

                previewDimension = dragDimension.getDimension();
                getContext().addSelectionFilterCallback(dragRolloverCallback);
                listener.setDimensionPreview(previewDimension, true, true);
            }

            return dragDimension != null;
        }

        public virtual bool startLassoDragging(int currentX, int currentY) {
            BlockDefinitionPlugin plugIn = this;
            // With lasso dragging disabled nothing changes, and the current lassoDragging value is
            // returned. Otherwise the reset puts the lasso in start mode, so processLassoPoint
            // records this position as the first corner and switches to end mode.
            if (canLassoDrag) {
                plugIn.privateInitialize();
                lassoDragging = true;
                startLassoPoint = new Point(currentX, currentY);
                PointUV worldPoint = listener.getPoint(currentX, currentY);
                plugIn.processLassoPoint(worldPoint);
            }
            return lassoDragging;
        }

        public virtual void stopDimensionDragging(int currentX, int currentY) {
            BlockDefinitionPlugin plugIn = this;
            if (dragDimension != null) {
                // In a collaborative session without the baton nothing happens, and the drag stays
                // active.
                if (!getContext().isCollaborating() || getContext().isBatonHolder()) {
                    // The identity transform is used unless the dimension belongs to a drawing
                    // view, where the view-to-sheet transform is used instead.
                    TransformXYZ viewTransform = TransformXYZ.IDENTITY_TRANSFORM;
                    IBlockDefinitionOwner owner = dragDimension.getDefinition().getOwner();
                    if (owner is com.renvonix.drawing.IDrawingView) {
                        viewTransform = ((com.renvonix.drawing.IDrawingView)owner).viewToSheet().asXYZ();
                    }

                    // in drawings, a change to dimension text requires us to re-draw it's render frame in master to move the blue outline
                    if (getSession() is com.renvonix.drawing.IDraftingSession) {
                        listener.getActiveCanvas().setWantVolatileSet(false);
                        plugIn.renderDimensionFrame(dragDimension, viewTransform);
                    }

                    // The session receives both the starting and the final text point; the drag is
                    // then ended and the pixel scale reset to unset.
                    getSession().modifyDimensionTextPoint(dragDimension, dragDimensionStartPoint, dragDimension.getDimension().getTextPoint(), false);

                    cancelDimensionDragging();
                    resetMMPerPixel();
                }
            }
        }

        public virtual void stopLassoDragging(int currentX, int currentY) {
            BlockDefinitionPlugin plugIn = this;
            // The release position becomes the second corner, which runs the selection; the lasso
            // state is then cleared.
            if (lassoDragging) {
                plugIn.processLassoPoint(listener.getPoint(currentX, currentY));
                cancelLassoDragging();
            }
        }

        public virtual string updateCursorHint(PointUV location) {
            return null;
        }

        public virtual void updateDimensionDragging(int currentX, int currentY) {
            BlockDefinitionPlugin plugIn = this;
            if (dragDimension != null) {
                // The raw cursor point is set first; updateDimensionTextPoint may then replace it
                // for linear dimensions before the preview is redrawn.
                previewDimension.setTextPoint(listener.getPoint(currentX, currentY));
                plugIn.updateDimensionTextPoint(currentX, currentY);
                listener.setDimensionPreview(previewDimension, false, true);
            }
        }

        public virtual void updateLassoDragging(int currentX, int currentY) {
            // Draws only after the first corner is recorded. Each call rebuilds the rectangle from
            // the start pixel position and the current mouse position, adds it as an overlay and
            // renders the canvas.
            if (lassoDragging && !inStartLassoDragMode) {
                if (inEndLassoDragMode) {
                    endPoint = getListener().getPoint(currentX, currentY);
                }

                // draw the lasso
                if (startLassoPoint != null) {
                    GeometryCanvas canvas = getListener().getActiveCanvas();

                    listener.removeAlignmentVisuals();

                    RectangleUV lassoRect = new RectangleUV();
                    lassoRect.modifyRectangle(new PointUV(startLassoPoint.x, startLassoPoint.y),
                            new PointUV(startLassoPoint.x, currentY),
                            new PointUV(currentX, startLassoPoint.y));

                    FigureOverlayAdapter lasso = canvas.newFigureOverlayForObject(lassoRect);
                    lasso.setColor((getListener().getColorScheme().getColor(22)));
                    // The pen style differs for a right-to-left drag, the same direction test that
                    // processLassoPoint passes on to the selection.
                    lasso.setPenStyle(startLassoPoint.x >= currentX ? 2 : 0);

                    listener.addFigureOverlayAdapters(lasso);
                    canvas.render();
                }

                getListener().updateHint(BLOCKDEFINITION_PICK_DRAG_SELECT);
            }
        }

        public virtual void updateMoveLocation(int currentX, int currentY) {
        }

        public virtual bool unSnapToGrid() {
            bool snapToGrid = getListener().getSceneBuilder().snapToGrid();
            bool showGrid = getListener().getSceneBuilder().showGrid();
            bool controlling = getListener().isControlling();

            // Returns false when the grid is shown and snapping is in effect, so the snapped point
            // is used; Control inverts snapping. For example, with the grid shown, snap on and
            // Control up, snapToGrid != controlling is true and the result is false, while
            // pressing Control makes it true. With the grid hidden, the result is always true.
            return !(showGrid && snapToGrid != controlling);
        }

        /// <summary>
        /// Renders the frame once under the view transform, then restores the frame's own
        /// transform, so only this draw uses the view placement. The frame is cast to a decal
        /// dimension frame, and its annotation, if there is one, is refreshed without the layer
        /// color before drawing.
        /// </summary>
        private void renderDimensionFrame(IBlockDimension dimension, TransformXYZ viewTransform) {
            GeometryCanvas canvas = listener.getActiveCanvas();
            FrameAdapter dimensionFrame = listener.getActiveCanvas().findFrameForObject(dimension);
            TransformXYZ frameTransform = dimensionFrame.getTransform();

            com.renvonix.engineering.ui.DecalAnnotationFrameAdapter annotationFrame =
                    ((com.renvonix.engineering.ui.DecalDimensionFrameAdapter) dimensionFrame).getDimensionAnnotationFrame();

            if (annotationFrame != null) {
                annotationFrame.setUseLayerColor(false);
                annotationFrame.refreshAnnotation(false);
            }

            dimensionFrame.setTransform(viewTransform);

            canvas.render(dimensionFrame, null, false);
            dimensionFrame.setTransform(frameTransform);
        }

        private bool privateInitialize() {
            // Shared reset for reInitialize, lasso start and lasso cancel. It drops any
            // transaction, returns the lasso to start mode, clears the points and the cached
            // pattern, recreates the measurements and clears inferences. It always returns true.
            cancelChangeTransaction();
            lassoDragging = false;
            inStartLassoDragMode = true;
            inEndLassoDragMode = false;
            startPoint = endPoint = null;
            lineDashedPattern = null;
            distanceForCursor = new Measurement(0.0, listener.getContext().getDefaultDistanceFormat());
            angle = listener.getContext().getAngleFactory().newMeasurement(0.0);
            getListener().clearBlockInferences();
            return true;
        }

        private void updateDimensionTextPoint(int currentX, int currentY) {
            // Only linear dimensions are adjusted; other kinds keep the cursor point set by
            // updateDimensionDragging.
            if (!(previewDimension is LinearDimensionUV)) {
                return;
            }

            PointUV textPointPixel = listener.getPoint(currentX, currentY);
            PointUV textPointUnsnappedPixel = listener.getUnsnappedPoint(currentX, currentY);
            // The clipped start and end points are projected onto the dimension line, and the
            // midpoint lies half way along the axis between them.
            AxisUV backBonerAxis = ((LinearDimensionUV) previewDimension).getDimensionLineAxis();
            PointUV projectedStart = (previewDimension).getClippedPoint(((LinearDimensionUV) previewDimension).getStartPoint());
            projectedStart = backBonerAxis.getPointProjection(projectedStart);
            PointUV projectedEnd = (previewDimension).getClippedPoint(((LinearDimensionUV) previewDimension).getEndPoint());
            projectedEnd = backBonerAxis.getPointProjection(projectedEnd);
            AxisUV dimMidlineAxis = new AxisUV(projectedStart, projectedEnd);
            PointUV midlinePoint = dimMidlineAxis.origin.offset(dimMidlineAxis.direction.scale(0.5));
            // Distances are measured after the corrective plane transform, from both the snapped
            // and the unsnapped cursor point.
            TransformUV corrective = listener.getCorrectivePlaneTransform();
            PointUV midlinePointView = corrective.transform(midlinePoint);
            PointUV textPointUnsnappedView = corrective.transform(textPointUnsnappedPixel);
            PointUV textPointView = corrective.transform(textPointPixel);
            double difUnsnapped = midlinePointView.distance(textPointUnsnappedView);
            double difView = midlinePointView.distance(textPointView);

            // check if the drag is within the center range.
            // if it is, then center it no matter what the snap is.
            double sizeU = difUnsnapped / mmPerPixel;
            // Dividing by mmPerPixel, set when the drag started, turns the distances into pixels;
            // either one within the threshold centres the text. For example, at 0.25 units per
            // pixel a distance of 2 units is 8 pixels and centres the text, while 3 units is 12
            // pixels and does not.
            double sizeV = difView / mmPerPixel;
            bool inRange = sizeU <= DIMENSION_CENTER_THRESHOLD || sizeV <= DIMENSION_CENTER_THRESHOLD;

            if (inRange) {
                previewDimension.setTextPoint(midlinePoint);
            } else {
                // Outside the range, the unsnapped or the snapped point is used, as unSnapToGrid
                // decides.
                previewDimension.setTextPoint(unSnapToGrid() ? textPointUnsnappedPixel : textPointPixel);
            }
        }

        private void processLassoPoint(PointUV point) {
            // Called twice per lasso. The first call stores the start corner and enters end mode.
            // The second stores the end corner, passes both corners to processSelectionArea with a
            // flag that is true when the start pixel x is less than the listener's current x, and
            // returns to start mode. The hint then follows the new mode.
            if (inStartLassoDragMode) {
                inStartLassoDragMode = false;
                inEndLassoDragMode = true;
                startPoint = point;
            } else {
                inEndLassoDragMode = false;
                inStartLassoDragMode = true;
                endPoint = point;

                getListener().processSelectionArea(startPoint, endPoint, (startLassoPoint.x < getListener().getCurrentX()));
            }

            if (inStartLassoDragMode == true) {
                getListener().updateHint(BLOCKDEFINITION_PICK_OBJECTS);
            } else if (inEndLassoDragMode == true) {
                getListener().updateHint(BLOCKDEFINITION_PICK_DRAG_SELECT);
            }
        }

        public virtual string getRelativePointPickCursorID() {
            return "POINT_CURSOR";
        }

        public virtual void exitRelativePointPickMode() {
            InterestArea savedInterestArea = getCurrentInterestArea();
            // Restores the saved area only when the relative-point area is current and a saved
            // area exists; otherwise the current area stays.
            if (savedInterestArea == PICK_RELATIVE_POINT && m_vpss_savedInterestArea != null) {
                setCurrentInterestArea(m_vpss_savedInterestArea);
            }
        }

        public class PositionObserver : java.util.Observer {
            private BlockDefinitionPlugin plugin;

            public PositionObserver(BlockDefinitionPlugin plugin) {
                this.plugin = plugin;
            }

            /// <summary>
            /// Receives each position change as a PointUV and shows the plugin's cursor hint on the
            /// last canvas, except while the listener is dragging.
            /// </summary>
            public virtual void update(java.util.Observable sender, object argument) {
                PointUV location = (PointUV) argument;
                BlockListener listener = plugin.getListener();
                if (!listener.isDragging()) {
                    listener.getLastCanvas().setCursorText(plugin.updateCursorHint(location));
                }
            }
        }

        public class DragRolloverPredicate : UnaryPredicate {
            private BlockDefinitionPlugin plugin;

            public DragRolloverPredicate(BlockDefinitionPlugin plugin) {
                this.plugin = plugin;
            }

            /// <summary>
            /// Rejects only the dimension being dragged, so it cannot be picked while it moves.
            /// </summary>
            public virtual bool execute(object candidate) {
                return !candidate.Equals(plugin.dragDimension);
            }
        }

        public class ClearCursorTextFunction : GeometryCanvasFunction {
            private BlockDefinitionPlugin plugin;

            public ClearCursorTextFunction(BlockDefinitionPlugin plugin) {
                this.plugin = plugin;
            }

            /// <summary>
            /// Applied to every canvas from terminate to remove leftover cursor text.
            /// </summary>
            public override void executeCanvas(GeometryCanvas canvas) {
                canvas.setCursorText(null);
            }
        }
    }
}
