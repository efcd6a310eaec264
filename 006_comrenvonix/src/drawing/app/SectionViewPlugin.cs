/*
 * Runs the interactive placement of a section view, taking the user through three picking stages
 * held as the current interest area. A first click on an open line chain with no
 * self-intersections in the active view records the chain's primitives, working figures built from
 * them, and the end segment that defines the section plane, then moves to direction picking. Mouse
 * moves during direction picking rebuild a section-annotation preview whenever the cursor crosses
 * to the other side of the picked line, reversing the working figures in place. The next click
 * opens transactions and places a view preview. The last click commits the offset and shuts the
 * plugin down, which also removes the annotation preview.
 */
namespace com.renvonix.drawing.app {
    using System;
    using System.ComponentModel;
    using renvonix.ui;
    using com.renvonix;
    using com.renvonix.drawing;
    using com.renvonix.engineering;
    using com.renvonix.engineering.app;
    using com.renvonix.engineering.client;
    using com.renvonix.engineering.ui;
    using com.renvonix.executive;
    using com.renvonix.executive.locale;
    using com.renvonix.geometry;
    using com.renvonix.ui;
    using com.renvonix.ui.directX;
    using com.renvonix.utils;
    using com.ms.wfc.app;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;
    using com.fenvovio.jgl;
    using com.fenvovio.jgl.algorithms;
    
    public sealed class SectionViewPlugin : ViewInsertionPlugin {
        /// <summary>
        /// Small margin added to the picked figure's extents before they are intersected with the
        /// view's edge extents in isOverSourceView.
        /// </summary>
        static		  double              EXTENT_PADDING = 1E-06;
        /// <summary>
        /// Frame adapter that draws the preview SectionAnnotation in the scene builder's preview
        /// color, with the line style of entity layer 4 (the same id given to the preview's
        /// EntityHeaderProperties) and a leader scale of 1.
        /// </summary>
        public class SectionAnnotationPreviewAdapter : DecalAnnotationFrameAdapter {
            public SectionAnnotationPreviewAdapter(SectionViewPlugin plugin, GeometryCanvas dummy0, object dummy1, FrameAdapter dummy2): base(dummy0, dummy1, dummy2) {
                this.plugin = plugin;
            }
            
            public override Annotation getAnnotation() {
                // The source is the SectionAnnotation that showAnnotationPreview passes to the
                // constructor.
                return (Annotation)(this.getSource());
            }
            public override int getAnnotationColor() {
                return this.plugin.getListener().getSceneBuilder().getPreviewColor();
            }
            public override LineStyle getAnnotationLineStyle() {
                return this.plugin.getDraftingContext().getLayerManager().getEntityLayerById(4).getLineStyle();
            }
            public override double getLeaderScaleFactor() {
                return 1.0;
            }
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
            private SectionViewPlugin plugin;
        }
      
        /// <summary>
        /// Figure of the primitive clicked in the first stage. showAnnotationPreview does nothing
        /// while it is null, and uses it both for the side test and for the highlighted wire.
        /// </summary>
        LineUV     rolledOverLine;
        /// <summary>
        /// End segment of the picked chain, chosen by getPlaneDefinitionLineFromChain. It is passed
        /// to the new view and compared with the working figures to decide reversal.
        /// </summary>
        LineUV     sectionLine;
        /// <summary>
        /// Picked chain primitives in chain order, filled by setRolledOverPrimitives and handed to
        /// the base class with setPrimitives.
        /// </summary>
        Sequence         rolledOverPrimitives;
        /// <summary>
        /// Working figures built from rolledOverPrimitives. getAnnotationFigure reverses them in
        /// place, so their current direction records the side the preview was last on, and
        /// shouldReverseSectionView reads that direction.
        /// </summary>
        CompositeFigureUV   rolledOverFigures;
        /// <summary>
        /// Root of the preview graphics, or null when no preview is shown.
        /// </summary>
        FrameAdapter   annotationPreviewFrame;
        /// <summary>
        /// Active view captured on the first click. Its viewToSheet transform and scale are used
        /// for the preview, and it is the parent of the inserted section view.
        /// </summary>
        IDrawingView    parentView;
        /// <summary>
        /// Side of the picked line the cursor was last on. It starts false, so a first preview on
        /// the left counts as a change and reverses the working figures once.
        /// </summary>
        bool                     isSectionAnnotationOnLeftSide;
        
        public override void initialize(BlockListener listener) {
            base.initialize(listener, "ACTION_SectionViewPlugin");
        }
        
        public override void click(int currentX, int currentY) {
            SectionViewPlugin temp = this;
            InterestArea currentInterestArea = this.getCurrentInterestArea();
            if(currentInterestArea == PICK_VIEW_DEFINITON_FIGURE) {
                Object rollover = this.getContext().getRollover();
                // Only a line primitive that passes isClickingOnRightObject starts the pick; any
                // other click in this stage is ignored.
                if((rollover is IBlockPrimitive) && this.isClickingOnRightObject(rollover)) {
                    IBlockPrimitive selectedPrimitive = (IBlockPrimitive)rollover;
                    FigureUV rolledOverFigure = selectedPrimitive.getFigure();
                    if(rolledOverFigure is LineUV) {
                        this.rolledOverLine = (LineUV)rolledOverFigure;
                        this.parentView = this.getDraftingContext().getActiveView();
                        // View switching is turned off while parentView, captured above, is used
                        // for the rest of the pick.
                        this.getDraftingListener().setViewSwitchable(false);
                        // Order matters: the working figures are built from rolledOverPrimitives,
                        // and the plane line is read from the same chain, so the primitives must
                        // be collected first.
                        temp.setRolledOverPrimitives(selectedPrimitive);
                        temp.setRolledOverFigures();
                        this.sectionLine = temp.getPlaneDefinitionLineFromChain(selectedPrimitive, this.rolledOverPrimitives);
                        this.setCurrentInterestArea(PICK_VIEW_DIRECTION);
                        this.getListener().updateHint(PICK_VIEW_DIRECTION);
                        this.getListener().getActiveCanvas().setCursorText(this.updateCursorHint(null));
                        // isCreating is true so the preview is built even though the cursor has
                        // not changed side yet.
                        temp.showAnnotationPreview(temp.getPointHolderOnPlane(currentX, currentY), true);
                    }
                }
            } else {
                if(currentInterestArea == PICK_VIEW_DIRECTION) {
                    // Records that the session transaction is open, so commitDrawingViewPosition
                    // knows to close it.
                    this.setTransactionOpened(true);
                    this.getSession().openChangeTransaction();
                    this.setPrimitives(this.rolledOverPrimitives);
                    this.setupContext(currentX, currentY);
                    if(this.getViews() != null && (!this.getViews().isEmpty())) {
                        this.updateViewPreviewLocation(currentX, currentY);
                        this.getListener().getActiveCanvas().invalidate();
                    }
                } else {
                    // Final click: applies the placement offset and closes the transactions before
                    // the plugin is torn down.
                    if(currentInterestArea == PICK_FINAL_VIEW_LOCATION) {
                        this.commitDrawingViewPosition();
                        this.shutdownPlugin();
                    }
                }
            }
        }
        
        /// <summary>
        /// Inserts the section view on the active sheet. It returns the view as a one-element
        /// Array, or null when a projected parent yields a view with no projected edges.
        /// </summary>
        public override Sequence createViews() {
            SectionViewPlugin temp = this;
            Cursor oldCursor = this.getListener().getActiveCanvas().getCursor();
            DetailingOptions detailingOptions = this.getDrawingContext().getDetailingOptions();
            IDrawingSession session = this.getDrawingContext().getSession();
            GeometryCanvas canvas = this.getListener().getActiveCanvas();
            canvas.setCursor(Cursor.WAIT);
            canvas.setCursorText(null);
            session.startRecordingAndObserving();
            String viewNotation = session.getNextViewNotation(java.lang.Class.FromType(typeof(ISectionView)));
            String viewName = detailingOptions.sectionViewName;
            // An empty name template falls back to the bare notation. Otherwise every "{0}" in the
            // template is replaced by the notation: template "Section {0}-{0}" with notation "A"
            // becomes "Section A-A" after two passes of the loop.
            if (viewName.Length != 0) {
                viewName = detailingOptions.sectionViewName;
                int tempIndex = viewName.IndexOf("{0}");
                while(tempIndex != -1) {
                    // tempIndex + 3 skips the three characters of "{0}".
                    viewName = viewName.Substring(0, tempIndex) + viewNotation + viewName.Substring(tempIndex + 3);
                    tempIndex = viewName.IndexOf("{0}");
                }
            } else {
                viewName = viewNotation;
            }
            // shouldReverseSectionView reads the working figures as last reversed by the preview,
            // so the side chosen with the cursor decides the view's orientation.
            IDrawingView sectionView = session.insertSectionViewOnSheet(this.getDrawingContext().getActiveDrawingSheet(), this.parentView, detailingOptions.useThirdAngleProjection, this.sectionLine, this.getPrimitives(), temp.shouldReverseSectionView(), viewName, viewNotation, this.parentView.getIsProjected());
            Sequence returnArray;
            // This is the failure path: the user is warned, recording stops, both the plugin's and
            // the session's change transactions are cancelled, and the plugin is shut down.
            if(this.parentView.getIsProjected() && sectionView.getProjectedEdgeCount() == 0) {
                FlatMessageBox.show(LString.getLocalizedString("RENVONIX_UNABLE_TO_CREATE"), LString.getLocalizedString("RENVONIX_WARNING"), 48);
                session.stopRecordingAndObserving();
                this.getDrawingContext().getSession().stopChangingSession();
                this.cancelChangeTransaction();
                this.getSession().cancelChangeTransaction();
                this.shutdownPlugin();
                returnArray = null;
            } else {
                // The new view is centered on the placement start point before recording stops,
                // and the cursor saved above is restored.
                session.centerDrawingViewOnPoint(sectionView, this.getViewPlacementStartPoint());
                session.stopRecordingAndObserving();
                canvas.setCursor(oldCursor);
                returnArray = new com.fenvovio.jgl.Array(1, sectionView);
            }
            return returnArray;
        }
        
        /// <summary>
        /// Moves the placed view by the adjusted movement vector, then closes the plugin's
        /// transaction. It also closes the session transaction if click opened it, clearing the
        /// flag so that transaction is not closed twice.
        /// </summary>
        public override void commitDrawingViewPosition() {
            this.cleanupViewPlacementFrame();
            // Only the first view is moved; createViews returns at most one.
            ISheetInhabitant view = (ISheetInhabitant)this.getViews().front();
            PointUV delta = view.getMovementVector(this.getViewAdjustedMovementVector()).asPoint();
            this.getDrawingContext().getSession().offsetSheetInhabitant(view, delta, true);
            this.getDrawingContext().getSession().stopChangingSession();
            this.closeChangeTransaction();
            if(this.getTransactionOpened()) {
                this.getSession().closeChangeTransaction();
                this.setTransactionOpened(false);
            }
        }
        
        /// <summary>
        /// Starts the plugin in figure picking and registers a localized hint for each of the three
        /// stages before showing the current one.
        /// </summary>
        public override void initHints() {
            base.initHints();
            this.setCurrentInterestAreaAndStartMode(PICK_VIEW_DEFINITON_FIGURE);
            BlockListener listener = this.getListener();
            listener.addHintString(PICK_VIEW_DEFINITON_FIGURE, LString.getLocalizedString("PICK_SECTION_VIEW_FIGURE"));
            listener.addHintString(PICK_VIEW_DIRECTION, LString.getLocalizedString("PICK_SECTION_VIEW_DIRECTION"));
            listener.addHintString(PICK_FINAL_VIEW_LOCATION, LString.getLocalizedString("PICK_SECTION_VIEW_POSITION"));
            listener.updateHint(this.getCurrentInterestArea());
        }
        
        /// <summary>
        /// Accepts a rollover only if all of these hold: the active view exists and is not shown as
        /// a flat pattern, and the object is a block primitive whose figure is a line. Its attached
        /// chain must be open with no self-intersections, and during figure picking the line must
        /// also lie over the active view's edges.
        /// </summary>
        public override bool isClickingOnRightObject(Object rolloverObject) {
            SectionViewPlugin temp = this;
            IDrawingView activeView = this.getDraftingContext().getActiveView();
            bool returnValue = this.getCurrentInterestArea() != PICK_VIEW_DEFINITON_FIGURE || temp.isOverSourceView(rolloverObject, activeView);
            // The is-test on activeView also rejects null before showAsFlatPattern is called.
            return (activeView is IDrawingView) && (!activeView.showAsFlatPattern()) && (rolloverObject is IBlockPrimitive) && (((IBlockPrimitive)rolloverObject).getFigure() is LineUV) && returnValue && temp.isAssociatedFigureOpenNonIntersecting((IBlockPrimitive)rolloverObject);
        }
        
        public override bool isFirstMove() {
            return false;
        }

        /// <summary>
        /// Removes the annotation preview before the base shutdown, so it is cleared on both the
        /// commit path and the failure path of createViews.
        /// </summary>
        public override void shutdownPlugin() {
            SectionViewPlugin temp = this;
            temp.removeAnnotationPreview();
            base.shutdownPlugin();
        }
        
        /// <summary>
        /// Returns null for any stage other than figure picking and direction picking.
        /// </summary>
        public override String updateCursorHint(PointUV location) {
            InterestArea currentInterestArea = this.getCurrentInterestArea();
            String hint;
            if(currentInterestArea == PICK_VIEW_DEFINITON_FIGURE) {
                hint = LString.getLocalizedString("PICK_SECTION_VIEW_FIGURE");
            } else {
                if(currentInterestArea == PICK_VIEW_DIRECTION) {
                    hint = LString.getLocalizedString("PICK_SECTION_VIEW_DIRECTION_CURSOR_HINT");
                } else {
                    hint = null;
                }
            }
            return hint;
        }
        
        /// <summary>
        /// The base handling runs first. In direction picking the preview is then refreshed, and
        /// showAnnotationPreview returns early unless the cursor changed side.
        /// </summary>
        public override void updateMoveLocation(int currentX, int currentY) {
            SectionViewPlugin temp = this;
            base.updateMoveLocation(currentX, currentY);
            if(this.getCurrentInterestArea() == PICK_VIEW_DIRECTION) {
                temp.showAnnotationPreview(temp.getPointHolderOnPlane(currentX, currentY), false);
            }
        }
        
        /// <summary>
        /// Finds the side from the cross product of the start-to-point vector with the line
        /// direction; the result is true only when the normalized product equals UNIT_NORMAL_Z. A
        /// point on the line or its extension, such as (5,0) for a line from (0,0) to (2,0), gives
        /// a zero product and counts as not on the left.
        /// </summary>
        bool isOnLeftHandSide(LineUV sectionLine, PointUV currentPoint) {
            VectorUV lineToPoint = new VectorUV(sectionLine.getStart(), currentPoint);
            VectorXYZ crossUV = lineToPoint.crossProduct(sectionLine.asVector());
            bool returnflag;
            if(crossUV.getLength() == 0.0) {
                returnflag = false;
            } else {
                returnflag = crossUV.normalize().Equals(VectorXYZ.UNIT_NORMAL_Z);
            }
            return returnflag;
        }
        
        /// <summary>
        /// True when a working figure is the section line stored the other way round: equivalent to
        /// sectionLine by isEquivalent, but with a different direction vector. sectionLine is the
        /// primitive's own figure, while the working figures come from copy() and are reversed on
        /// each side change, so the result follows the side last previewed.
        /// </summary>
        bool shouldReverseSectionView() {
            ForwardIterator primitiveIterator;
            for(primitiveIterator = this.rolledOverFigures.getFigures().start(); primitiveIterator.hasMoreElements(); ) {
                FigureUV tempFigure = (FigureUV)primitiveIterator.nextElement();
                if(tempFigure is LineUV && sectionLine.isEquivalent((LineUV)tempFigure) && (!this.sectionLine.asVector().Equals((((LineUV)tempFigure).asVector())))) return true;
            }
            return false;
        }
    
        /// <summary>
        /// Collects the picked primitive's attached chain in chain order. With more than one
        /// attached primitive, it walks the first open figure of their composite and, for each of
        /// that figure's parts, adds the first primitive whose figure equals it; if that open
        /// figure is not composite, nothing is added. With zero or one attached primitive, only the
        /// picked one is used.
        /// </summary>
        void setRolledOverPrimitives(IBlockPrimitive rolloverObject) {
            // Cleared first because add appends to the Array created in the constructor.
            this.rolledOverPrimitives.clear();
            Sequence attachedPrimitives = this.getDraftingContext().getDefinition().getAttachedPrimitives(rolloverObject, 0);
            if(attachedPrimitives.size() > 1) {
                CompositeFigureUV attachedFigures = new CompositeFigureUV();
                for(ForwardIterator primitiveIterator = attachedPrimitives.start(); primitiveIterator.hasMoreElements(); ) {
                    IBlockPrimitive tempPrimitive = (IBlockPrimitive)primitiveIterator.nextElement();
                    attachedFigures.addFigure(tempPrimitive.getFigure());
                }
                FigureUV rolledOverFigure = (FigureUV)attachedFigures.getOpenFigures().front();
                if(rolledOverFigure is CompositeFigureUV) {
                    Sequence compositeFigures = ((CompositeFigureUV)rolledOverFigure).getFigures();
                    for(ForwardIterator figureIterator = compositeFigures.start(); figureIterator.hasMoreElements(); ) {
                        FigureUV tempFigure = (FigureUV)figureIterator.nextElement();
                        for(ForwardIterator primitiveIterator = attachedPrimitives.start(); primitiveIterator.hasMoreElements(); ) {
                            IBlockPrimitive tempPrimitive = (IBlockPrimitive)primitiveIterator.nextElement();
                            if(tempPrimitive.getFigure().Equals(tempFigure)) {
                                this.rolledOverPrimitives.add(tempPrimitive);
                                break;
                            }
                        }
                    }
                }
            } else {
                this.rolledOverPrimitives.add(rolloverObject);
            }
        }
        
        /// <summary>
        /// Rebuilds the working figures from copy() of each chain primitive's figure, keeping chain
        /// order; getAnnotationFigure later reverses them in place.
        /// </summary>
        void setRolledOverFigures() {
            this.rolledOverFigures.clearFigure();
            ForwardIterator primitiveIterator;
            for(primitiveIterator = this.rolledOverPrimitives.start(); primitiveIterator.hasMoreElements(); ) {
                IBlockPrimitive tempPrimitive = (IBlockPrimitive)primitiveIterator.nextElement();
                FigureUV tempFigure = tempPrimitive.getFigure().copy();
                this.rolledOverFigures.addFigure(tempFigure);
            }
        }
        
        /// <summary>
        /// When reverseLine is set, reverses both the order of the working figures and the
        /// direction of each, and stores the result back in rolledOverFigures. For example, A (p0
        /// to p1), B (p1 to p2) becomes B (p2 to p1), A (p1 to p0). The live composite is returned,
        /// so the caller copies it before transforming it.
        /// </summary>
        CompositeFigureUV getAnnotationFigure(bool reverseLine) {
            if(reverseLine) {
                Sequence tempFigures = rolledOverFigures.getFigures();
                Reversing.reverse(tempFigures);
                this.rolledOverFigures.clearFigure();
                for(ForwardIterator figureIterator = tempFigures.start(); figureIterator.hasMoreElements(); ) {
                    FigureUV tempFigure = (FigureUV)figureIterator.nextElement();
                    tempFigure.reverse();
                    this.rolledOverFigures.addFigure(tempFigure);
                }
            }
            return rolledOverFigures;
        }
    
        /// <summary>
        /// Picks the chain end nearer the selected primitive, halving the size with integer
        /// division. With five primitives, index 3 gives 4 &gt; 2 and the last one is used; index 1
        /// gives 2 &gt; 2, which is false, so the first one is used.
        /// </summary>
        LineUV getPlaneDefinitionLineFromChain(IBlockPrimitive selectedPrimitive, Sequence primitives) {
            LineUV returnLine;
            if(primitives.indexOf(selectedPrimitive) + 1 > primitives.size() / 2) {
                returnLine = (LineUV)((IBlockPrimitive)primitives.back()).getFigure();
            } else {
                returnLine = (LineUV)((IBlockPrimitive)primitives.front()).getFigure();
            }
            return returnLine;
        }
    
        /// <summary>
        /// Converts a canvas pixel to world coordinates and drops Z for the planar side test.
        /// </summary>
        PointUV getPointHolderOnPlane(int currentX, int currentY) {
            PointXYZ pointXY = this.getListener().getActiveCanvas().pointToWorld(currentX, currentY);
            return new PointUV(pointXY.x, pointXY.y);
        }
        
        /// <summary>
        /// True only when the attached chain has at least one open figure and no
        /// self-intersections. A primitive with no attached primitives, or a chain made only of
        /// closed figures, is rejected.
        /// </summary>
        bool isAssociatedFigureOpenNonIntersecting(IBlockPrimitive selectedPrimitive) {
            Sequence attachedPrimitives = this.getDraftingContext().getDefinition().getAttachedPrimitives(selectedPrimitive, 0);
            if(attachedPrimitives.size() > 0) {
                CompositeFigureUV attachedFigures = new CompositeFigureUV();
                for(ForwardIterator primitiveIterator = attachedPrimitives.start(); primitiveIterator.hasMoreElements(); ) {
                    IBlockPrimitive tempPrimitive = (IBlockPrimitive)primitiveIterator.nextElement();
                    attachedFigures.addFigure(tempPrimitive.getFigure());
                }
                Sequence tempSequence = attachedFigures.getOpenFigures();
                if(tempSequence != null && (!tempSequence.isEmpty())) return attachedFigures.getSelfIntersections().isEmpty();
            }
            return false;
        }
        
        /// <summary>
        /// True when the picked figure, moved by viewToSheet and padded by EXTENT_PADDING, overlaps
        /// the active view's edge extents. False when there is no active view.
        /// </summary>
        bool isOverSourceView(Object rolloverObject, IDrawingView activeView) {
            const bool returnValue = true;
            bool retVal;
            if(activeView == null) {
                retVal = false;
            } else {
                FigureUV clonedFigure = ((IBlockPrimitive)rolloverObject).getFigure().copy();
                clonedFigure.applyTransform(activeView.viewToSheet());
                ExtentUV figureExtents = clonedFigure.getExtents().expand(EXTENT_PADDING);
                ExtentUV intersect = figureExtents.intersect(activeView.getEdgeExtents());
                // isEmpty() != true equals !isEmpty(), so any overlap counts as being over the
                // view.
                retVal = intersect.isEmpty() != returnValue;
            }
            return retVal;
        }
        
        /// <summary>
        /// Clears and detaches the preview frame and nulls the field, so a second call does nothing
        /// and showAnnotationPreview can build a fresh frame.
        /// </summary>
        void removeAnnotationPreview() {
            if(this.annotationPreviewFrame != null) {
                this.annotationPreviewFrame.clearRecursive();
                this.annotationPreviewFrame.remove();
                this.annotationPreviewFrame = null;
            }
        }
        
        /// <summary>
        /// Rebuilds the section annotation preview when the cursor changes side of the picked line
        /// or when isCreating is set; otherwise it returns without redrawing.
        /// </summary>
        void showAnnotationPreview(PointUV currentPoint, bool isCreating) {
            SectionViewPlugin temp = this;
            bool lineChanged = false;
            if(this.rolledOverLine != null) {
                LineUV lineToAnnotate = (LineUV)this.rolledOverLine.copy();
                // A copy is moved by the parent view's viewToSheet transform before the side test.
                lineToAnnotate.applyTransform(this.parentView.viewToSheet());
                bool annotationOnLeftSide = temp.isOnLeftHandSide(lineToAnnotate, currentPoint);
                int tempResult;
                if (annotationOnLeftSide == this.isSectionAnnotationOnLeftSide) {
                    tempResult = 0;
                } else {
                    tempResult = 1;
                }
                lineChanged = tempResult != 0;
                // The new side is stored even on an early return, so the next move compares
                // against it.
                this.isSectionAnnotationOnLeftSide = annotationOnLeftSide;
                if (!lineChanged && !isCreating) {
                    return;
                }
            }
            temp.removeAnnotationPreview();
            if(this.rolledOverLine != null && (this.rolledOverPrimitives != null) && (!this.rolledOverPrimitives.isEmpty())) {
                this.annotationPreviewFrame = this.getListener().getPreviewFrame().newChild();
                // The working figures are reversed only on a side change, so each crossing flips
                // them once. The scaling below is applied to a copy().
                CompositeFigureUV axisPreviewFigure = (CompositeFigureUV)temp.getAnnotationFigure(lineChanged).copy();
                EntityHeaderProperties entityHeaderProperties = new EntityHeaderProperties(4, null);
                // The figure is scaled by the view's design-unit-adjusted scale for the
                // annotation, and the inverse transform added to the adapter below undoes it for
                // display.
                TransformUV adjustedScaleUV = TransformUV.newScale(this.parentView.getDesignUnitAdjustedScale());
                axisPreviewFigure.applyTransform(adjustedScaleUV);
                SectionAnnotation annotation = new SectionAnnotation(this.getDraftingContext().getAnnotationOptions(), this.getDraftingContext().getDetailingOptions(), entityHeaderProperties, axisPreviewFigure, (LineUV)this.sectionLine.copy(), "");
                SectionAnnotationPreviewAdapter sectionAnnotationFrame = new SectionAnnotationPreviewAdapter(this , this.getListener().getActiveCanvas(), annotation, null);
                sectionAnnotationFrame.setTwoDimensional(true);
                sectionAnnotationFrame.setForDrawings(true);
                sectionAnnotationFrame.setRequireRemedial(true);
                sectionAnnotationFrame.addTransformAfter(adjustedScaleUV.invert().asXYZ());
                this.annotationPreviewFrame.addChild(sectionAnnotationFrame);
                // A sibling child frame highlights the picked line in the rollover color with pen
                // width 2.
                FrameAdapter planePreviewFrameAdapter = this.annotationPreviewFrame.newChild();
                planePreviewFrameAdapter.setColorOverride(true);
                planePreviewFrameAdapter.setColor(this.getListener().getSceneBuilder().getRolloverColor());
                planePreviewFrameAdapter.newWireMesh(this.rolledOverLine);
                planePreviewFrameAdapter.setPenWidth(2);
                // The adapter is refreshed from its source after all its settings and the sibling
                // highlight are in place, and then the canvas is repainted.
                sectionAnnotationFrame.updateSource();
                this.getListener().getActiveCanvas().invalidate();
            }
        }
        
        /// <summary>
        /// Creates the chain Array and the working composite up front, because
        /// setRolledOverPrimitives and setRolledOverFigures clear them without checking for null.
        /// </summary>
        public SectionViewPlugin() {
            this.rolledOverLine = null;
            this.sectionLine = null;
            this.rolledOverPrimitives = new com.fenvovio.jgl.Array();
            this.rolledOverFigures = new CompositeFigureUV();
            this.annotationPreviewFrame = null;
            this.parentView = null;
        }
    }
}
