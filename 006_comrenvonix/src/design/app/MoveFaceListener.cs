/*
 * Drives interactive face push/pull in a design viewer. It reports rollover status for faces,
 * references and a draggable depth hot spot, and it sets the viewer's selection filter from the
 * mediator's current interest area. It also redraws a preview of the moved faces with an arrow and
 * a reference plane or axis. A drag that starts on the DepthDragPoint hot spot becomes either an
 * offset along the move direction or a vector in the reference plane, and that value is written
 * back to the MoveFaceMediator; releasing it submits the operations and restores the interest area
 * saved when the drag began. Either onActivate or setParameters must set up the active canvas and
 * the hot-spot sponsors before any preview is drawn.
 */
using System;

using com.renvonix;
using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.topology;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
    /// <summary>
    /// Move-face tool listener. The move type, direction, transforms and offset all live in the
    /// mediator, and each preview update and drag reads them from there.
    /// </summary>
    public sealed class MoveFaceListener : PreviewTopologyListener
    {
        /// <summary>
        /// Rollover statuses, each built from a pair of localized strings; findRolloverStatus
        /// returns one of them depending on the object under the cursor and the mediator's state.
        /// </summary>
        private readonly RolloverStatus STATUS_SELECTION_PLANAR = new RolloverStatus(LString.getLocalizedString("PUSH_PULL_SELECTION_PLANAR"), LString.getLocalizedString("PUSH_PULL_SELECTION_PLANAR_S"));
        private readonly RolloverStatus STATUS_SELECTION_FACE = new RolloverStatus(LString.getLocalizedString("PUSH_PULL_SELECTION_FACE"), LString.getLocalizedString("PUSH_PULL_SELECTION_FACE_S"));
        private readonly RolloverStatus STATUS_SELECTION_POCKET = new RolloverStatus(LString.getLocalizedString("PUSH_PULL_SELECTION_POCKET"), LString.getLocalizedString("PUSH_PULL_SELECTION_POCKET_S"));
        private readonly RolloverStatus STATUS_SELECTION_REFERENCE = new RolloverStatus(LString.getLocalizedString("PUSH_PULL_SELECTION_REFERENCE"), LString.getLocalizedString("PUSH_PULL_SELECTION_REFERENCE_S"));
        private readonly RolloverStatus STATUS_HOTSPOT = new RolloverStatus(LString.getLocalizedString("PUSH_PULL_SELECTION_HOTSPOT"), LString.getLocalizedString("PUSH_PULL_SELECTION_HOTSPOT_S"));
        /// <summary>
        /// Returned when nothing applicable is under the cursor, so no selection hint text is
        /// shown.
        /// </summary>
        private readonly RolloverStatus STATUS_NULL = new RolloverStatus("", "");
        /// <summary>
        /// Interest area that was active when a hot-spot drag began; stopDragging restores it on
        /// the mediator.
        /// </summary>
        private InterestArea oldInterestArea = Mediator.UNSPECIFIED;
        private PushPullListener pushpullListener;
        private DesignSceneViewer viewer;
        private MoveFaceMediator mediator;
        /// <summary>
        /// Viewer selection filter captured in onActivate and put back in onDeactivate, because
        /// setSelectionFilter overwrites it while the tool is active.
        /// </summary>
        private int lastSelectionFilter;
        /// <summary>
        /// Canvas that owns the hot-spot frame sponsor and supplies the selection rays used during
        /// drags.
        /// </summary>
        private GeometryCanvas activeCanvas;
        /// <summary>
        /// Returned by getPreviewCanvas only after setParameters has turned on setPushPull.
        /// </summary>
        private GeometryCanvas previewCanvas;
        /// <summary>
        /// Parent of all preview child frames. A non-null value means initPreview has built them
        /// and erasePreview must tear them down.
        /// </summary>
        private FrameAdapter previewFrame = null;
        /// <summary>
        /// Holds the edge visuals of the moved faces, positioned through the profile transform
        /// computed in updatePreview.
        /// </summary>
        private FrameAdapter topProfileFrame = null;
        /// <summary>
        /// The arrow frame and the hot-spot frame are recoloured together by highlightArrow and by
        /// snap highlighting.
        /// </summary>
        private FrameAdapter arrowFrame = null;
        private FrameAdapter referenceFrame = null;
        private FrameAdapter depthHotSpotFrame = null;
        /// <summary>
        /// Billboard mesh for the hot spot; erasePreview resets it together with its frame.
        /// </summary>
        private MeshAdapter depthHotSpotMesh = null;
        /// <summary>
        /// Sponsor returned by addFrameSponsorForClass for DepthDragPoint, kept so it can later be
        /// removed from the same canvas.
        /// </summary>
        private FactorySponsor depthPointFrameSponsor;
        /// <summary>
        /// Shared by all instances. It asks the rollover helper to show the named move cursor over
        /// DepthDragPoint objects.
        /// </summary>
        private static readonly CursorSponsor depthPointCursorSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(DepthDragPoint)), "MOVE_CURSOR");
        /// <summary>
        /// Object that the hot-spot frame is created for; findRolloverStatus and startDragging
        /// recognise the hot spot by testing for this type.
        /// </summary>
        public DepthDragPoint depthDragPoint;
        /// <summary>
        /// Set when a drag ends, so that the next updateMoveLocation call skips one rollover update
        /// and clears the flag.
        /// </summary>
        private bool stopMoveRollover = false;
        /// <summary>
        /// Set by setParameters; it switches getViewer and getPreviewCanvas to the objects stored
        /// there.
        /// </summary>
        private bool setPushPull = false;
        /// <summary>
        /// True from a startDragging on the hot spot until stopDragging. It gates drag updates,
        /// rollover handling and the choice of selection filter.
        /// </summary>
        private bool isDraggingDepthPoint = false;
        /// <summary>
        /// Result of the last geometry-snap test; when true, highlightArrow uses the highlight
        /// colour instead of the rollover colour.
        /// </summary>
        private bool highlightSnap = false;
        /// <summary>
        /// World distance spanned by five screen pixels, measured at drag start and passed to the
        /// mediator's snap test.
        /// </summary>
        private double snapTolerance = 0;
        /// <summary>
        /// Used both as the hot-spot mesh ID and as the selection filter while dragging or when no
        /// other interest area applies.
        /// </summary>
        private const int DEPTH_HOT_SPOT_PRIORITY = 16777216;
        /// <summary>
        /// Move type codes compared with mediator.getMoveType(). ONE_PLANE_MOVE gets no drag
        /// handling, and updatePreview draws no arrow or reference for it.
        /// </summary>
        private const int LINEAR_MOVE = 1;
        private const int ONE_PLANE_MOVE = 2;
        private const int TWO_PLANE_MOVE = 3;
        private const int PLANAR_MOVE = 4;
        public static readonly InterestArea PICK_OBJECTS;

        /// <summary>
        /// Uses the viewer's own move-face mediator and activates immediately.
        /// </summary>
        public MoveFaceListener(DesignSceneViewer viewer) : this(viewer, viewer.getContext().getMoveFaceMediator(), true)
        {
        }

        /// <summary>
        /// Uses the viewer's own mediator but lets the caller decide whether to activate now.
        /// </summary>
        public MoveFaceListener(DesignSceneViewer viewer, bool activate) : this(viewer, viewer.getContext().getMoveFaceMediator(), activate)
        {
        }

        /// <summary>
        /// Passes the mediator and an action name to the base listener. The hot-spot object and the
        /// mediator field are set before activate() runs.
        /// </summary>
        private MoveFaceListener(DesignSceneViewer viewer, MoveFaceMediator mediator, bool flag) : base(viewer, mediator, "ACTION_MoveFaceListener")
        {
            depthDragPoint = new DepthDragPoint(this);
            this.mediator = mediator;
            if (flag)
            {
                activate();
            }
        }

        /// <summary>
        /// Preview frames, edge visuals and highlight colours in this class all go through this
        /// canvas, so the setParameters switch affects every preview draw.
        /// </summary>
        public override GeometryCanvas getPreviewCanvas()
        {
            GeometryCanvas result;
            if (!setPushPull)
            {
                result = base.getPreviewCanvas();
            }
            else
            {
                result = this.previewCanvas;
            }
            return result;
        }

        /// <summary>
        /// Stores the viewer and canvas, then registers the hot-spot cursor sponsor and frame
        /// sponsor; removeParameters undoes both registrations.
        /// </summary>
        public void setParameters(DesignSceneViewer viewer, MoveFaceMediator mediator, FactorySponsor depthPointFrameSponsor, GeometryCanvas activeCanvas, GeometryCanvas previewCanvas)
        {
            this.activeCanvas = activeCanvas;
            this.previewCanvas = activeCanvas;
            this.viewer = viewer;
            // Must come before the next line, because getViewer returns this.viewer only while
            // setPushPull is true.
            setPushPull = true;
            getViewer().getRolloverHelper().registerCursorSponsor(depthPointCursorSponsor);
            this.depthPointFrameSponsor = activeCanvas.addFrameSponsorForClass(java.lang.Class.FromType(typeof(DepthDragPoint)));
        }

        /// <summary>
        /// Removes the sponsors from whatever activeCanvas holds now, so it must run before that
        /// field is replaced, for example by onActivate.
        /// </summary>
        public void removeParameters()
        {
            getViewer().getRolloverHelper().removeCursorSponsor(depthPointCursorSponsor);
            activeCanvas.removeFrameSponsor(depthPointFrameSponsor);
        }

        public override DesignSceneViewer getViewer()
        {
            DesignSceneViewer result;
            if (setPushPull)
            {
                result = this.viewer;
            }
            else
            {
                result = base.getViewer();
            }
            return result;
        }

        /// <summary>
        /// Registers the hot-spot cursor and a frame sponsor on the active canvas, remembers the
        /// selection filter, runs base activation and enables remedial rendering; onDeactivate
        /// reverses each step.
        /// </summary>
        public override void onActivate()
        {
            getViewer().getRolloverHelper().registerCursorSponsor(depthPointCursorSponsor);
            getViewer().getRolloverHelper().setCompareRollover(true);
            activeCanvas = getActiveCanvas();
            depthPointFrameSponsor = activeCanvas.addFrameSponsorForClass(java.lang.Class.FromType(typeof(DepthDragPoint)));
            // Read before base.onActivate runs, so the user's own filter is what gets restored
            // later.
            lastSelectionFilter = getViewer().getSelectionFilter();
            base.onActivate();
            activeCanvas.enableRemedialRendering(true);
        }

        public override void onDeactivate()
        {
            // Base deactivation runs first. The saved filter is then restored, and the
            // registrations are removed from the same canvas they were added to.
            base.onDeactivate();
            getViewer().setSelectionFilter(lastSelectionFilter);
            getViewer().getRolloverHelper().removeCursorSponsor(depthPointCursorSponsor);
            getViewer().getRolloverHelper().setCompareRollover(false);
            activeCanvas.removeFrameSponsor(depthPointFrameSponsor);
            activeCanvas.enableRemedialRendering(false);
        }

        /// <summary>
        /// Chooses the hover status. For example, in SELECT_MOVE_FACES with pocket recognition on
        /// and a non-planar move, a FaceInstance yields STATUS_SELECTION_POCKET, and any other
        /// object yields STATUS_NULL.
        /// </summary>
        public override RolloverStatus findRolloverStatus(object rolledOverObject)
        {
            IFace face;
            RolloverStatus result;
            // During a hot-spot drag the hint goes into the cursor text instead, and the default
            // status is returned.
            if (isDraggingDepthPoint)
            {
                getViewer().getActiveCanvas().setCursorText(LString.getLocalizedString("PUSH_PULL_SELECTION_HOTSPOT_S"));
                result = SceneListener.ROLLOVER_DEFAULT;
            }
            else
            {
                // Recolours the arrow and hot spot on every hover, so they light up only while the
                // pointer is over the hot spot.
                this.highlightArrow(rolledOverObject is DepthDragPoint);
                if (rolledOverObject is DepthDragPoint)
                {
                    result = STATUS_HOTSPOT;
                }
                else
                {
                    result = STATUS_NULL;
                    // In reference or axis selection, only a MatingInstance that the mediator
                    // accepts as a reference gets a status.
                    if (mediator.getCurrentInterestArea() == MoveFaceMediator.SELECT_MOVE_REFERENCE || mediator.getCurrentInterestArea() == MoveFaceMediator.SELECT_AXIS)
                    {
                        if (rolledOverObject is MatingInstance && mediator.isReferenceValid((MatingInstance)rolledOverObject))
                        {
                            result = STATUS_SELECTION_REFERENCE;
                        }
                    }
                    else if (mediator.getCurrentInterestArea() == MoveFaceMediator.SELECT_MOVE_FACES && rolledOverObject is FaceInstance)
                    {
                        // A planar move accepts only faces that have a normal plane; other faces
                        // keep STATUS_NULL.
                        if (mediator.getMoveType() == PLANAR_MOVE)
                        {
                            face = ((FaceInstance)rolledOverObject).getFace();
                            if (face != null && face.hasNormalPlane())
                            {
                                result = STATUS_SELECTION_PLANAR;
                            }
                        }
                        else if (mediator.isPocketRecognition())
                        {
                            result = STATUS_SELECTION_POCKET;
                        }
                        else
                        {
                            result = STATUS_SELECTION_FACE;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// After a hot-spot drag ends, exactly one move update is swallowed instead of recomputing
        /// the rollover; later moves update normally.
        /// </summary>
        public override void updateMoveLocation(int currentX, int currentY)
        {
            if (!stopMoveRollover)
            {
                base.updateMoveLocation(currentX, currentY);
            }
            else
            {
                stopMoveRollover = false;
            }
        }

        /// <summary>
        /// Stores the click position first, so that updatePreview can replay the rollover there
        /// when the mediator is updating an auto-commit rollover.
        /// </summary>
        public override void executeClickCommand(int currentX, int currentY)
        {
            mediator.updateClickPosition(currentX, currentY);
            base.executeClickCommand(currentX, currentY);
        }

        /// <summary>
        /// Ends a hot-spot drag: submits the operations, restores the saved interest area and its
        /// selection filter, clears the cursor text and recolours the arrow for whatever is now
        /// under the pointer. Other drags are ignored here.
        /// </summary>
        public override void stopDragging(int currentX, int currentY)
        {
            if (isDraggingDepthPoint)
            {
                isDraggingDepthPoint = false;
                mediator.submitOps();
                stopMoveRollover = true;
                mediator.setCurrentInterestArea(oldInterestArea);
                setSelectionFilter();
                getViewer().getActiveCanvas().setCursorText("");
                highlightArrow(getContext().getRollover() is DepthDragPoint);
            }
        }

        /// <summary>
        /// Refreshes the rollover at the press point so that getRollover reports the object under
        /// it. Nothing more happens when the mediator cannot push-pull.
        /// </summary>
        public override void startDragging(int currentX, int currentY)
        {
            getViewer().getRolloverHelper().rolloverLocation(currentX, currentY);
            object oldRollover = getContext().getRollover();
            if (!mediator.canPushPull())
            {
                return;
            }
            GeometryCanvas geometryCanvas = getViewer().getActiveCanvas();
            // Distance between the back-plane points under screen pixels (0,0) and (0,5). For
            // example, if those points are 0.5 units apart, 0.5 becomes the tolerance passed to
            // highlightSnappedFace.
            snapTolerance = System.Math.Abs(geometryCanvas.getBackPointXYZ(0, 0).distance(geometryCanvas.getBackPointXYZ(0, 5)));
            // Only a press on the hot spot starts a depth drag; the interest area is saved here so
            // stopDragging can put it back.
            if (oldRollover is DepthDragPoint)
            {
                this.oldInterestArea = mediator.getCurrentInterestArea();
                isDraggingDepthPoint = true;
            }
        }

        /// <summary>
        /// Planar and linear moves drag along the move axis. A two-plane move drags along the axis
        /// or in the reference plane, as the mediator reports. A one-plane move is not handled.
        /// </summary>
        public override void updateDragLocation(int currentX, int currentY)
        {
            if (!isDraggingDepthPoint)
            {
                return;
            }
            if (mediator.getMoveType() == PLANAR_MOVE)
            {
                updateDragOnAxis(currentX, currentY);
            }
            else if (mediator.getMoveType() == LINEAR_MOVE)
            {
                updateDragOnAxis(currentX, currentY);
            }
            else if (mediator.getMoveType() == TWO_PLANE_MOVE)
            {
                if (mediator.isMovingOnAxis())
                {
                    updateDragOnAxis(currentX, currentY);
                }
                else if (mediator.isMovingOnPlane())
                {
                    updateDragOnPlane(currentX, currentY);
                }
            }
        }

        /// <summary>
        /// Converts the cursor position into a signed offset along the move direction and writes it
        /// to the mediator, optionally snapping it.
        /// </summary>
        private void updateDragOnAxis(int currentX, int currentY)
        {
            updateRollover(currentX, currentY);
            PointUV point = getPoint(currentX, currentY);
            // Stops when the picked UV point is NaN or infinite; that point is used only for this
            // check.
            if (double.IsNaN(point.u) || double.IsNaN(point.v) || double.IsInfinity(point.u) || double.IsInfinity(point.v))
            {
                return;
            }
            TransformXYZ inverseDesignTransform = getDesign().getTransform().invert();
            VectorXYZ moveDirection = mediator.getMoveDirection();
            if (moveDirection == null)
            {
                return;
            }
            RayXYZ selectionRay = activeCanvas.getSelectionRay(currentX, currentY);
            // The pick ray becomes an axis and is carried into the design's coordinates by the
            // inverse design transform, matching the points the mediator returns.
            AxisXYZ selectionAxis = new AxisXYZ(selectionRay.start, selectionRay.end);
            selectionAxis = inverseDesignTransform.transform(selectionAxis);
            PointXYZ moveFaceCenter = mediator.getMoveFaceCenter();
            TransformXYZ moveTransform = mediator.getMoveTransform();
            PointXYZ movedCenter = moveTransform.transform(moveFaceCenter);
            PointXYZ directCenter = mediator.getDirectMoveTransform().transform(moveFaceCenter);
            AxisXYZ moveAxis = new AxisXYZ(directCenter, moveDirection);
            // Finds the point on the pick axis nearest the currently moved face centre, then
            // projects it onto the move axis through the direct-move centre. The distance from
            // that centre is the offset, negated when it points against the move direction.
            PointXYZ projectedPoint = selectionAxis.getPointProjection(movedCenter);
            projectedPoint = moveAxis.getPointProjection(projectedPoint);
            VectorXYZ offsetVector = new VectorXYZ(directCenter, projectedPoint);
            double offset = offsetVector.getLength();
            if (offsetVector.dotProduct(moveDirection) < 0.0)
            {
                offset = -offset;
            }
            double depthIncrement = mediator.getDepthIncrement();
            double currentOffset = mediator.getOffset().getDoubleValue();
            // Change relative to the offset the mediator holds now. The increment snap acts only
            // once this reaches a full increment.
            double offsetDelta = offset - currentOffset;
            // With geometry snapping, the mediator is only asked to highlight a face within
            // snapTolerance; on a hit, the arrow and hot spot take the highlight colour.
            if (mediator.isEnableSnap() && mediator.isSnapGeometry())
            {
                this.highlightSnap = mediator.highlightSnappedFace(projectedPoint, offset, snapTolerance);
                if (isDraggingDepthPoint)
                {
                    DesignSceneBuilder dsb = getViewer().getDesignSceneBuilderForCanvas(getPreviewCanvas());
                    if (this.highlightSnap)
                    {
                        arrowFrame.setColor(dsb.getHighlightColor());
                        depthHotSpotFrame.setColor(dsb.getHighlightColor());
                    }
                }
            }
            else if (mediator.isEnableSnap() && mediator.isSnapIncrement() && depthIncrement > 0.0)
            {
                // While the drag is less than one increment from the current offset, nothing is
                // written. With increment 5: offset 17.3 reached from 10 gives 17.3 - 2.3 = 15,
                // and offset 3.2 reached from 10 gives 3.2 - 3.2 + 5 = 5.
                if (System.Math.Abs(offsetDelta) >= depthIncrement)
                {
                    if (offset >= 0.0 && offsetDelta >= 0.0)
                    {
                        offset -= offset % depthIncrement;
                    }
                    else if (offset >= 0.0 && offsetDelta < 0.0)
                    {
                        offset = offset - offset % depthIncrement + depthIncrement;
                    }
                    else if (offset < 0.0 && offsetDelta >= 0.0)
                    {
                        // C#'s % keeps the sign of a negative offset. Offset -7.3 reached from -15
                        // gives -7.3 + 2.3 - 5 = -10.
                        offset = offset - offset % depthIncrement - depthIncrement;
                    }
                    else
                    {
                        // Offset -17.3 reached from -10 gives -17.3 + 2.3 = -15.
                        offset -= offset % depthIncrement;
                    }
                    mediator.setOffset(new java.lang.Double(offset));
                }
            }
            else
            {
                // Without snapping, the raw projected offset is applied directly.
                mediator.setOffset(new java.lang.Double(offset));
            }
        }

        /// <summary>
        /// For two-plane moves, the point on the pick axis nearest the moved centre is projected
        /// onto the reference plane's u and v axes through the direct-move centre. The sum of the
        /// two offsets becomes the mediator's direct move vector. Other move types and a missing
        /// reference plane leave it unchanged.
        /// </summary>
        private void updateDragOnPlane(int currentX, int currentY)
        {
            updateRollover(currentX, currentY);
            PointUV point = getPoint(currentX, currentY);
            if (double.IsNaN(point.u) || double.IsNaN(point.v) || double.IsInfinity(point.u) || double.IsInfinity(point.v))
            {
                return;
            }
            if (mediator.getMoveType() == TWO_PLANE_MOVE)
            {
                TransformXYZ inverseDesignTransform = getDesign().getTransform().invert();
                PlaneXYZ referencePlane = mediator.getReferencePlane();
                if (referencePlane == null)
                {
                    return;
                }
                VectorXYZ uvector = referencePlane.getUvector();
                VectorXYZ vvector = referencePlane.getVvector();
                RayXYZ selectionRay = activeCanvas.getSelectionRay(currentX, currentY);
                AxisXYZ selectionAxis = new AxisXYZ(selectionRay.start, selectionRay.end);
                selectionAxis = inverseDesignTransform.transform(selectionAxis);
                PointXYZ moveFaceCenter = mediator.getMoveFaceCenter();
                PointXYZ directCenter = mediator.getDirectMoveTransform().transform(moveFaceCenter);
                TransformXYZ moveTransform = mediator.getMoveTransform();
                PointXYZ movedCenter = moveTransform.transform(moveFaceCenter);
                AxisXYZ uAxis = new AxisXYZ(directCenter, uvector);
                AxisXYZ vAxis = new AxisXYZ(directCenter, vvector);
                PointXYZ projectedPoint = selectionAxis.getPointProjection(movedCenter);
                PointXYZ uProjection = uAxis.getPointProjection(projectedPoint);
                PointXYZ vProjection = vAxis.getPointProjection(projectedPoint);
                VectorXYZ uOffset = new VectorXYZ(directCenter, uProjection);
                VectorXYZ vOffset = new VectorXYZ(directCenter, vProjection);
                VectorXYZ moveVector = uOffset.add(vOffset);
                double x = moveVector.x;
                double y = moveVector.y;
                double z = moveVector.z;
                VectorXYZ vector = new VectorXYZ(x, y, z);
                mediator.setDirectMoveVector(vector);
            }
        }

        /// <summary>
        /// Tears down each child frame and nulls its field, so the next initPreview builds fresh
        /// frames; does nothing when no preview exists. The hot-spot mesh is dropped with the frame
        /// it was created in.
        /// </summary>
        public override void erasePreview(FrameAdapter previewBaseFrame)
        {
            if (previewFrame != null)
            {
                if (topProfileFrame != null)
                {
                    // These visuals were found on the preview canvas and added by updatePreview;
                    // they are detached before the frame is removed.
                    topProfileFrame.removeAllVisuals();
                    topProfileFrame.remove();
                    topProfileFrame = null;
                }
                if (referenceFrame != null)
                {
                    referenceFrame.clearRecursive();
                    referenceFrame.remove();
                    referenceFrame = null;
                }
                if (arrowFrame != null)
                {
                    arrowFrame.clearRecursive();
                    arrowFrame.remove();
                    arrowFrame = null;
                }
                if (depthHotSpotFrame != null)
                {
                    depthHotSpotFrame.clearRecursive();
                    depthHotSpotFrame.remove();
                    depthHotSpotFrame = null;
                    depthHotSpotMesh = null;
                }
                previewFrame.remove();
                previewFrame = null;
            }
        }

        /// <summary>
        /// Builds the frame tree only when none exists: a child of the base frame with an identity
        /// transform, holding the profile, reference (in highlight colour) and arrow frames, plus a
        /// hot-spot frame.
        /// </summary>
        public override void initPreview(FrameAdapter previewBaseFrame)
        {
            if (previewFrame == null)
            {
                previewFrame = previewBaseFrame.newChild();
                previewFrame.setTransform(TransformXYZ.IDENTITY_TRANSFORM);
                if (topProfileFrame == null)
                {
                    topProfileFrame = previewFrame.newChild();
                }
                if (referenceFrame == null)
                {
                    DesignSceneBuilder designSceneBuilder = getViewer().getDesignSceneBuilderForCanvas(getPreviewCanvas());
                    referenceFrame = previewFrame.newChild();
                    referenceFrame.setColor(designSceneBuilder.getHighlightColor());
                }
                if (arrowFrame == null)
                {
                    arrowFrame = previewFrame.newChild();
                }
                if (depthHotSpotFrame == null)
                {
                    // Created through the canvas for depthDragPoint and then attached, so hits on
                    // it can be reported as the DepthDragPoint that findRolloverStatus and
                    // startDragging look for.
                    depthHotSpotFrame = activeCanvas.newFrameForObject(depthDragPoint);
                    previewFrame.addChild(depthHotSpotFrame);
                }
                if (depthHotSpotMesh == null)
                {
                    depthHotSpotFrame.setDefaultMeshID(DEPTH_HOT_SPOT_PRIORITY);
                    depthHotSpotMesh = depthHotSpotFrame.newPreloadedBillboardMesh(18, 4, 4);
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole preview on each call. It resets the selection filter, erases the old
        /// frames and may replay the rollover at the stored click position. If a push/pull is
        /// possible, it redraws the moved face edges, the hot spot and, except for one-plane moves,
        /// the reference and arrow, then refreshes the viewer.
        /// </summary>
        public override void updatePreview(FrameAdapter previewBaseFrame)
        {
            setSelectionFilter();
            erasePreview(previewBaseFrame);
            if (mediator.isUpdatingAutoCommitRollover())
            {
                getRolloverHelper().cleartRolloverObject();
                updateRollover(com.ms.vjsharp.util.Utilities.doubleToInt(mediator.getClickPosition().x), com.ms.vjsharp.util.Utilities.doubleToInt(mediator.getClickPosition().y));
            }
            if (mediator.canPushPull())
            {
                initPreview(previewBaseFrame);
                Sequence moveFaces = mediator.getMoveFaces();
                TransformXYZ previewTransform = mediator.getPreviewTransform();
                TransformXYZ moveTransform = mediator.getMoveTransform();
                // Combines the inverse preview transform, the move transform and the design
                // transform, which places the face edges taken from the preview canvas at the
                // moved location.
                TransformXYZ[] profileTransforms = new TransformXYZ[3];
                profileTransforms[0] = previewTransform.invert();
                profileTransforms[1] = moveTransform;
                profileTransforms[2] = getDesign().getTransform();
                TransformXYZ profileTransform = TransformXYZ.newConcatenation(profileTransforms);
                topProfileFrame.setTransform(profileTransform);
                ForwardIterator faceIterator = moveFaces.start();
                while (!faceIterator.atEnd())
                {
                    object element = faceIterator.nextElement();
                    // Non-face elements in the move set are skipped. Each face contributes every
                    // edge that has a visual on the preview canvas.
                    if (element is FaceInstance)
                    {
                        IFace face = ((FaceInstance)element).getFace();
                        Sequence edges = face.getEdges();
                        ForwardIterator edgeIterator = edges.start();
                        while (!edgeIterator.atEnd())
                        {
                            IVisualAdapter visual = getPreviewCanvas().findVisualForObject(TimeStampedTopology.newInstance(edgeIterator.nextElement()));
                            if (visual != null)
                            {
                                topProfileFrame.addVisual(visual);
                            }
                        }
                    }
                }
                if (depthHotSpotMesh == null)
                {
                    depthHotSpotMesh = depthHotSpotFrame.newPreloadedBillboardMesh(18, 4, 4);
                }
                PointXYZ moveFaceCenter = mediator.getMoveFaceCenter();
                // The hot spot sits at the face centre, carried by the move transform and then the
                // design transform, so it follows the face while dragging.
                TransformXYZ centerTranslation = TransformXYZ.newTranslation(moveFaceCenter.x, moveFaceCenter.y, moveFaceCenter.z);
                TransformXYZ[] hotSpotTransforms = new TransformXYZ[3];
                hotSpotTransforms[0] = centerTranslation;
                hotSpotTransforms[1] = moveTransform;
                hotSpotTransforms[2] = getDesign().getTransform();
                TransformXYZ hotSpotTransform = TransformXYZ.newConcatenation(hotSpotTransforms);
                depthHotSpotFrame.setTransform(hotSpotTransform);
                if (mediator.getMoveType() != ONE_PLANE_MOVE)
                {
                    referenceFrame.setTransform(getDesign().getTransform());
                    addReference(referenceFrame);
                    arrowFrame.setTransform(getDesign().getTransform());
                    // The tip is the face centre shifted by the move transform's translation. For
                    // example, centre (1,0,0) with translation (0,0,2) puts the tip at (1,0,2).
                    PointXYZ arrowTip = moveFaceCenter.add(moveTransform.translationComponent().asPoint());
                    addArrow(arrowFrame, arrowTip, moveFaceCenter, mediator.getMoveDirection());
                    // Reapplies the colour after the frames were rebuilt; the arrow is lit while a
                    // hot-spot drag is active.
                    highlightArrow(isDraggingDepthPoint);
                }
                getViewer().update();
            }
        }

        /// <summary>
        /// Lit means the rollover colour, or the highlight colour when the last geometry snap found
        /// a face. Unlit uses a fixed colour-scheme entry. The viewer is refreshed either way.
        /// </summary>
        public void highlightArrow(bool highlight)
        {
            if (arrowFrame == null && depthHotSpotFrame == null)
            {
                return;
            }
            if (highlight)
            {
                DesignSceneBuilder designSceneBuilder = getViewer().getDesignSceneBuilderForCanvas(getPreviewCanvas());
                if (!highlightSnap)
                {
                    arrowFrame.setColor(designSceneBuilder.getRolloverColor());
                    depthHotSpotFrame.setColor(designSceneBuilder.getRolloverColor());
                }
                else
                {
                    arrowFrame.setColor(designSceneBuilder.getHighlightColor());
                    depthHotSpotFrame.setColor(designSceneBuilder.getHighlightColor());
                }
            }
            else
            {
                DesignSceneBuilder designSceneBuilder2 = getViewer().getDesignSceneBuilderForCanvas(getPreviewCanvas());
                arrowFrame.setColor(designSceneBuilder2.getColorScheme().getColor(22));
                depthHotSpotFrame.setColor(designSceneBuilder2.getColorScheme().getColor(22));
            }
            getViewer().update();
        }

        /// <summary>
        /// Draws the reference guide through the direct-move face centre, sized from the diagonal
        /// of the design's extents. Example: extents (0,0,0) to (30,40,0) give a diagonal of 50 and
        /// a halfExtent of 25.
        /// </summary>
        private void addReference(FrameAdapter referenceFrame)
        {
            PlaneXYZ referencePlane = mediator.getReferencePlane();
            VectorXYZ moveDirection = mediator.getMoveDirection();
            PointXYZ center = mediator.getDirectMoveTransform().transform(mediator.getMoveFaceCenter());
            ExtentXYZ extents = mediator.getContext().getCurrentDesign().getDesign().getExtents();
            double halfExtent = extents.lower.distance(extents.upper) / 2.0;
            // In-plane moves get a square of four wire lines with corners at centre ± u ± v, each
            // vector normalised and scaled to halfExtent, so the square is 50 wide in the example.
            if (mediator.isMovingOnPlane())
            {
                VectorXYZ uvector = referencePlane.getUvector();
                VectorXYZ vvector = referencePlane.getVvector();
                VectorXYZ uOffset = uvector.normalize().scale(halfExtent);
                VectorXYZ vOffset = vvector.normalize().scale(halfExtent);
                PointXYZ corner1 = center.add(uOffset.add(vOffset).asPoint());
                PointXYZ corner2 = center.add(uOffset.negate().add(vOffset).asPoint());
                PointXYZ corner3 = center.add(uOffset.negate().add(vOffset.negate()).asPoint());
                PointXYZ corner4 = center.add(uOffset.add(vOffset.negate()).asPoint());
                referenceFrame.newWireMesh(new LineXYZ(corner1, corner2), true);
                referenceFrame.newWireMesh(new LineXYZ(corner2, corner3), true);
                referenceFrame.newWireMesh(new LineXYZ(corner3, corner4), true);
                referenceFrame.newWireMesh(new LineXYZ(corner4, corner1), true);
            }
            else if (mediator.isMovingOnAxis())
            {
                // Axis moves get a single line of length twice halfExtent along the move
                // direction, centred on the face centre.
                VectorXYZ axisOffset = moveDirection.normalize().scale(halfExtent);
                PointXYZ axisStart = center.add(axisOffset.asPoint());
                PointXYZ axisEnd = center.subtract(axisOffset.asPoint());
                referenceFrame.newWireMesh(new LineXYZ(axisStart, axisEnd), true);
            }
        }

        /// <summary>
        /// Chooses the viewer's selection filter from the mediator's interest area; during a
        /// hot-spot drag, only the hot-spot filter is used. Multi-selection is cleared first and
        /// turned back on only for face selection outside planar moves.
        /// </summary>
        private void setSelectionFilter()
        {
            if (isDraggingDepthPoint)
            {
                getViewer().setSelectionFilter(DEPTH_HOT_SPOT_PRIORITY);
            }
            else
            {
                setMultiSelecting(false);
                if (mediator.getCurrentInterestArea() == MoveFaceMediator.SELECT_MOVE_FACES)
                {
                    getViewer().setSelectionFilter(16777248);
                    if (mediator.getMoveType() != PLANAR_MOVE)
                    {
                        setMultiSelecting(true);
                    }
                }
                else if (mediator.getCurrentInterestArea() == MoveFaceMediator.SELECT_AXIS)
                {
                    getViewer().setSelectionFilter(16810240);
                }
                else if (mediator.getCurrentInterestArea() == MoveFaceMediator.SELECT_MOVE_REFERENCE)
                {
                    getViewer().setSelectionFilter(16810400);
                }
                else if (mediator.getCurrentInterestArea() == MoveFaceMediator.SELECT_PLANAR_GEOM)
                {
                    getViewer().setSelectionFilter(160);
                }
                else if (mediator.getCurrentInterestArea() == MoveFaceMediator.SELECT_PLANAR_FROM_POINT || 
                         mediator.getCurrentInterestArea() == MoveFaceMediator.SELECT_PLANAR_TO_POINT)
                {
                    getViewer().setSelectionFilter(655360);
                }
                else
                {
                    // Any other interest area falls back to the hot-spot filter with single
                    // selection.
                    getViewer().setSelectionFilter(DEPTH_HOT_SPOT_PRIORITY);
                    setMultiSelecting(false);
                }
            }
        }

        /// <summary>
        /// Marker type for the hot spot. The frame sponsor and cursor sponsor are keyed on this
        /// class, and each instance keeps a reference to its listener.
        /// </summary>
        public class DepthDragPoint 
        {
            private MoveFaceListener owner;

            public DepthDragPoint(MoveFaceListener owner)
            {
                this.owner = owner;
            }
        }

    }
}
