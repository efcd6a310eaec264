/*
 * Runs a push/pull face offset interaction in a design viewer: it draws a preview of wire profile
 * edges, an arrow and a billboard hot spot, and lets the user drag that hot spot along the
 * mediator's move direction to set an offset or a radius. Activation registers a cursor sponsor, a
 * frame sponsor and a selection filter callback and saves the viewer's selection filter;
 * deactivation removes them and puts the saved filter back. A drag begins in startDragging only
 * when the press lands on the hot spot, is followed by updateDragLocation, and ends in
 * stopDragging, which submits the mediator's operations and restores the saved interest area.
 * updatePreview erases the preview frames and rebuilds them on every call while the mediator
 * allows push/pull.
 */
namespace com.renvonix.design.app
{
    public sealed class OffsetFaceListener : PreviewTopologyListener
    {
        /// <summary>
        /// Interest area saved when a hot-spot drag starts and handed back to the mediator in
        /// stopDragging; it holds Mediator.UNSPECIFIED until the first such drag.
        /// </summary>
        private com.renvonix.utils.InterestArea oldInterestArea = com.renvonix.utils.Mediator.UNSPECIFIED;
        /// <summary>
        /// Each status is built per instance from two localized strings; findRolloverStatus picks
        /// one from what is under the cursor and the mediator's current mode.
        /// </summary>
        private readonly com.renvonix.engineering.ui.RolloverStatus STATUS_SELECTION_FACE = new com.renvonix.engineering.ui.RolloverStatus(com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_FACE"), com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_FACE_S"));
        private readonly com.renvonix.engineering.ui.RolloverStatus STATUS_SELECTION_POCKET = new com.renvonix.engineering.ui.RolloverStatus(com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_POCKET"), com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_POCKET_S"));
        private readonly com.renvonix.engineering.ui.RolloverStatus STATUS_SELECTION_REFERENCE = new com.renvonix.engineering.ui.RolloverStatus(com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_REFERENCE"), com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_REFERENCE_S"));
        private readonly com.renvonix.engineering.ui.RolloverStatus STATUS_SELECTION_FILLET_CHAIN = new com.renvonix.engineering.ui.RolloverStatus(com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_FILLETCHAIN"), com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_FILLETCHAIN_S"));
        private readonly com.renvonix.engineering.ui.RolloverStatus STATUS_SELECTION_FILLET_ONFACE = new com.renvonix.engineering.ui.RolloverStatus(com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_FILLETONFACE"), com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_FILLETONFACE_S"));
        private readonly com.renvonix.engineering.ui.RolloverStatus STATUS_SELECTION_CYLINDRICAL = new com.renvonix.engineering.ui.RolloverStatus(com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_CYLINDRICAL"), com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_CYLINDRICAL_S"));
        private readonly com.renvonix.engineering.ui.RolloverStatus STATUS_SELECTION_CONSISTENT = new com.renvonix.engineering.ui.RolloverStatus(com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_CONSISTENT"), com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_CONSISTENT_S"));
        private readonly com.renvonix.engineering.ui.RolloverStatus STATUS_SELECTION_INCONSISTENT = new com.renvonix.engineering.ui.RolloverStatus(com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_INCONSISTENT"), com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_INCONSISTENT_S"));
        private readonly com.renvonix.engineering.ui.RolloverStatus STATUS_HOTSPOT = new com.renvonix.engineering.ui.RolloverStatus(com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_HOTSPOT"), com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_HOTSPOT_S"));
        /// <summary>
        /// Returned when no rollover case matches, so the status texts are empty.
        /// </summary>
        private readonly com.renvonix.engineering.ui.RolloverStatus STATUS_NULL = new com.renvonix.engineering.ui.RolloverStatus("", "");

        private com.renvonix.design.ui.DesignSceneViewer viewer;

        private com.renvonix.design.client.OffsetFaceMediator mediator;

        /// <summary>
        /// Viewer selection filter captured in onActivate and restored in onDeactivate, because
        /// setSelectionFilter overwrites it while the listener is active.
        /// </summary>
        private int lastSelectionFilter;
        /// <summary>
        /// Canvas captured at activation; onDeactivate removes the frame sponsor from this same
        /// canvas, and drags and preview frames also use it.
        /// </summary>
        private com.renvonix.ui.directX.GeometryCanvas activeCanvas;

        /// <summary>
        /// Parent of the three preview frames below; all four are null while no preview exists, and
        /// erasePreview sets them back to null.
        /// </summary>
        private com.renvonix.ui.directX.FrameAdapter previewFrame = null;

        private com.renvonix.ui.directX.FrameAdapter topProfileFrame = null;

        private com.renvonix.ui.directX.FrameAdapter arrowFrame = null;

        private com.renvonix.ui.directX.FrameAdapter depthHotSpotFrame = null;

        private com.renvonix.ui.directX.MeshAdapter depthHotSpotMesh = null;

        /// <summary>
        /// Used both as the hot spot frame's default mesh ID and as the selection filter value
        /// while dragging or outside face selection.
        /// </summary>
        private const int DEPTH_HOT_SPOT_PRIORITY = 16777216;

        /// <summary>
        /// Token returned by addFrameSponsorForClass in onActivate; onDeactivate must pass the same
        /// token to removeFrameSponsor.
        /// </summary>
        private com.renvonix.utils.FactorySponsor depthPointFrameSponsor;

        /// <summary>
        /// Shared by all instances; it ties the DepthDragPoint class to the move cursor and is
        /// registered and removed on each activation.
        /// </summary>
        private static readonly com.renvonix.ui.CursorSponsor depthPointCursorSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(DepthDragPoint)), "MOVE_CURSOR");
        public DepthDragPoint depthDragPoint;

        /// <summary>
        /// Predicate added as a selection filter callback on activation; its execute accepts every
        /// object.
        /// </summary>
        private com.fenvovio.jgl.UnaryPredicate depthPointRollover;

        /// <summary>
        /// Set by stopDragging so that the next mouse move skips a single base rollover update,
        /// after which updateMoveLocation clears it.
        /// </summary>
        private bool stopMoveRollover = false;

        private bool isDraggingDepthPoint = false;

        /// <summary>
        /// World-space distance between the back points of pixels (0,0) and (0,5), recomputed at
        /// each drag start and passed to highlightSnappedFace as the snapping distance.
        /// </summary>
        private double snapTolerance = 0;

        /// <summary>
        /// Takes the offset face mediator from the viewer's context.
        /// </summary>
        public OffsetFaceListener(com.renvonix.design.ui.DesignSceneViewer viewer)
            : this(viewer, viewer.getContext().getOffsetFaceMediator())
        {
        }

        /// <summary>
        /// The drag point, the rollover predicate and the mediator field are all set before
        /// activate() runs, so they already exist when activation code uses them.
        /// </summary>
        private OffsetFaceListener(com.renvonix.design.ui.DesignSceneViewer viewer, com.renvonix.design.client.OffsetFaceMediator mediator)
            : base(viewer, mediator, "ACTION_OffsetFaceListener")
        {
            depthDragPoint = new DepthDragPoint(this);
            depthPointRollover = new DepthPointRolloverFilter(this);

            this.mediator = mediator;
            activate();
        }

        /// <summary>
        /// Registers the cursor sponsor, frame sponsor and selection callback, and saves the
        /// current filter before base activation; remedial rendering is switched on last.
        /// </summary>
        public override void onActivate() {
            getViewer().getRolloverHelper().registerCursorSponsor(depthPointCursorSponsor);
            getViewer().getRolloverHelper().setCompareRollover(true);

            activeCanvas = getActiveCanvas();
            depthPointFrameSponsor = activeCanvas.addFrameSponsorForClass(java.lang.Class.FromType(typeof(DepthDragPoint)));

            getContext().addSelectionFilterCallback(depthPointRollover);
            lastSelectionFilter = getViewer().getSelectionFilter();
            setMultiSelecting(true);

            base.onActivate();
            activeCanvas.enableRemedialRendering(true);
        }

        /// <summary>
        /// Calls base deactivation first, then restores the saved filter and removes every
        /// registration that onActivate made.
        /// </summary>
        public override void onDeactivate() {
            base.onDeactivate();
            getViewer().setSelectionFilter(lastSelectionFilter);
            getViewer().getRolloverHelper().setCompareRollover(false);
            setMultiSelecting(false);
            getViewer().getRolloverHelper().removeCursorSponsor(depthPointCursorSponsor);
            activeCanvas.removeFrameSponsor(depthPointFrameSponsor);
            getContext().removeSelectionFilterCallback(depthPointRollover);
            activeCanvas.enableRemedialRendering(false);
        }

        /// <summary>
        /// During a hot-spot drag only the cursor text is set and the default status is returned.
        /// Otherwise the arrow is highlighted when the hot spot is under the cursor, and face
        /// statuses apply only in the face-selection interest area when the object is a
        /// FaceInstance.
        /// </summary>
        public override com.renvonix.engineering.ui.RolloverStatus findRolloverStatus(object rolledOverObject) {
            if (isDraggingDepthPoint) {
                getViewer().getActiveCanvas().setCursorText(com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_HOTSPOT_S"));
                return com.renvonix.engineering.ui.SceneListener.ROLLOVER_DEFAULT;
            }

            highlightArrow(arrowFrame, depthHotSpotFrame, rolledOverObject is DepthDragPoint);
            if (rolledOverObject is DepthDragPoint) {
                return STATUS_HOTSPOT;
            }
            if (mediator.getCurrentInterestArea() == client.MoveFaceMediator.SELECT_MOVE_FACES && rolledOverObject is com.renvonix.design.client.FaceInstance) {
                // Without overlay control every face gives the plain face status. With radius
                // control a consistent face gives CONSISTENT, and an inconsistent one gives
                // INCONSISTENT only when the mediator's radius is itself inconsistent; otherwise
                // it falls through to STATUS_NULL.
                if (!mediator.isOverlayControl()) {
                    return STATUS_SELECTION_FACE;
                } else if (mediator.isRadiusControl()) {
                    if (mediator.checkConsistency(rolledOverObject)) {
                        return STATUS_SELECTION_CONSISTENT;
                    } else if (!mediator.isRadiusConsistent()) {
                        return STATUS_SELECTION_INCONSISTENT;
                    }
                } else if (!mediator.isRadiusControl() && mediator.checkConsistency(rolledOverObject)) {
                    return STATUS_SELECTION_CYLINDRICAL;
                }
            }
            return STATUS_NULL;
        }

        /// <summary>
        /// Consumes the one-shot flag set by stopDragging, so the move right after a drag ends does
        /// not trigger a base rollover update.
        /// </summary>
        public override void updateMoveLocation(int currentX, int currentY) {
            if (stopMoveRollover == false) {
                base.updateMoveLocation(currentX, currentY);
            } else {
                stopMoveRollover = false;
            }
        }

        /// <summary>
        /// After base click handling, the click position is stored in the mediator; updatePreview
        /// later reads it back to redo the rollover when auto-commit rollover is updating.
        /// </summary>
        public override void executeClickCommand(int currentX, int currentY) {
            base.executeClickCommand(currentX, currentY);
            com.renvonix.geometry.PointXYZ p = mediator.getContext().getLastPickedPoint();
            mediator.updateClickPosition(currentX, currentY);
        }

        /// <summary>
        /// Only a hot-spot drag has anything to finish. The flag is cleared before
        /// setSelectionFilter so that the non-drag filter branch is chosen; the arrow highlight is
        /// then set from whatever is rolled over now.
        /// </summary>
        public override void stopDragging(int currentX, int currentY) {
            if (isDraggingDepthPoint == false) {
                return;
            }
            if (isDraggingDepthPoint == true) {
                isDraggingDepthPoint = false;
                mediator.submitOps();
                mediator.resetOffsetSheetBody();
                mediator.setCurrentInterestArea(oldInterestArea);
                stopMoveRollover = true;
                setSelectionFilter();
                getViewer().getActiveCanvas().setCursorText("");
                highlightArrow(getContext().getRollover() is DepthDragPoint);
            }
        }

        /// <summary>
        /// Rolls over at the press location first, so getRollover reflects the pressed object. If
        /// the mediator refuses push/pull, no drag starts and the snap tolerance stays unchanged.
        /// </summary>
        public override void startDragging(int currentX, int currentY) {
            getViewer().getRolloverHelper().rolloverLocation(currentX, currentY);
            object rolledOverObject = getContext().getRollover();

            if (!mediator.canPushPull()) {
                return;
            }
            com.renvonix.ui.directX.GeometryCanvas activeCanvas = getViewer().getActiveCanvas();
            snapTolerance = (java.lang.Math.abs(activeCanvas.getBackPointXYZ(0, 0).distance(activeCanvas.getBackPointXYZ(0, 5))));
            if (rolledOverObject is DepthDragPoint) {
                oldInterestArea = mediator.getCurrentInterestArea();
                isDraggingDepthPoint = true;
            }
        }

        /// <summary>
        /// Mouse drags that did not start on the hot spot are ignored.
        /// </summary>
        public override void updateDragLocation(int currentX, int currentY) {
            if (isDraggingDepthPoint == false) {
                return;
            } else {
                updateDragOnAxis(currentX, currentY);
            }
        }

        /// <summary>
        /// Projects the mouse ray onto the line through the face center along the move direction
        /// and turns the result into a signed depth. The ray is mapped into design space with the
        /// inverted design transform. The face center under the move transform is projected onto
        /// that ray, and the result is projected onto the direction line through the face center
        /// under the direct move transform.
        /// </summary>
        private void updateDragOnAxis(int currentX, int currentY) {
            updateRollover(currentX, currentY);
            com.renvonix.geometry.PointUV up = getPoint(currentX, currentY);
            // Gives up on this move when the point for the cursor position has a NaN or infinite
            // coordinate.
            if (java.lang.Double.isNaN(up.u) || java.lang.Double.isNaN(up.v) || java.lang.Double.isInfinite(up.u) || java.lang.Double.isInfinite(up.v)) {
                return;
            }
            com.renvonix.geometry.TransformXYZ invTransform = getDesign().getTransform().invert();
            com.renvonix.geometry.VectorXYZ direction = mediator.getMoveDirection();
            if (direction == null) {
                return;
            }
            com.renvonix.geometry.RayXYZ r = activeCanvas.getSelectionRay(currentX, currentY);
            com.renvonix.geometry.AxisXYZ axis = new com.renvonix.geometry.AxisXYZ(r.start, r.end);
            com.renvonix.geometry.VectorXYZ mouseDirection = new com.renvonix.geometry.VectorXYZ(r.start, r.end);
            axis = invTransform.transform(axis);

            com.renvonix.geometry.PointXYZ moveFaceCenter = mediator.getMoveFaceCenter();
            com.renvonix.geometry.TransformXYZ t1 = mediator.getMoveTransform();
            com.renvonix.geometry.PointXYZ worldPoint = t1.transform(moveFaceCenter);
            com.renvonix.geometry.PointXYZ origin = mediator.getDirectMoveTransform().transform(moveFaceCenter);

            com.renvonix.geometry.AxisXYZ distAxis=new com.renvonix.geometry.AxisXYZ(origin, direction);
            bool distRay=true;
            if (distRay) {
                com.renvonix.geometry.PointXYZ test = axis.getPointProjection(worldPoint);
                test = distAxis.getPointProjection(test);

                // The depth is the distance from the origin to the projected point. The sign comes
                // from the direction: a point behind the origin, opposite the move direction,
                // gives a negative depth.
                com.renvonix.geometry.VectorXYZ length = new com.renvonix.geometry.VectorXYZ(origin, test);
                double depthValue = length.getLength();
                double dotResult = length.dotProduct(direction);
                if (dotResult < 0) {
                    depthValue = -depthValue;
                }

                double depthIncrement = mediator.getDepthIncrement();
                double offsetValue = mediator.getOffset().getDoubleValue();
                // The difference from the current offset decides which increment multiple the
                // depth snaps to.
                double diff = depthValue - offsetValue;


                // Geometry snapping only asks the mediator to highlight a face near the projected
                // point and sets no offset or radius here.
                if (mediator.isEnableSnap() && mediator.isSnapGeometry()) {
                    mediator.highlightSnappedFace(test, depthValue, snapTolerance);

                } else if (mediator.isEnableSnap() && mediator.isSnapIncrement() && depthIncrement > 0) {
                    // A snap is applied only when the depth has moved at least one increment from
                    // the current offset; smaller moves leave the offset unchanged. C# % keeps the
                    // dividend's sign, so for negative depths the remainder is negative.
                    if (java.lang.Math.abs(diff) >= depthIncrement) {
                        // Snaps to the increment multiple on the side of the current offset. With
                        // increment 5: depth 17.3, offset 10 gives 15; depth 3.2, offset 10 gives
                        // 5; depth -7.3, offset -15 gives -10; depth -17.3, offset -10 gives -15.
                        if (depthValue >= 0 && diff >= 0) {
                            depthValue -= depthValue % depthIncrement;
                        } else if (depthValue >= 0 && diff < 0) {
                            depthValue = depthValue - (depthValue % depthIncrement) + depthIncrement;
                        } else if (depthValue < 0 && diff >= 0) {
                            depthValue = depthValue - (depthValue % depthIncrement) - depthIncrement;
                        } else {
                            depthValue -= depthValue % depthIncrement;
                        }

                        // The same drag value sets the radius under radius control and the offset
                        // otherwise.
                        if (mediator.isRadiusControl()) {
                            mediator.setRadius(depthValue);
                        } else {
                            mediator.setOffset(new java.lang.Double(depthValue));
                        }
                    }
                } else {
                    // Without snapping, the raw projected depth is applied on every move.
                    if (mediator.isRadiusControl()) {
                        mediator.setRadius(depthValue);
                    } else {
                        mediator.setOffset(new java.lang.Double(depthValue));
                    }
                }

            }
        }


        /// <summary>
        /// Does nothing unless a preview exists. Each child frame is cleared recursively and
        /// removed, and the hot spot mesh reference is dropped along with its frame, so initPreview
        /// builds a new one.
        /// </summary>
        public override void erasePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame) {

            if (previewFrame != null) {
                if (topProfileFrame != null) {
                    topProfileFrame.clearRecursive();
                    topProfileFrame.remove();
                    topProfileFrame = null;
                }
                if (arrowFrame != null) {
                    arrowFrame.clearRecursive();
                    arrowFrame.remove();
                    arrowFrame = null;
                }
                if (depthHotSpotFrame != null) {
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
        /// Builds the frames only when no preview exists. The hot spot frame comes from the canvas
        /// for depthDragPoint and is attached under the preview frame. Its default mesh ID is set
        /// before the billboard mesh is created.
        /// </summary>
        public override void initPreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame) {
            if (previewFrame == null) {
                previewFrame = previewBaseFrame.newChild();
                previewFrame.setTransform(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);

                if (topProfileFrame == null) {
                    topProfileFrame = previewFrame.newChild();
                    topProfileFrame.setColorOverride(false);
                    topProfileFrame.setZBufferOverride(false);
                }

                if (arrowFrame == null) {
                    arrowFrame = previewFrame.newChild();
                }

                if (depthHotSpotFrame == null) {
                    depthHotSpotFrame = activeCanvas.newFrameForObject(depthDragPoint);
                    previewFrame.addChild(depthHotSpotFrame);
                }
                if (depthHotSpotMesh == null) {
                    depthHotSpotFrame.setDefaultMeshID(DEPTH_HOT_SPOT_PRIORITY);
                    depthHotSpotMesh = depthHotSpotFrame.newPreloadedBillboardMesh(18, 4, 4);
                }
            }
        }

        /// <summary>
        /// Refreshes the selection filter and erases the old preview on every call. When the
        /// mediator cannot push/pull, the preview is left erased.
        /// </summary>
        public override void updatePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame) {
            setSelectionFilter();
            erasePreview(previewBaseFrame);
            // Clears the rollover object, then rolls over again at the stored click position,
            // truncated to integer pixels.
            if (mediator.isUpdatingAutoCommitRollover()) {
                getRolloverHelper().cleartRolloverObject();
                updateRollover(com.ms.vjsharp.util.Utilities.doubleToInt(mediator.getClickPosition().x), com.ms.vjsharp.util.Utilities.doubleToInt(mediator.getClickPosition().y));
            }
            if (mediator.canPushPull()) {
                initPreview(previewBaseFrame);
                com.fenvovio.jgl.Sequence moveFaces = mediator.getMoveFaces();
                com.renvonix.geometry.TransformXYZ totalTransform = mediator.getMoveTransform();
                com.renvonix.geometry.TransformXYZ rootTransform = getDesign().getTransform();
                // Profile edges are drawn under the design transform only, so they stay at their
                // unmoved positions.
                topProfileFrame.setTransform(rootTransform);
                com.fenvovio.jgl.Sequence previewFaces = mediator.getPreviewFaces();
                com.fenvovio.jgl.ForwardIterator i = previewFaces.start();
                // Only edge elements of the preview faces become wire meshes; other elements are
                // skipped.
                while (!i.atEnd()) {
                    object previewElement = i.nextElement();
                    if (previewElement is com.renvonix.topology.IEdge) {
                        com.renvonix.topology.IEdge profileEdge = (com.renvonix.topology.IEdge) (previewElement);
                        com.renvonix.ui.directX.MeshAdapter profileMesh = topProfileFrame.newWireMesh(profileEdge);
                        topProfileFrame.addVisualMesh(profileMesh);
                    }
                }
                if (depthHotSpotMesh == null) {
                    depthHotSpotMesh = depthHotSpotFrame.newPreloadedBillboardMesh(18, 4, 4);
                }
                com.renvonix.geometry.PointXYZ moveFaceCenter = mediator.getMoveFaceCenter();
                com.renvonix.geometry.TransformXYZ hotSpotTransform = com.renvonix.geometry.TransformXYZ.newTranslation(moveFaceCenter.x, moveFaceCenter.y, moveFaceCenter.z);

                // Places the hot spot by concatenating a translation to the face center, the
                // mediator's move transform and the design transform.
                com.renvonix.geometry.TransformXYZ t = com.renvonix.geometry.TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[]{hotSpotTransform, totalTransform, getDesign().getTransform()});
                depthHotSpotFrame.setTransform(t);
                arrowFrame.setTransform(getDesign().getTransform());
                com.renvonix.geometry.PointXYZ tip, top;
                top = moveFaceCenter;

                // The arrow runs between the unmoved face center and that center shifted by the
                // translation part of the move transform, drawn under the design transform.
                tip = top.add(totalTransform.translationComponent().asPoint());
                addArrow(arrowFrame, tip, top, mediator.getMoveDirection());


                // Keeps the hot spot highlighted while it is being dragged, since the preview has
                // just been rebuilt.
                highlightArrow(isDraggingDepthPoint);

                getViewer().update();
            }
        }

        /// <summary>
        /// Highlights or unhighlights the current arrow and hot spot frames.
        /// </summary>
        public void highlightArrow(bool highlight) {
            highlightArrow(arrowFrame, depthHotSpotFrame, highlight);
        }

        /// <summary>
        /// While dragging, and in any area other than face selection, the filter is the hot spot
        /// value. Face selection uses a separate value and turns multi-selection on. The drag
        /// branch leaves multi-selection as it was.
        /// </summary>
        private void setSelectionFilter() {

            if (isDraggingDepthPoint) {
                getViewer().setSelectionFilter(DEPTH_HOT_SPOT_PRIORITY);
            } else if (mediator.getCurrentInterestArea() == client.MoveFaceMediator.SELECT_MOVE_FACES) {
                getViewer().setSelectionFilter(16777248);
                setMultiSelecting(true);

            } else {
                getViewer().setSelectionFilter(DEPTH_HOT_SPOT_PRIORITY);
                setMultiSelecting(false);
            }

        }

        /// <summary>
        /// Marker object for the hot spot: rollover checks test for this type, and the cursor and
        /// frame sponsors are registered for its class.
        /// </summary>
        public class DepthDragPoint {

            private OffsetFaceListener owner;

            public DepthDragPoint(OffsetFaceListener owner) {
                this.owner = owner;
            }
        }

        /// <summary>
        /// Selection filter callback that returns true for every object, so it never excludes
        /// anything.
        /// </summary>
        public class DepthPointRolloverFilter : com.fenvovio.jgl.UnaryPredicate {

            private OffsetFaceListener owner;

            public virtual bool execute(object selectedObject) {
                return true;
            }

            public DepthPointRolloverFilter(OffsetFaceListener owner) {
                this.owner = owner;
            }
        }

    }
}
