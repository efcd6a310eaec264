/*
 * Drives interactive placement and editing of a drawing annotation, mainly datum annotations, by
 * turning mouse clicks, moves, drags and double clicks into steps of an AnnotationMediator state
 * machine. The mediator's current interest area selects how each event is read: target selection
 * sets the leader end or anchor, placement sets the anchor, and the commit states finish the edit
 * or reopen part of it. A nested MediatorObserver listens to the mediator and redraws or moves the
 * preview. A nested annotation frame draws that preview in the shared preview frame. activate
 * leads into initMediator, which sets the starting state; onDeactivate and onEscape tear the
 * preview down and reset the rollover delay.
 */
#region Using directives

using System;

using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;

using com.renvonix.drawing.client;
using com.renvonix.drawing.ui;

using com.renvonix.ui.directX;

using com.renvonix.executive.locale;

using com.fenvovio.jgl;

using com.renvonix.utils;

using com.ms.wfc.ui;
#endregion

namespace com.renvonix.drawing.app
{
    /// <summary>
    /// Listener that owns one annotation edit session; mediator holds the annotation and its state,
    /// while this class maps pointer events onto it and keeps the on-canvas preview in step.
    /// </summary>
    public sealed class DrawingDatumListener : DrawingListener
    {
        private DrawingSceneBuilder sceneBuilder;
        private com.renvonix.ui.directX.GeometryCanvas canvas;

        /// <summary>
        /// Values for mouseOverFeature, telling which part of the annotation the pointer is over
        /// while in a commit state; it drives both hit testing and preview colouring.
        /// </summary>
        static int OVER_NO_EXTENTS = 0;
        static int OVER_ANNOTATION_EXTENTS = 1;
        static int OVER_LEADER_ARROW_EXTENTS = 2;

        /// <summary>
        /// Half-size in screen pixels of the square around the leader end that counts as a hit on
        /// the arrow head; arrowHeadExtents is the same square in drawing units.
        /// </summary>
        static int ARROW_HEAD_EXTENTS = 10;
        /// <summary>
        /// Static, so every construction of this listener overwrites it with extents for the
        /// current canvas scale.
        /// </summary>
        static ExtentUV arrowHeadExtents;

        /// <summary>
        /// Rollover delay used while this listener is active; RESET_ROLLOVER_DELAY is set again on
        /// deactivate and escape.
        /// </summary>
        static int ROLLOVER_DELAY = 500;
        static int RESET_ROLLOVER_DELAY = 1000;

        bool hasRoot = false;

        FrameAdapter previewFrame;
        AnnotationMediator mediator;
        DecalAnnotationFrameAdapter annotationFrame;

        IDraftingComponent viewUnderCursor;

        MediatorObserver observer;

        /// <summary>
        /// Viewer selection filter saved in onActivate, because updateMoveLocation changes the
        /// filter freely and onDeactivate must restore it.
        /// </summary>
        int lastSelectionFilter;
        int mouseOverFeature = OVER_NO_EXTENTS;

        PointHolderXYZ lastClickedLeaderPt = null;
        PointHolderXYZ lastClickedAnchorPt = null;

        /// <summary>
        /// Which drag point of an existing annotation was clicked to start the edit; 0 means the
        /// leader end, and initMediator starts in target selection in that case.
        /// </summary>
        int clickPointIndex = -1;
        /// <summary>
        /// Set when a click handler has moved the state on, so the double click that follows does
        /// not also take the reopen branch; executeDoubleClickCommand clears it.
        /// </summary>
        bool isClickEventCalled = false;

        /// <summary>
        /// Value of mouseOverFeature before the latest move, so the preview is rebuilt only when
        /// the hovered feature changes.
        /// </summary>
        int lastMouseOverFeature = OVER_NO_EXTENTS;

        /// <summary>
        /// Takes the canvas and preview frame from the viewer's scene builder and picks an initial
        /// annotation owner before activating.
        /// </summary>
        public DrawingDatumListener(SheetViewer viewer, AnnotationMediator mediator, int clickPointIndex)
            : base(viewer, "ACTION_DrawingDatumListener")
        {
            this.mediator = mediator;
            this.clickPointIndex = clickPointIndex;
            this.sceneBuilder = viewer.getDrawingSceneBuilder();
            this.canvas = sceneBuilder.getCanvas();
            this.previewFrame = sceneBuilder.getPreviewFrame();
            // A visible selected drawing view becomes the owner; otherwise the session's current
            // owner is reused, which may be null.
            Object current = getContext().getCurrentFirstSelectedElement();
            if (current is IDrawingView && ((IDrawingView)current).getVisible())
                mediator.setAnnotationOwner((IDraftingComponent)current);
            else
                mediator.setAnnotationOwner(getContext().getSession().getAnnotationOwner());
            // Activated before the canvas is measured below; the arrow head extents do not depend
            // on activation.
            this.activate();
            Point size = getActiveCanvas().getSize();
            ExtentUV vpExtents = getActiveCanvas().getViewportExtents();
            // Drawing units per pixel, used to turn ARROW_HEAD_EXTENTS into drawing units: a
            // viewport 1600 units wide on an 800-pixel canvas gives scale 2, size1 20 and extents
            // (-20, -20, 20, 20).
            double scale = vpExtents.getWidth() / size.x;
            double size1 = scale * ARROW_HEAD_EXTENTS;
            arrowHeadExtents = new ExtentUV(-size1, -size1, size1, size1);
            this.setRolloverDelay(ROLLOVER_DELAY);
        }

        /// <summary>
        /// Runs one click: first it picks the annotation owner from what the click selected, then
        /// it advances the mediator state by the current interest area, then it publishes the owner
        /// to the session and notifies the mediator.
        /// </summary>
        public override void executeClickCommand(int currentX, int currentY)
        {
            base.executeClickCommand(currentX, currentY);

            // Order of the type checks matters: an annotation holder switches the session to
            // editing that annotation, while edge and view selections only supply an owner view.
            Object current = getContext().getCurrentFirstSelectedElement();
            if (current is IAnnotationHolder)
            { // setup an annotation owner for this annotation
                // The current annotation is committed with the edit check off, then the check is
                // switched back on, before the clicked holder is set up for modification in the
                // commit state.
                mediator.setCheckForEdit(false);
                mediator.commitCurrentAnnotation();
                mediator.setCheckForEdit(true);
                mediator.setCurrentInterestArea(AnnotationMediator.COMMIT_ANNOTATION);
                mediator.setConfirm(true);
                mediator.setupForModification((IAnnotationHolder)current);
                mediator.setAnnotationOwner(((IAnnotationHolder)current).getOwner());
                mediator.setReInitializeAnnotation(true);

                setDefaultCursor();
            }
            else if (current is IProjectedSegment)
            {
                mediator.setAnnotationOwner(((IProjectedSegment)current).getDrawingView());
            }
            else if (current is IProjectedFHLSilhouetteEdge)
            {
                mediator.setAnnotationOwner(((IProjectedFHLSilhouetteEdge)current).getDrawingView());
            }
            else if (current is ViewEdgeInstance)
            {
                mediator.setAnnotationOwner(((ViewEdgeInstance)current).getOwner().getView());
            }
            else if (current is IDrawingView)
            {
                // A clicked view or the active sheet becomes the owner only if none is set yet, so
                // an owner picked earlier survives later clicks.
                if (mediator.getAnnotationOwner() == null)
                    mediator.setAnnotationOwner((IDraftingComponent)current);
            }
            else
            {
                if (mediator.getAnnotationOwner() == null)
                    mediator.setAnnotationOwner(getContext().getActiveDrawingSheet());
            }

            Annotation annotation = mediator.getAnnotation();
            PointHolderXYZ pointHolder = this.getPointHolderOnPlane(currentX, currentY);
            // Target selection: with a leader the click fixes the leader end and moves on to
            // commit when confirming an edit, or to placement for a new annotation; without a
            // leader the click is the anchor and goes straight to commit.
            if (mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_TARGET ||
                mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_TARGET_NEW_NOTE)
            {
                if (annotation.hasLeader())
                {
                    ((Leader)annotation.getLeaders().front()).setToPoint(pointHolder);
                    mediator.setLastClickedLeaderPt(pointHolder);
                    mediator.setCurrentInterestArea(mediator.isConfirm() ?
                         AnnotationMediator.COMMIT_ANNOTATION :
                         AnnotationMediator.SELECT_PLACEMENT);

                    Object currentRollover = getContext().getRollover();
                    // When full editing is allowed and the rollover item can carry the annotation,
                    // the owner and attach point are taken from that item instead of the bare
                    // plane point.
                    if (!getViewer().getBrowser().canMarkupOnly() && canAssociateAnnotation(currentRollover))
                        mediator.setAnnotationOwnerAndPointHolder(getAnnotationOwnerAndPointHolder(currentRollover, TransformUV.IDENTITY_TRANSFORM, currentX, currentY));

                    getContext().clearSelection();
                }
                else
                {
                    annotation.setAnchorPoint(pointHolder);
                    mediator.setLastClickedAnchorPt(pointHolder);
                    mediator.setCurrentInterestArea(AnnotationMediator.COMMIT_ANNOTATION);
                    mediator.setConfirm(true);
                }
                this.setDefaultCursor();
                this.isClickEventCalled = true;
            }
            else if (mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_PLACEMENT ||
                mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_PLACEMENT_NEW_NOTE)
            {
                // Placement fixes the anchor; an edited text note that cannot commit yet goes to
                // the partial commit state rather than full commit.
                annotation.setAnchorPoint(pointHolder);
                mediator.setLastClickedAnchorPt(pointHolder);

                if (mediator.isEditingTextNote())
                {
                    if (mediator.canCommit())
                        mediator.setCurrentInterestArea(AnnotationMediator.COMMIT_ANNOTATION);
                    else
                        mediator.setCurrentInterestArea(AnnotationMediator.PARTIAL_COMMIT_ANNOTATION);
                }
                else
                    mediator.setCurrentInterestArea(AnnotationMediator.COMMIT_ANNOTATION);


                mediator.setConfirm(true);
                this.updatePreview();
                this.setDefaultCursor();
                this.isClickEventCalled = true;
            }
            else if (mediator.getCurrentInterestArea() == AnnotationMediator.COMMIT_ANNOTATION ||
                mediator.getCurrentInterestArea() == AnnotationMediator.PARTIAL_COMMIT_ANNOTATION)
            {
                // In a commit state the click changes nothing unless a text note is still
                // incomplete; reinitialising after a holder was picked above skips this.
                if (!mediator.getReInitializeAnnotation())
                {
                    if (mediator.isEditingTextNote() && !mediator.canCommit())
                        mediator.setCurrentInterestArea(AnnotationMediator.PARTIAL_COMMIT_ANNOTATION);

                    this.isClickEventCalled = true;
                }


            }

            // Falls back to viewUnderCursor when the mediator has no owner.
            getContext().getSession().setAnnotationOwner(mediator.getAnnotationOwner() == null ? viewUnderCursor : mediator.getAnnotationOwner());
            // After a switch to another annotation the mediator is notified without a point, so
            // the new annotation is not moved to the click position; the flag is then cleared for
            // the next click.
            if (mediator.getReInitializeAnnotation())
                mediator.noteChanges();
            else
                mediator.noteChanges(pointHolder);
            mediator.setReInitializeAnnotation(false);
        }

        /// <summary>
        /// A double click in the commit state with no click handled before it reopens the edit at
        /// the drag point under the cursor; any other double click places the anchor if still
        /// placing and commits.
        /// </summary>
        public override void executeDoubleClickCommand(int currentX, int currentY)
        {
            if (!isClickEventCalled && mediator.getCurrentInterestArea() == AnnotationMediator.COMMIT_ANNOTATION)
            {
                PointXYZ pt = new PointXYZ(0, 0, 0);
                Sequence collection = new com.fenvovio.jgl.Array();
                // With no source annotation holder the drag point index is not recomputed and the
                // value from an earlier call is read.
                if (mediator.getSourceAnnotationHolder() != null)
                {
                    collection.add(mediator.getSourceAnnotationHolder());
                    this.setDragPointIndex(collection, currentX, currentY);
                }

                // Drag point 0 is the leader end: the state returns to target selection with the
                // arrow highlighted, and the system cursor is moved onto the leader end; otherwise
                // placement resumes with the cursor on the anchor.
                if (getDragPointIndex() == 0)
                {
                    mediator.setCurrentInterestArea(AnnotationMediator.SELECT_TARGET);
                    mediator.setConfirm(true);
                    this.mouseOverFeature = OVER_LEADER_ARROW_EXTENTS;
                    pt = ((Leader)mediator.getAnnotation().getLeaders().front()).getToPoint().getPoint();
                    this.erasePreview();
                    this.updatePreview();
                }
                else
                {
                    mediator.setCurrentInterestArea(AnnotationMediator.SELECT_PLACEMENT);
                    this.mouseOverFeature = OVER_ANNOTATION_EXTENTS;
                    pt = mediator.getAnnotation().getAnchorPoint().getPoint();
                }

                Point screenPt = this.getActiveCanvas().pointToScreen(this.getScreenPoint(pt));
                com.ms.wfc.ui.Cursor.setPosition(screenPt);
            }
            else
            {
                if (mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_PLACEMENT ||
                    mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_PLACEMENT_NEW_NOTE)
                {
                    PointHolderXYZ pointHolder = getPointHolderOnPlane(currentX, currentY);
                    mediator.setLastClickedAnchorPt(pointHolder);
                    mediator.getAnnotation().setAnchorPoint(pointHolder);
                }

                // Text notes and new annotations go through commitCurrentAnnotation in the commit
                // state; edits of other existing annotations use commit.
                if (mediator.isEditingTextNote() || !mediator.isModifyingAnnotation())
                {
                    mediator.setConfirm(true);
                    mediator.setCurrentInterestArea(AnnotationMediator.COMMIT_ANNOTATION);
                    mediator.commitCurrentAnnotation();
                }
                else
                    mediator.commit();
            }
            this.isClickEventCalled = false;
        }

        /// <summary>
        /// Registers the hint text shown for each interest area, saves the selection filter, then
        /// starts the mediator state in initMediator.
        /// </summary>
        public override void onActivate()
        {
            base.onActivate();
            addHintString(AnnotationMediator.SELECT_TARGET, LString.getLocalizedString("DrawingDatumListener_SelectTarget"));
            addHintString(AnnotationMediator.SELECT_TARGET_NEW_NOTE, LString.getLocalizedString("DrawingDatumListener_SelectTargetNewNote"));
            addHintString(AnnotationMediator.SELECT_PLACEMENT, LString.getLocalizedString("DrawingDatumListener_SelectPlacement"));
            addHintString(AnnotationMediator.SELECT_PLACEMENT_NEW_NOTE, LString.getLocalizedString("DrawingDatumListener_SelectPlacementNewNote"));
            addHintString(AnnotationMediator.PARTIAL_COMMIT_ANNOTATION, LString.getLocalizedString("DrawingDatumListener_PartialCommitAnnotation"));
            addHintString(AnnotationMediator.COMMIT_ANNOTATION, LString.getLocalizedString("DrawingDatumListener_CommitAnnotation"));

            this.lastSelectionFilter = this.getViewer().getSelectionFilter();
            this.initMediator();
        }

        /// <summary>
        /// Undoes onActivate and initMediator: preview removed, selection filter restored, observer
        /// unhooked from the mediator before both are deactivated.
        /// </summary>
        public override void onDeactivate()
        {
            this.erasePreview();
            this.getViewer().setSelectionFilter(this.lastSelectionFilter);
            mediator.deleteObserver(observer);
            base.onDeactivate();
            mediator.deactivate();
            this.setRolloverDelay(RESET_ROLLOVER_DELAY);
        }

        /// <summary>
        /// Cancels the edit in the mediator after clearing the preview; the observer also calls
        /// this when the mediator reports it is no longer active.
        /// </summary>
        public override void onEscape()
        {
            this.hasRoot = false;
            base.onEscape();
            this.erasePreview();
            mediator.cancel();
            this.setRolloverDelay(RESET_ROLLOVER_DELAY);
        }

        /// <summary>
        /// On every pointer move, sets the selection filter to what the current state may roll
        /// over, updates rollover, then moves the annotation or re-tests hover according to the
        /// interest area.
        /// </summary>
        public override void updateMoveLocation(int currentX, int currentY)
        {
            bool canOverEdges = this.canRolloverEdges();
            bool canOverViews = this.canRolloverViews();
            bool canOverAnnotation = this.canRolloverAnnotation();

            // Priority order is edges with annotation, edges, annotation, views; when none apply
            // the filter is left as it was.
            if (canOverEdges && canOverAnnotation)
                this.getViewer().setSelectionFilter(57984);
            else if (canOverEdges)
                this.getViewer().setSelectionFilter(25216);
            else if (canOverAnnotation)
                this.getViewer().setSelectionFilter(32768);
            else if (canOverViews)
                this.getViewer().setSelectionFilter(2);

            if (canOverViews || canOverEdges || canOverAnnotation)
                this.updateRollover(currentX, currentY, canOverViews);

            Annotation annotation = mediator.getAnnotation();
            PointHolderXYZ pointHolder = this.getPointHolderOnPlane(currentX, currentY);
            // In commit states nothing moves; the pointer is hit-tested against the annotation box
            // at its anchor and the arrow-head square at the leader end, and the annotation box
            // wins where they overlap.
            if (mediator.getCurrentInterestArea() == AnnotationMediator.COMMIT_ANNOTATION ||
                mediator.getCurrentInterestArea() == AnnotationMediator.PARTIAL_COMMIT_ANNOTATION)
            {
                ExtentUV leaderArrowExtents = ExtentUV.EMPTY_UV;
                if (annotation.hasLeader())
                {
                    PointUV arrowPlacementPoint = ((Leader)annotation.getLeaders().front()).getToPoint().getPoint().get2DPoint();
                    leaderArrowExtents = arrowHeadExtents.offset(arrowPlacementPoint);
                }

                PointUV anchorPoint = annotation.getAnchorPoint().getPoint().get2DPoint();
                // Extents exclude the leader, so only the text or symbol area counts as a hit on
                // the annotation.
                ExtentUV annotationExtents = annotation.getExtentsInMillimetersWithoutLeader().offset(anchorPoint);

                lastMouseOverFeature = mouseOverFeature;
                PointUV pt = pointHolder.getPoint().get2DPoint();
                if (annotationExtents.includes(pt))
                    this.mouseOverFeature = DrawingDatumListener.OVER_ANNOTATION_EXTENTS;
                else if (leaderArrowExtents.includes(pt))
                    this.mouseOverFeature = DrawingDatumListener.OVER_LEADER_ARROW_EXTENTS;
                else
                    this.mouseOverFeature = DrawingDatumListener.OVER_NO_EXTENTS;

                // Rebuilding the preview only on a change of hovered feature avoids redrawing on
                // every move.
                if (lastMouseOverFeature != mouseOverFeature)
                {
                    this.erasePreview();
                    this.updatePreview();
                }
            }
            else if (mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_TARGET ||
                mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_TARGET_NEW_NOTE)
            {
                // When confirming an edit, only the leader end, or the anchor for leader-less
                // annotations, follows the pointer; for a new annotation both follow, so the whole
                // note tracks the cursor until the target is clicked.
                if (mediator.isConfirm())
                {
                    if (annotation.hasLeader())
                    {
                        ((Leader)annotation.getLeaders().front()).setToPoint(pointHolder);
                        mediator.noteChanges(pointHolder);
                    }
                    else
                    {
                        annotation.setAnchorPoint(pointHolder);
                        mediator.noteChanges(pointHolder);
                    }
                }
                else
                {
                    if (annotation.hasLeader())
                        ((Leader)annotation.getLeaders().front()).setToPoint(pointHolder);
                    annotation.setAnchorPoint(pointHolder);
                    mediator.noteChanges(pointHolder);
                }
            }
            else if (mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_PLACEMENT ||
                mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_PLACEMENT_NEW_NOTE)
            {
                annotation.setAnchorPoint(pointHolder);
                mediator.noteChanges(pointHolder);
            }
        }

        /// <summary>
        /// Chooses what a drag will move by hit-testing the press point like updateMoveLocation:
        /// the annotation box gives placement, the arrow-head square gives target selection, and a
        /// miss leaves the state unchanged.
        /// </summary>
        public override void startDragging(int currentX, int currentY)
        {
            Annotation annotation = mediator.getAnnotation();
            ExtentUV leaderArrowExtents = ExtentUV.EMPTY_UV;
            if (annotation.hasLeader())
            {
                PointUV arrowPlacementPoint = ((Leader)annotation.getLeaders().front()).getToPoint().getPoint().get2DPoint();
                leaderArrowExtents = arrowHeadExtents.offset(arrowPlacementPoint);
            }

            PointUV anchorPoint = annotation.getAnchorPoint().getPoint().get2DPoint();
            ExtentUV annotationExtents = annotation.getExtentsInMillimetersWithoutLeader().offset(anchorPoint);

            PointUV selectPoint = getPointHolderOnPlane(currentX, currentY).getPoint().get2DPoint();
            if (annotationExtents.includes(selectPoint))
                mediator.setCurrentInterestArea(AnnotationMediator.SELECT_PLACEMENT);
            else if (leaderArrowExtents.includes(selectPoint))
                mediator.setCurrentInterestArea(AnnotationMediator.SELECT_TARGET);
        }

        /// <summary>
        /// Only the two plain states set by startDragging move the annotation during a drag; the
        /// new-note variants and commit states ignore drags.
        /// </summary>
        public override void updateDragLocation(int currentX, int currentY)
        {
            if (mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_TARGET ||
                mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_PLACEMENT)
                updateMoveLocation(currentX, currentY);
        }

        /// <summary>
        /// Ends a drag by running the click logic at the release point, which fixes the dragged
        /// point and moves the state on.
        /// </summary>
        public override void stopDragging(int currentX, int currentY)
        {
            if (mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_TARGET ||
                mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_PLACEMENT)
                executeClickCommand(currentX, currentY);
        }

        /// <summary>
        /// Clears all preview drawing: children of the preview frame, the current annotation frame
        /// and the highlighted drafting component, then repaints.
        /// </summary>
        public void erasePreview()
        {
            if (previewFrame != null)
                previewFrame.removeAllChildren();
            if (annotationFrame != null)
                annotationFrame.remove();
            sceneBuilder.highlightActiveDraftingComponent(null);
            canvas.invalidate();
        }

        /// <summary>
        /// Edges can be rolled over only to attach a leader end, so this needs full editing rights,
        /// a leader and a target selection state.
        /// </summary>
        private bool canRolloverEdges()
        {
            return !getViewer().getBrowser().canMarkupOnly() &&
                    mediator.getAnnotation().hasLeader() &&
                    (mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_TARGET ||
                        mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_TARGET_NEW_NOTE);
        }

        /// <summary>
        /// Annotation rollover is only for text notes; an edited note allows it only while it
        /// cannot commit yet in a commit state, and a new note allows it in target states with a
        /// leader, or in placement and partial commit without one.
        /// </summary>
        private bool canRolloverAnnotation()
        {
            if (!mediator.isEditingTextNote())
                return false;

            if (mediator.isModifyingAnnotation())
                return !mediator.canCommit() &&
                     (mediator.getCurrentInterestArea() == AnnotationMediator.COMMIT_ANNOTATION ||
                     mediator.getCurrentInterestArea() == AnnotationMediator.PARTIAL_COMMIT_ANNOTATION);

            if (mediator.getAnnotation().hasLeader())
                return mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_TARGET ||
                    mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_TARGET_NEW_NOTE;

            return mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_PLACEMENT ||
                mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_PLACEMENT_NEW_NOTE ||
                mediator.getCurrentInterestArea() == AnnotationMediator.PARTIAL_COMMIT_ANNOTATION;
        }

        /// <summary>
        /// Views are rolled over only to find an owner, so any owner already set turns this off;
        /// otherwise it follows the same leader rule as annotation rollover.
        /// </summary>
        private bool canRolloverViews()
        {
            if (mediator.getAnnotationOwner() != null)
                return false;

            if (mediator.getAnnotation().hasLeader())
                return mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_TARGET ||
                    mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_TARGET_NEW_NOTE;

            return mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_PLACEMENT ||
                mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_PLACEMENT_NEW_NOTE;
        }

        /// <summary>
        /// Bridges mediator notifications back into the listener; each update refreshes the hint
        /// for the current interest area first.
        /// </summary>
        public class ClassDrawingDatumListener_MediatorObserver : MediatorObserver
        {

            private DrawingDatumListener enclosing_instance;

            public ClassDrawingDatumListener_MediatorObserver(DrawingDatumListener enclosingInstance, com.renvonix.utils.Mediator dummy0)
                : base(dummy0)
            {
                this.enclosing_instance = enclosingInstance;
            }
            public override void updateMediatorObserver(com.renvonix.utils.Mediator source, Object argument)
            {
                enclosing_instance.updateHint(enclosing_instance.mediator.getCurrentInterestArea());
                // An inactive mediator means the edit ended elsewhere, so the listener escapes; a
                // point argument only repositions the existing frame, and any other change
                // rebuilds the preview.
                if (!enclosing_instance.mediator.isActive())
                    enclosing_instance.onEscape();
                else
                {
                    if (argument is PointHolderXYZ)
                        enclosing_instance.updatePreviewLocation();
                    else
                    {
                        enclosing_instance.erasePreview();
                        enclosing_instance.updatePreview();
                    }
                }
            }
        }
        /// <summary>
        /// Activates the mediator, creates the observer, and picks the start state: a new
        /// annotation starts in target selection, an edited one at its leader end for click point 0
        /// or in the commit state otherwise.
        /// </summary>
        private void initMediator()
        {
            mediator.activate();
            observer = new ClassDrawingDatumListener_MediatorObserver(this, mediator);

            if (mediator.isModifyingAnnotation())
            {
                if (this.clickPointIndex == 0)
                {
                    mediator.setCurrentInterestArea(AnnotationMediator.SELECT_TARGET);
                    this.mouseOverFeature = OVER_LEADER_ARROW_EXTENTS;
                    mediator.setConfirm(true);
                    // Reading the front leader assumes an annotation edited from drag point 0 has
                    // a leader.
                    PointXYZ pt = ((Leader)mediator.getAnnotation().getLeaders().front()).getToPoint().getPoint();
                    Point screenPt = this.getActiveCanvas().pointToScreen(this.getScreenPoint(pt));
                    com.ms.wfc.ui.Cursor.setPosition(screenPt);
                    this.updatePreview();
                }
                else
                {
                    mediator.setCurrentInterestArea(AnnotationMediator.COMMIT_ANNOTATION);
                    this.mouseOverFeature = OVER_ANNOTATION_EXTENTS;
                    mediator.setConfirm(true);
                    this.erasePreview();
                    this.updatePreview();
                }
            }
            else
                mediator.setCurrentInterestArea(AnnotationMediator.SELECT_TARGET);

            // Default position is the plane point under the canvas centre, for example pixel (400,
            // 300) on an 800 by 600 canvas.
            mediator.setDefaultPosition(this.getPointHolderOnPlane((this.getActiveCanvas().getWidth() / 2), (this.getActiveCanvas().getHeight() / 2)));
        }

        /// <summary>
        /// Builds a fresh annotation frame in the preview frame and replaces annotationFrame;
        /// callers that need the old frame gone call erasePreview first.
        /// </summary>
        private void updatePreview()
        {
            Annotation annotation = mediator.getAnnotation();

            int highlightColor = getSceneBuilder().getColorScheme().getColor(1);
            int annotationColor = getSceneBuilder().getColorScheme().getColor(8);

            annotationFrame = new ClassAnnotationFrame(this, canvas, annotation, previewFrame, highlightColor, annotationColor);
            annotationFrame.setTwoDimensional(true);
            annotationFrame.setForDrawings(true);
            annotationFrame.setOverrideTextColor(true);
            // While confirming or committing, the frame colour marks whether the pointer is over
            // the leader arrow.
            if (mediator.isConfirm() || mediator.getCurrentInterestArea() == AnnotationMediator.COMMIT_ANNOTATION)
                annotationFrame.setColor(mouseOverFeature != DrawingDatumListener.OVER_LEADER_ARROW_EXTENTS ? annotationColor : highlightColor);

            // A datum annotation is drawn only once it has a name; other annotation types are
            // always drawn.
            if (annotation is DatumAnnotation && ((DatumAnnotation)annotation).getName() != null || !(annotation is DatumAnnotation))
            {
                annotationFrame.updateSource();
                canvas.invalidate();
            }
        }

        /// <summary>
        /// Moves the existing frame without rebuilding it; before the first updatePreview there is
        /// no frame and nothing happens.
        /// </summary>
        private void updatePreviewLocation()
        {
            if (annotationFrame != null)
            {
                annotationFrame.updatePosition();
                canvas.invalidate();
            }
        }

        /// <summary>
        /// Applies the localized default cursor to both the rollover helper and the canvas, so the
        /// cursor does not change back on the next rollover.
        /// </summary>
        private void setDefaultCursor()
        {
            String defaultCursor = "DEFAULT_CURSOR";
            Cursor cursor = (Cursor)LImage.getLocalizedImage(defaultCursor);
            this.getViewer().getRolloverHelper().setDefaultCursor(cursor);
            this.getActiveCanvas().setCursor(cursor);
        }

        /// <summary>
        /// Preview frame that draws the mediator's annotation and picks its colour from the
        /// listener's current state and hover feature.
        /// </summary>
        public class ClassAnnotationFrame : DecalAnnotationFrameAdapter
        {
            private DrawingDatumListener enclosing_instance;

            public readonly int highlightColor;

            public readonly int annotationColor;
            public override Annotation getAnnotation()
            {
                return (Annotation)this.getSource();
            }
            /// <summary>
            /// In confirm or commit states the colour depends on whether the pointer is over the
            /// annotation box; otherwise it comes from the line style of the annotation's header
            /// properties, or colour 4 of the scheme when there are none.
            /// </summary>
            public override int getAnnotationColor()
            {
                if (this.enclosing_instance.mediator.isConfirm() || this.enclosing_instance.mediator.getCurrentInterestArea() == AnnotationMediator.COMMIT_ANNOTATION)
                {
                    return this.enclosing_instance.mouseOverFeature != DrawingDatumListener.OVER_ANNOTATION_EXTENTS ? highlightColor : annotationColor;
                }
                else
                {
                    EntityHeaderProperties headerProp = this.getAnnotation().getHeaderProperties();
                    if (headerProp != null)
                    {
                        LineStyle ls = headerProp.getLineStyle(((DrawingSceneBuilder)this.enclosing_instance.getSceneBuilder()).getLayerManager());
                        return ls.getColor();
                    }
                    else
                    {
                        return this.enclosing_instance.getSceneBuilder().getColorScheme().getColor(4);
                    }
                }
            }

            /// <summary>
            /// Leader scale factor is fixed at 1 for this preview.
            /// </summary>
            public override double getLeaderScaleFactor()
            {
                return 1;
            }

            /// <summary>
            /// Passes canvas, source annotation and parent frame to the base; Param0 is stored as
            /// annotationColor and Param1 as highlightColor.
            /// </summary>
            public ClassAnnotationFrame(DrawingDatumListener enclosingInstance, GeometryCanvas dummy0, object dummy1, FrameAdapter dummy2, int Param0, int Param1)
                : base(dummy0, dummy1, dummy2)
            {
                this.enclosing_instance = enclosingInstance;
                annotationColor = Param0;
                highlightColor = Param1;
            }
        }
    }
}
