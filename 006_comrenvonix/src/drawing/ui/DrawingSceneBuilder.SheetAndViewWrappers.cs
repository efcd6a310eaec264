/*
 * Builds and tears down the DirectX frame trees for a drawing sheet and for each drawing view on
 * it. DrawingSheetWrapper.updateViews starts a pass: it clears the builder's sets of updated
 * bodies and part-instance identifiers and recomputes the camera setback. It then sends every view
 * except image views through sceneBuilder.updateFrame, and can drive a busy-progress indicator
 * while doing so. DrawingViewWrapper owns a view's child frames. It sorts projected edge segments
 * by visibility and tangency into per-member frames, and builds faceted hidden-line frames from
 * clipping bodies and part-instance wrappers for views that are not projected.
 * getMemberSegmentsSetFrame reads those per-member frame maps back. The shared
 * updatedConfiguredPartInstanceIdentifiers set stops a configured part instance from being updated
 * twice before updateViews clears the set again.
 */
using com.ms.vjsharp.cor;

namespace com.renvonix.drawing.ui
{
    /// <remarks>
    /// DX rendering code for drawings.
    /// </remarks>
    public sealed partial class DrawingSceneBuilder : com.renvonix.engineering.ui.SceneBuilder
    {
        [JavaFlags(32)]
        [JavaInterfaces("1;com/renvonix/drawing/ui/DrawingSceneBuilder+IAnnotationFrame;")]
        [InnerAttribute()]
        public partial class DrawingSheetWrapper : com.renvonix.ui.directX.FrameAdapter
        {
            /// <summary>
            /// Updates every view of the sheet by calling sceneBuilder.updateFrame with
            /// viewSetFrame and a view frame specializer built from this pass's arguments. Before
            /// the loop it clears the per-pass sets and recomputes the camera setback, so both
            /// happen even when views is empty. Progress reporting is set up only when a context
            /// object is passed, update is true, and at least one element is an IDrawingView or
            /// IBOMView.
            /// </summary>
            public virtual void updateViews(com.fenvovio.jgl.Container views, object argument, bool repositionDimension, bool update, int updateTaggedFieldInstances, bool updateMeshData, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject)
            {
                bool result_is_ui = true;
                com.renvonix.drawing.ui.DrawingSceneBuilder.DrawingSheetWrapper dswSelf = this;
                // recreateDimensionBitmaps and isProfile are read once here. Every view's
                // specializer in this pass therefore gets the same values.
                bool recreateDimensionBitmaps = sceneBuilder.recreateDimensionBitmaps;
                bool isProfile = argument is com.renvonix.utils.Profile;
                // Clearing these shared sets starts a new pass. buildFacetedHiddenLineVisuals
                // looks in updatedConfiguredPartInstanceIdentifiers to skip any instance already
                // updated since this clear.
                sceneBuilder.updatedSolidBodies.clear();
                sceneBuilder.updatedConfiguredPartInstanceIdentifiers.clear();
                dswSelf.updateCameraSetback();
                bool showBusyBody = false;
                int totalViewCount = 0;
                System.String currentPhaseString = "";
                int[] progressSteps = null;
                // This first loop only counts IDrawingView and IBOMView elements. If the count is
                // zero, showBusyBody stays false, so start, consume and stop are never called.
                if (busyBodyContextObject != null && update == result_is_ui)
                {
                    java.util.Enumeration viewElements = views.elements();
                    while (viewElements.hasMoreElements())
                    {
                        System.Object view = viewElements.nextElement();
                        if (view is com.renvonix.drawing.IDrawingView || view is com.renvonix.drawing.IBOMView)
                        {
                            totalViewCount++;
                        }
                    }
                    if (totalViewCount > 0)
                    {
                        showBusyBody = true;
                        // The current progress text becomes a prefix. Each drawing view's name is
                        // added to it below, so "Updating" is shown as "Updating : Front" while
                        // the view named Front is being processed.
                        currentPhaseString = com.renvonix.utils.BusyBodyManager.getProgressText(busyBodyContextObject);
                        if (currentPhaseString == null)
                        {
                            currentPhaseString = "";
                        }
                        // The step layout given to start is computed from the views and the count
                        // just taken.
                        progressSteps = dswSelf.getProgressSteps(views, totalViewCount);
                    }
                }
                // showBusyBody is fixed before the try. The finally block therefore calls stop
                // whenever start was attempted, even if a view update throws part way through the
                // loop.
                try
                {
                    if (showBusyBody)
                    {
                        com.renvonix.utils.BusyBodyManager.start(busyBodyContextObject, progressSteps, false);
                    }
                    java.util.Enumeration viewElements = views.elements();
                    while (viewElements.hasMoreElements())
                    {
                        System.Object view = viewElements.nextElement();
                        // Image views get no frame update in this pass.
                        if (view is com.renvonix.drawing.IImageView)
                        {
                            // Do Nothing
                        }
                        else
                        {
                            // Only IDrawingView elements change the progress text and call
                            // consume, once after each one's frame update. IBOMView elements are
                            // updated but report no progress here.
                            if (showBusyBody && view is com.renvonix.drawing.IDrawingView)
                            {
                                System.String nextString = currentPhaseString + " : " + ((com.renvonix.drawing.IDrawingView)view).getName();
                                com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContextObject, nextString);
                            }
                            // Each view gets a newly requested specializer with the same pass-wide
                            // settings: argument, update flag, bitmap recreation, profile flag,
                            // tagged-field count, mesh flag, dimension repositioning and the
                            // progress context.
                            sceneBuilder.updateFrame(view, viewSetFrame, false, sceneBuilder.getViewFrameSpecializer(argument, update, recreateDimensionBitmaps, isProfile, updateTaggedFieldInstances, updateMeshData, repositionDimension, busyBodyContextObject));
                            if (showBusyBody && view is com.renvonix.drawing.IDrawingView)
                            {
                                com.renvonix.utils.BusyBodyManager.consume(busyBodyContextObject);
                            }
                        }
                    }
                }
                finally
                {
                    if (showBusyBody)
                    {
                        com.renvonix.utils.BusyBodyManager.stop(busyBodyContextObject);
                    }
                }
            }
            /// <summary>
            /// A null container is ignored. Otherwise each background element is updated into
            /// backgroundSetFrame using the builder's standard frame specializer.
            /// </summary>
            public virtual void updateBackgrounds(com.fenvovio.jgl.Container backgrounds)
            {
                if (backgrounds != null)
                {
                    java.util.Enumeration backgroundElements = backgrounds.elements();
                    while (backgroundElements.hasMoreElements())
                    {
                        System.Object rectangle = backgroundElements.nextElement();
                        sceneBuilder.updateFrame(rectangle, backgroundSetFrame, false, sceneBuilder.getStandardFrameSpecializer());
                    }
                }
            }
            /// <summary>
            /// Removes every child set frame held by the sheet wrapper, then releases the two
            /// meshes if they exist, and only then calls base.onFrameRemove. deferComCalls is
            /// passed to every removal, so all of them use the same deferral choice.
            /// </summary>
            [JavaFlags(4)]
            public override void onFrameRemove(bool deferComCalls)
            {
                backgroundSetFrame.remove(deferComCalls);
                viewSetFrame.remove(deferComCalls);
                sheetSizeFrame.remove(deferComCalls);
                blockSetFrame.remove(deferComCalls);
                definitionSetFrame.remove(deferComCalls);
                annotationSetFrame.remove(deferComCalls);
                redlineSetFrame.remove(deferComCalls);
                activeDraftingComponentDesignatorFrame.remove(deferComCalls);
                hatchSetFrame.remove(deferComCalls);
                tableSetFrame.remove(deferComCalls);
                if (activeDraftingComponentDesignatorMesh != null)
                {
                    activeDraftingComponentDesignatorMesh.release(deferComCalls);
                }
                if (sheetSizeMesh != null)
                {
                    sheetSizeMesh.release(deferComCalls);
                }
                base.onFrameRemove(deferComCalls);
            }
            /// <summary>
            /// Returns the sheet's annotation holders exactly as the sheet gives them.
            /// </summary>
            private com.fenvovio.jgl.Sequence getAnnotationHolders()
            {
                return sheet.getAnnotationHolders();
            }
            /// <summary>
            /// Sets the camera setback from the non-projected views that have a design. maxDistance
            /// becomes the largest of each such design's extent diagonal and the distances from the
            /// rotation point to that design's extent corners. The setback is then maxDistance plus
            /// the absolute z of the rotation point. For example, a diagonal of 10, a farthest
            /// corner at 12 and a rotation point with z = -3 give a setback of 15.
            /// </summary>
            private void updateCameraSetback()
            {
                com.fenvovio.jgl.Container containers = sheet.getInhabitants();
                java.util.Enumeration elements = containers.elements();
                com.renvonix.geometry.PointXYZ viewCenter = sceneBuilder.getRotationPoint();
                double maxDistance = 0;
                while (elements.hasMoreElements())
                {
                    System.Object containerObject = elements.nextElement();
                    if (containerObject is com.renvonix.drawing.IDrawingView)
                    {
                        com.renvonix.drawing.IDrawingView dragView = (com.renvonix.drawing.IDrawingView)containerObject;
                        com.renvonix.design.IDesign dragSubject = dragView.getDesign();
                        if (dragSubject != null && !dragView.getIsProjected())
                        {
                            com.renvonix.geometry.ExtentXYZ itemExtents = dragSubject.getExtents();
                            // maxDistance is accumulated across views, so the setback reflects
                            // the largest non-projected view with a design.
                            maxDistance = System.Math.Max(maxDistance, itemExtents.lower.distance(itemExtents.upper));
                            // Corner distances from the rotation point count as well as the
                            // diagonal. A design that sits far off-centre therefore gets a larger
                            // setback than its own size alone would give.
                            com.renvonix.geometry.PointXYZ[] points = itemExtents.getCorners();
                            for (int i = 0; i < points.Length; i++)
                            {
                                maxDistance = System.Math.Max(maxDistance, viewCenter.distance(points[i]));
                            }
                        }
                    }
                }
                // maxDistance stays 0 when no view qualifies. In that case the canvas setback is
                // left as it was.
                if (maxDistance != 0)
                {
                    getCanvas().setCameraSetback(maxDistance + System.Math.Abs(viewCenter.z));
                }
            }
            /// <summary>
            /// Walks the hatches of the sheet's block definition, if there are any. Only hatches
            /// that have a figure are updated into hatchSetFrame, each with a new
            /// SheetHatchSpecializer bound to this wrapper. The iterator is advanced for every
            /// hatch, including skipped ones, because elements are read with get and not
            /// nextElement.
            /// </summary>
            public virtual void updateHatchSet()
            {
                com.fenvovio.jgl.Sequence hatches = sheet.getBlockDefinition().getHatches();
                if (hatches != null)
                {
                    com.fenvovio.jgl.ForwardIterator hatchIter = hatches.start();
                    while (hatchIter.hasMoreElements())
                    {
                        com.renvonix.engineering.Hatch hatch = (com.renvonix.engineering.Hatch)hatchIter.get();
                        if (hatch.getFigure() != null)
                        {
                            sceneBuilder.updateFrame(hatch, hatchSetFrame, false, new DrawingSceneBuilder.DrawingSheetWrapper.SheetHatchSpecializer(this));
                        }
                        hatchIter.advance();
                    }
                }
            }
            /// <summary>
            /// Replaces the sheet-size mesh. The old mesh is detached and cleared first, so
            /// repeated calls never leave two meshes on sheetSizeFrame. A new mesh is added only
            /// for a non-null, non-empty sheet size. Otherwise sheetSizeMesh stays null, which is
            /// the case onFrameRemove checks before releasing it.
            /// </summary>
            private void updateSheetSize()
            {
                if (sheetSizeMesh != null)
                {
                    sheetSizeFrame.removeVisualMesh(sheetSizeMesh);
                    sheetSizeMesh = null;
                }
                com.renvonix.geometry.ExtentUV sheetSize = sheet.getDrawingSheetSize();
                if (sheetSize != null && !sheetSize.isEmpty())
                {
                    // The final 1 is passed through to InertMeshAdapter unchanged.
                    sheetSizeMesh = new DrawingSceneBuilder.DrawingSheetWrapper.InertMeshAdapter(this, getCanvas(), sheet, new com.renvonix.geometry.RectangleUV(sheetSize), 1);
                    sheetSizeFrame.addVisualMesh(sheetSizeMesh);
                }
            }
        }
        [JavaFlags(32)]
        [InnerAttribute()]
        [JavaInterfaces("2;com/renvonix/drawing/ui/DrawingSceneBuilder+IConditionalUpdate;com/renvonix/drawing/ui/Draw" +
            "ingSceneBuilder+IAnnotationFrame;")]
        public partial class DrawingViewWrapper : com.renvonix.ui.directX.FrameAdapter
        {
            private DrawingSceneBuilder sceneBuilder;
            private com.renvonix.drawing.IDrawingView view;
            private double lastScale;
            /// <summary>
            /// The four segment sequences are refilled by buildMemberSegmentsFramesMap after
            /// buildEdges clears them. projectionVertices is replaced by buildProjectionVertices.
            /// </summary>
            private com.fenvovio.jgl.Sequence visibleSegments, hiddenSegments, tangentVisibleSegments, tangentHiddenSegments, projectionVertices, centerAxes;
            /// <summary>
            /// All three maps are keyed by member Guid. memberSegmentsFramesMap serves projected
            /// views. The two FHL maps hold edge frames and extent-box frames for non-projected
            /// views, and a single-part design uses Guid.NULL_GUID as its one key.
            /// </summary>
            private com.fenvovio.jgl.HashMap memberSegmentsFramesMap, memberFHLFramesMap, memberFHLExtentFramesMap;
            private com.renvonix.ui.directX.FrameAdapter scaleFrame, unscaledFrame, explodedViewSetFrame, extentsFrame, definitionSetFrame, facetedHiddenLineSetFrame, visibleEdgeSetFrame, hiddenEdgeSetFrame, tangentEdgeSetFrame, styledEdgeSetFrame, unStyledVisibleEdgeSetFrame, decoratorSetFrame, vertexSetFrame, hatchSetFrame, annotationSetFrame, edgeSetFrame;
            private com.renvonix.ui.directX.MeshAdapter extentsMesh;
            /// <summary>
            /// clippingWrapper1 exists after a full faceted build. clippingWrapper2 exists only
            /// when the view reports exactly two clipping bodies. Both are null after a build that
            /// returns early.
            /// </summary>
            private DrawingSceneBuilder.PlanarClippingBodyWrapper clippingWrapper1, clippingWrapper2;

            /// <summary>
            /// Creates every sequence and map empty, so the later clear and iteration calls never
            /// find them null. scaleFrame and unscaledFrame are children of this wrapper,
            /// definitionSetFrame and facetedHiddenLineSetFrame are children of scaleFrame, and
            /// unStyledVisibleEdgeSetFrame is a child of visibleEdgeSetFrame. The remaining set
            /// frames are created directly from the canvas and are not attached to this wrapper
            /// here.
            /// </summary>
            [JavaFlags(0)]
            public DrawingViewWrapper(DrawingSceneBuilder sceneBuilder, com.renvonix.drawing.IDrawingView view) : base(sceneBuilder.getCanvas(), view, null)
            {
                this.sceneBuilder = sceneBuilder;
                if (sceneBuilder == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(sceneBuilder);
                }
                visibleSegments = new com.fenvovio.jgl.Array();
                hiddenSegments = new com.fenvovio.jgl.Array();
                tangentVisibleSegments = new com.fenvovio.jgl.Array();
                tangentHiddenSegments = new com.fenvovio.jgl.Array();
                projectionVertices = new com.fenvovio.jgl.Array();
                centerAxes = new com.fenvovio.jgl.Array();
                memberSegmentsFramesMap = new com.fenvovio.jgl.HashMap();
                memberFHLFramesMap = new com.fenvovio.jgl.HashMap();
                memberFHLExtentFramesMap = new com.fenvovio.jgl.HashMap();
                this.view = view;
                scaleFrame = newChild();
                unscaledFrame = newChild();
                unscaledFrame.setContentType(5);
                explodedViewSetFrame = getCanvas().newFrameAdapter();
                explodedViewSetFrame.setContentType(5);
                extentsFrame = getCanvas().newFrameAdapter();
                extentsFrame.setDefaultMeshID(2);
                definitionSetFrame = scaleFrame.newChild();
                definitionSetFrame.setContentType(5);
                facetedHiddenLineSetFrame = scaleFrame.newChild();
                visibleEdgeSetFrame = getCanvas().newFrameAdapter();
                hiddenEdgeSetFrame = getCanvas().newFrameAdapter();
                tangentEdgeSetFrame = getCanvas().newFrameAdapter();
                styledEdgeSetFrame = getCanvas().newFrameAdapter();
                decoratorSetFrame = getCanvas().newFrameAdapter();
                vertexSetFrame = getCanvas().newFrameAdapter();
                // Vertex, hatch and annotation frames each get a fixed colour with colour override
                // switched on. The hatch and annotation colours come from the builder's constants.
                vertexSetFrame.setColor(0x000000);
                vertexSetFrame.setColorOverride(true);
                hatchSetFrame = getCanvas().newFrameAdapter();
                hatchSetFrame.setColorOverride(true);
                hatchSetFrame.setColor(DrawingSceneBuilder.TRUE_HATCH_COLOR);
                annotationSetFrame = getCanvas().newFrameAdapter();
                annotationSetFrame.setColorOverride(true);
                annotationSetFrame.setColor(DrawingSceneBuilder.ANNOTATION_COLOR);
                unStyledVisibleEdgeSetFrame = visibleEdgeSetFrame.newChild();
            }
            /// <summary>
            /// Removes children before the frames that hold them. unStyledVisibleEdgeSetFrame goes
            /// before visibleEdgeSetFrame, the clipping wrappers before facetedHiddenLineSetFrame,
            /// and scaleFrame's children before scaleFrame. Clipping wrappers are removed only if
            /// they exist. styledEdgeSetFrame's children are removed through
            /// FrameBuilder.removeStyledChildren, and base.onFrameRemove runs last.
            /// </summary>
            [JavaFlags(4)]
            public override void onFrameRemove(bool deferComCalls)
            {
                unStyledVisibleEdgeSetFrame.remove(deferComCalls);
                hatchSetFrame.remove(deferComCalls);
                annotationSetFrame.remove(deferComCalls);
                vertexSetFrame.remove(deferComCalls);
                decoratorSetFrame.remove(deferComCalls);
                hiddenEdgeSetFrame.remove(deferComCalls);
                tangentEdgeSetFrame.remove(deferComCalls);
                visibleEdgeSetFrame.remove(deferComCalls);
                definitionSetFrame.remove(deferComCalls);
                extentsFrame.remove(deferComCalls);
                explodedViewSetFrame.remove(deferComCalls);
                if (clippingWrapper1 != null)
                {
                    clippingWrapper1.remove(deferComCalls);
                }
                if (clippingWrapper2 != null)
                {
                    clippingWrapper2.remove(deferComCalls);
                }
                facetedHiddenLineSetFrame.remove(deferComCalls);
                scaleFrame.remove(deferComCalls);
                unscaledFrame.remove(deferComCalls);
                com.renvonix.ui.directX.FrameBuilder.removeStyledChildren(styledEdgeSetFrame, deferComCalls);
                base.onFrameRemove(deferComCalls);
            }
            /// <summary>
            /// Discards the previous edge frame and creates a fresh one, then empties the four
            /// segment sequences before rebuilding the per-member frames. That order matters
            /// because buildMemberSegmentsFramesMap only appends to those sequences; without the
            /// clears, segments from the previous build would remain. On Windows 9x only,
            /// Application.doEvents is called once after the rebuild.
            /// </summary>
            [JavaFlags(0)]
            public virtual void buildEdges(com.fenvovio.jgl.Sequence projectedEdges)
            {
                if (edgeSetFrame != null)
                {
                    edgeSetFrame.removeAllVisuals();
                    edgeSetFrame.remove();
                }
                edgeSetFrame = getCanvas().newFrameAdapter();
                edgeSetFrame.setContentType(5);
                visibleSegments.clear();
                hiddenSegments.clear();
                tangentVisibleSegments.clear();
                tangentHiddenSegments.clear();
                buildMemberSegmentsFramesMap(projectedEdges);
                if (com.renvonix.os.OSAdapter.getSingleton().isWindows9x())
                {
                    com.ms.wfc.app.Application.doEvents();
                }
            }
            /// <summary>
            /// Clears and removes the existing vertex frame, creates a fresh one from the canvas,
            /// and stores the caller's sequence itself as projectionVertices.
            /// </summary>
            [JavaFlags(0)]
            public virtual void buildProjectionVertices(com.fenvovio.jgl.Sequence projectedVertices)
            {
                if (vertexSetFrame != null)
                {
                    vertexSetFrame.clearRecursive();
                    vertexSetFrame.remove();
                }
                vertexSetFrame = getCanvas().newFrameAdapter();
                projectionVertices = projectedVertices;
            }
            /// <summary>
            /// Rebuilds the per-member frames for a projected view. sceneBuilder.viewBeingSegmented
            /// names this view while segments are updated and is reset to null after the loop. Old
            /// member frames are cleared recursively and removed before the map is emptied. A null
            /// projectedEdges leaves the map empty.
            /// </summary>
            [JavaFlags(0)]
            public virtual void buildMemberSegmentsFramesMap(com.fenvovio.jgl.Sequence projectedEdges)
            {
                DrawingSceneBuilder.DrawingViewWrapper dvwSelf = this;
                sceneBuilder.viewBeingSegmented = view;
                com.fenvovio.jgl.HashMapIterator mapIter = memberSegmentsFramesMap.begin();
                while (!mapIter.atEnd())
                {
                    com.renvonix.ui.directX.FrameAdapter fa = (com.renvonix.ui.directX.FrameAdapter)mapIter.value();
                    fa.clearRecursive();
                    fa.remove();
                    mapIter.advance();
                }
                memberSegmentsFramesMap.clear();
                com.fenvovio.jgl.HashMap allMemberSegmentsMap = new com.fenvovio.jgl.HashMap();
                if (projectedEdges == null)
                {
                    return;
                }
                com.fenvovio.jgl.ForwardIterator edgeIter = projectedEdges.start();
                while (!edgeIter.atEnd())
                {
                    IProjectedEdge edge = (IProjectedEdge)edgeIter.nextElement();
                    com.fenvovio.jgl.Sequence segments = edge.getSegments();
                    com.fenvovio.jgl.ForwardIterator segmentIter = segments.start();
                    while (!segmentIter.atEnd())
                    {
                        IProjectedSegment segment = (IProjectedSegment)segmentIter.nextElement();
                        int visibility = segment.getVisibility();
                        int state = segment.getState();
                        com.renvonix.utils.Guid memberGuid = segment.getMemberGuid();
                        // Tangent segments with state 1 go to the tangent sequences; all other
                        // segments are sorted by visibility. A segment whose visibility is neither
                        // 1 nor 2 enters no sequence but is still drawn into its member's frame
                        // below.
                        if (segment.isTangent() && state == 1)
                        {
                            if (visibility == 1)
                            {
                                tangentVisibleSegments.add(segment);
                            }
                            else if (visibility == 2)
                            {
                                tangentHiddenSegments.add(segment);
                            }
                        }
                        else
                        {
                            if (visibility == 1)
                            {
                                visibleSegments.add(segment);
                            }
                            else if (visibility == 2)
                            {
                                hiddenSegments.add(segment);
                            }
                        }
                        com.fenvovio.jgl.Sequence mergedMemberSegments = (com.fenvovio.jgl.Sequence)allMemberSegmentsMap.get(memberGuid);
                        if (mergedMemberSegments == null)
                        {
                            allMemberSegmentsMap.add(memberGuid, new com.fenvovio.jgl.Array(1, segment));
                        }
                        else
                        {
                            mergedMemberSegments.add(segment);
                        }
                        // One frame per member Guid is created, on that member's first segment.
                        // For example, a visible and a hidden segment of member G add one entry
                        // each to visibleSegments and hiddenSegments, and both are drawn into the
                        // single frame for G.
                        com.renvonix.ui.directX.FrameAdapter memberSegmentsFrame = (com.renvonix.ui.directX.FrameAdapter)memberSegmentsFramesMap.get(memberGuid);
                        if (memberSegmentsFrame == null)
                        {
                            memberSegmentsFrame = getCanvas().newFrameAdapter();
                            memberSegmentsFramesMap.add(memberGuid, memberSegmentsFrame);
                        }
                        // Every segment, tangent or hidden included, is passed with
                        // VISIBLE_MESH_PRIORITY and true.
                        dvwSelf.updateSegment(segment, memberSegmentsFrame, DrawingSceneBuilder.VISIBLE_MESH_PRIORITY, true);
                    }
                }
                sceneBuilder.viewBeingSegmented = null;
            }
            /// <summary>
            /// Refreshes only oriented part-instance wrappers that already exist on the canvas; it
            /// never creates one. It does nothing when the view has no design. The hidden-edge
            /// colour on facetedHiddenLineSetFrame is chosen by showHiddenLines. A design that is
            /// not an IDesignPart is cast to IDesignAssembly.
            /// </summary>
            private void updateFacetedHiddenLineVisuals()
            {
                com.renvonix.design.IDesign dragSubject = view.getDesign();
                if (dragSubject == null)
                {
                    return;
                }
                if (view.showHiddenLines())
                {
                    facetedHiddenLineSetFrame.setHiddenEdgeColor(unchecked((int)0xffcccccc));
                }
                else
                {
                    facetedHiddenLineSetFrame.setHiddenEdgeColor(unchecked((int)0xffffffff));
                }
                if (dragSubject is com.renvonix.design.IDesignPart)
                {
                    com.renvonix.drawing.ui.OrientedPartInstanceIdentifier ident = new com.renvonix.drawing.ui.OrientedPartInstanceIdentifier((com.renvonix.design.IDesignPart)dragSubject, view);
                    DrawingSceneBuilder.OrientedPartInstanceWrapper opiw = (DrawingSceneBuilder.OrientedPartInstanceWrapper)getCanvas().findVisualForObject(ident);
                    if (opiw != null)
                    {
                        opiw.updateState(true, null, false);
                    }
                }
                else
                {
                    com.renvonix.design.IDesignAssembly asm = (com.renvonix.design.IDesignAssembly)dragSubject;
                    // Unlike buildFacetedHiddenLineVisuals, hidden members are not filtered out
                    // here. A member without a wrapper is passed over.
                    com.fenvovio.jgl.Sequence members = asm.getAllMembersForDrawings(false, false, new java.lang.Integer(view.getActiveConfigurationID()));
                    com.fenvovio.jgl.ForwardIterator iter = members.start();
                    while (iter.hasMoreElements())
                    {
                        com.renvonix.design.IDesignMember member = (com.renvonix.design.IDesignMember)iter.get();
                        com.renvonix.drawing.ui.OrientedPartInstanceIdentifier ident = new com.renvonix.drawing.ui.OrientedPartInstanceIdentifier(member, view);
                        DrawingSceneBuilder.OrientedPartInstanceWrapper opiw = (DrawingSceneBuilder.OrientedPartInstanceWrapper)getCanvas().findVisualForObject(ident);
                        if (opiw != null)
                        {
                            opiw.updateState(true, null, false);
                        }
                        iter.advance();
                    }
                }
            }
            /// <summary>
            /// Clears every per-member FHL frame and both clipping wrappers first. When PHL data is
            /// available or the view has no design, it returns after that clear, leaving empty maps
            /// and null clipping wrappers. Otherwise it builds clipping wrappers and, for each part
            /// instance, gets or creates its configured and oriented wrappers. It registers both
            /// wrappers with every clipping wrapper and fills the per-member edge and extent
            /// frames.
            /// </summary>
            private void buildFacetedHiddenLineVisuals(bool isPHLDataAvailable, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject)
            {
                java.util.Enumeration memberFrameElements = memberFHLFramesMap.elements();
                while (memberFrameElements.hasMoreElements())
                {
                    com.renvonix.ui.directX.FrameAdapter memberFrame = (com.renvonix.ui.directX.FrameAdapter)memberFrameElements.nextElement();
                    memberFrame.remove();
                }
                memberFHLFramesMap.clear();
                java.util.Enumeration memberExtentFrameElements = memberFHLExtentFramesMap.elements();
                while (memberExtentFrameElements.hasMoreElements())
                {
                    com.renvonix.ui.directX.FrameAdapter memberFrame = (com.renvonix.ui.directX.FrameAdapter)memberExtentFrameElements.nextElement();
                    memberFrame.remove();
                }
                memberFHLExtentFramesMap.clear();
                if (clippingWrapper1 != null)
                {
                    clippingWrapper1.remove();
                    clippingWrapper1 = null;
                }
                if (clippingWrapper2 != null)
                {
                    clippingWrapper2.remove();
                    clippingWrapper2 = null;
                }
                if (isPHLDataAvailable)
                {
                    return;
                }
                com.renvonix.design.IDesign dragSubject = view.getDesign();
                if (dragSubject == null)
                {
                    return;
                }
                com.renvonix.geometry.PlaneXYZ viewPlane = view.getPlane();
                // t is the inverse of the view plane's transform. It goes on
                // facetedHiddenLineSetFrame and is also the second factor of every member frame's
                // transform below.
                com.renvonix.geometry.TransformXYZ t = viewPlane.asTransform().invert();
                facetedHiddenLineSetFrame.setTransform(t);
                // The first clipping wrapper is always built with index 0. A second, with index 1,
                // is built only when the count is exactly 2; any other count gives one wrapper.
                int numBodies = view.getNumberClippingBodies();
                com.renvonix.drawing.ui.DrawingViewPlanarClippingBodyIdentifier clIdent = null;
                clIdent = new com.renvonix.drawing.ui.DrawingViewPlanarClippingBodyIdentifier(view, 0);
                clippingWrapper1 = (DrawingSceneBuilder.PlanarClippingBodyWrapper)getCanvas().newFrameForObject(clIdent);
                facetedHiddenLineSetFrame.addChild(clippingWrapper1);
                clippingWrapper1.updateState(true, null, true);
                if (numBodies == 2)
                {
                    clIdent = new com.renvonix.drawing.ui.DrawingViewPlanarClippingBodyIdentifier(view, 1);
                    clippingWrapper2 = (DrawingSceneBuilder.PlanarClippingBodyWrapper)getCanvas().newFrameForObject(clIdent);
                    facetedHiddenLineSetFrame.addChild(clippingWrapper2);
                    clippingWrapper2.updateState(true, null, true);
                }
                if (dragSubject is com.renvonix.design.IDesignPart)
                {
                    ConfiguredPartInstanceIdentifier ident = new ConfiguredPartInstanceIdentifier((com.renvonix.design.IDesignPart)dragSubject, new java.lang.Integer(view.getActiveConfigurationID()), view);
                    DrawingSceneBuilder.ConfiguredPartInstanceWrapper cpiw = (DrawingSceneBuilder.ConfiguredPartInstanceWrapper)getCanvas().findVisualForObject(ident);
                    if (cpiw == null)
                    {
                        cpiw = (DrawingSceneBuilder.ConfiguredPartInstanceWrapper)getCanvas().newFrameForObject(ident);
                    }
                    clippingWrapper1.addConfiguredPartInstanceWrapper(cpiw);
                    if (clippingWrapper2 != null)
                    {
                        clippingWrapper2.addConfiguredPartInstanceWrapper(cpiw);
                    }
                    // The shared set makes sure a configured instance is updated at most once
                    // until updateViews clears the set again.
                    if (sceneBuilder.updatedConfiguredPartInstanceIdentifiers.get(ident) == null)
                    {
                        cpiw.updateState(true, null, true);
                        sceneBuilder.updatedConfiguredPartInstanceIdentifiers.add(ident);
                    }
                    com.renvonix.ui.directX.FrameAdapter nullMemberFrame = (com.renvonix.ui.directX.FrameAdapter)memberFHLFramesMap.get(com.renvonix.utils.Guid.NULL_GUID);
                    com.renvonix.ui.directX.FrameAdapter nullExtentFrame = (com.renvonix.ui.directX.FrameAdapter)memberFHLExtentFramesMap.get(com.renvonix.utils.Guid.NULL_GUID);
                    // Member and extent frames are created together for a key and get the same
                    // concatenation of the instance transform and t, in that order. A rebuild
                    // after the clear above therefore gets fresh frames.
                    if (nullMemberFrame == null)
                    {
                        nullMemberFrame = getCanvas().newFrameAdapter();
                        com.renvonix.geometry.TransformXYZ[] transforms = (new com.renvonix.geometry.TransformXYZ[2]);
                        transforms[0] = ident.getTransform();
                        transforms[1] = t;
                        com.renvonix.geometry.TransformXYZ totalTransform = com.renvonix.geometry.TransformXYZ.newConcatenation(transforms);
                        nullMemberFrame.setTransform(totalTransform);
                        memberFHLFramesMap.add(com.renvonix.utils.Guid.NULL_GUID, nullMemberFrame);
                        nullExtentFrame = getCanvas().newFrameAdapter();
                        nullExtentFrame.setTransform(totalTransform);
                        memberFHLExtentFramesMap.add(com.renvonix.utils.Guid.NULL_GUID, nullExtentFrame);
                    }
                    // At or above PART_USE_BOX_SIZE_THRESHOLD, the member frame gets no edge,
                    // tangent or silhouette content and only the extent frame is filled.
                    // getMemberSegmentsSetFrame then falls back to the extent frame because the
                    // member frame is empty.
                    long partTopCount = cpiw.getTopologyCount();
                    if (partTopCount < DrawingSceneBuilder.PART_USE_BOX_SIZE_THRESHOLD)
                    {
                        nullMemberFrame.addVisualFrame(cpiw.getEdgesSetFrame());
                    }
                    nullExtentFrame.addVisualFrame(cpiw.getExtentSetFrame());
                    com.renvonix.drawing.ui.OrientedPartInstanceIdentifier opIdent = new com.renvonix.drawing.ui.OrientedPartInstanceIdentifier((com.renvonix.design.IDesignPart)dragSubject, view);
                    DrawingSceneBuilder.OrientedPartInstanceWrapper opiw = (DrawingSceneBuilder.OrientedPartInstanceWrapper)getCanvas().findVisualForObject(opIdent);
                    if (opiw == null)
                    {
                        opiw = (DrawingSceneBuilder.OrientedPartInstanceWrapper)getCanvas().newFrameForObject(opIdent);
                    }
                    clippingWrapper1.addOrientedPartInstanceWrapper(opiw);
                    if (clippingWrapper2 != null)
                    {
                        clippingWrapper2.addOrientedPartInstanceWrapper(opiw);
                    }
                    // The oriented wrapper is updated on every build, with no check against the
                    // shared set.
                    opiw.updateState(true, null, true);
                    com.renvonix.ui.directX.FrameAdapter tangentFrame = opiw.getTangentEdgeSet();
                    if (tangentFrame != null && partTopCount < DrawingSceneBuilder.PART_USE_BOX_SIZE_THRESHOLD)
                    {
                        nullMemberFrame.addVisualFrame(tangentFrame);
                    }
                    if (partTopCount < DrawingSceneBuilder.PART_USE_BOX_SIZE_THRESHOLD)
                    {
                        nullMemberFrame.addVisualFrame(opiw.getSilhouetteEdgeSet());
                    }
                    // The single-part path ends here, so the assembly code below runs only for
                    // assembly designs.
                    return;
                }
                com.renvonix.design.IDesignAssembly asm = (com.renvonix.design.IDesignAssembly)dragSubject;
                com.fenvovio.jgl.Sequence allMembers = asm.getAllMembersForDrawings(false, false, new java.lang.Integer(view.getActiveConfigurationID()));
                com.fenvovio.jgl.Sequence hiddenMembers = view.getHiddenMembers();
                bool showBusyBody = false;
                // Progress is shown only when a context object is given and there are at least 10
                // members. totalMembers becomes the step count: 10 steps, or 20 above 50 members.
                // currentConsumption is the number of members per step. With 35 members that is
                // 3.5, and consume fires at counts 4, 7, 11, 14, 18, 21, 25, 28, 32 and 35,
                // exactly 10 times.
                int totalMembers = 10;
                double currentConsumption = 1;
                int currentPhase = 0;
                if (busyBodyContextObject != null && allMembers.size() >= totalMembers)
                {
                    showBusyBody = true;
                    if (allMembers.size() > 50)
                    {
                        totalMembers = 20;
                    }
                    currentConsumption = (1d * allMembers.size()) / (1d * totalMembers);
                }
                try
                {
                    if (showBusyBody)
                    {
                        com.renvonix.utils.BusyBodyManager.start(busyBodyContextObject, totalMembers);
                    }
                    // count rises before the hidden-member check, so skipped hidden members still
                    // move the progress forward.
                    int count = 0;
                    com.fenvovio.jgl.ForwardIterator iter = allMembers.start();
                    while (iter.hasMoreElements())
                    {
                        count++;
                        if (showBusyBody && count - currentPhase * currentConsumption >= currentConsumption)
                        {
                            currentPhase++;
                            com.renvonix.utils.BusyBodyManager.consume(busyBodyContextObject);
                        }
                        com.renvonix.design.IDesignMember member = (com.renvonix.design.IDesignMember)iter.get();
                        if (hiddenMembers.contains(member))
                        {
                            iter.advance();
                            continue;
                        }
                        ConfiguredPartInstanceIdentifier ident = new ConfiguredPartInstanceIdentifier(member, new java.lang.Integer(view.getActiveConfigurationID()), view);
                        DrawingSceneBuilder.ConfiguredPartInstanceWrapper cpiw = (DrawingSceneBuilder.ConfiguredPartInstanceWrapper)getCanvas().findVisualForObject(ident);
                        if (cpiw == null)
                        {
                            cpiw = (DrawingSceneBuilder.ConfiguredPartInstanceWrapper)getCanvas().newFrameForObject(ident);
                        }
                        clippingWrapper1.addConfiguredPartInstanceWrapper(cpiw);
                        if (clippingWrapper2 != null)
                        {
                            clippingWrapper2.addConfiguredPartInstanceWrapper(cpiw);
                        }
                        if (sceneBuilder.updatedConfiguredPartInstanceIdentifiers.get(ident) == null)
                        {
                            cpiw.updateState(true, null, true);
                            sceneBuilder.updatedConfiguredPartInstanceIdentifiers.add(ident);
                        }
                        // Frames are keyed by member Guid. A member reached again keeps its
                        // existing frames and transform and only has visuals added.
                        com.renvonix.ui.directX.FrameAdapter memberFrame = (com.renvonix.ui.directX.FrameAdapter)memberFHLFramesMap.get(member.getGuid());
                        com.renvonix.ui.directX.FrameAdapter extentFrame = (com.renvonix.ui.directX.FrameAdapter)memberFHLExtentFramesMap.get(member.getGuid());
                        if (memberFrame == null)
                        {
                            memberFrame = getCanvas().newFrameAdapter();
                            com.renvonix.geometry.TransformXYZ[] transforms = (new com.renvonix.geometry.TransformXYZ[2]);
                            transforms[0] = ident.getTransform();
                            transforms[1] = t;
                            com.renvonix.geometry.TransformXYZ totalTransform = com.renvonix.geometry.TransformXYZ.newConcatenation(transforms);
                            memberFrame.setTransform(totalTransform);
                            memberFHLFramesMap.add(member.getGuid(), memberFrame);
                            extentFrame = getCanvas().newFrameAdapter();
                            extentFrame.setTransform(totalTransform);
                            memberFHLExtentFramesMap.add(member.getGuid(), extentFrame);
                        }
                        long partTopCount = cpiw.getTopologyCount();
                        // In the assembly path, edges and extents are added only when the
                        // configured wrapper has an edge set frame. The part path adds them
                        // without this check.
                        if (cpiw.getEdgesSetFrame() != null)
                        {
                            if (partTopCount < DrawingSceneBuilder.PART_USE_BOX_SIZE_THRESHOLD)
                            {
                                memberFrame.addVisualFrame(cpiw.getEdgesSetFrame());
                            }
                            extentFrame.addVisualFrame(cpiw.getExtentSetFrame());
                        }
                        com.renvonix.drawing.ui.OrientedPartInstanceIdentifier opIdent = new com.renvonix.drawing.ui.OrientedPartInstanceIdentifier(member, view);
                        DrawingSceneBuilder.OrientedPartInstanceWrapper opiw = (DrawingSceneBuilder.OrientedPartInstanceWrapper)getCanvas().findVisualForObject(opIdent);
                        if (opiw == null)
                        {
                            opiw = (DrawingSceneBuilder.OrientedPartInstanceWrapper)getCanvas().newFrameForObject(opIdent);
                        }
                        clippingWrapper1.addOrientedPartInstanceWrapper(opiw);
                        if (clippingWrapper2 != null)
                        {
                            clippingWrapper2.addOrientedPartInstanceWrapper(opiw);
                        }
                        opiw.updateState(true, null, true);
                        com.renvonix.ui.directX.FrameAdapter tangentFrame = opiw.getTangentEdgeSet();
                        if (tangentFrame != null && partTopCount < DrawingSceneBuilder.PART_USE_BOX_SIZE_THRESHOLD)
                        {
                            memberFrame.addVisualFrame(tangentFrame);
                        }
                        if (opiw.getSilhouetteEdgeSet() != null && partTopCount < DrawingSceneBuilder.PART_USE_BOX_SIZE_THRESHOLD)
                        {
                            memberFrame.addVisualFrame(opiw.getSilhouetteEdgeSet());
                        }
                        iter.advance();
                    }
                }
                finally
                {
                    if (showBusyBody)
                    {
                        com.renvonix.utils.BusyBodyManager.stop(busyBodyContextObject);
                    }
                }
            }
            private void fillMemberSegmentsMap(com.fenvovio.jgl.HashMap memberSegmentsMap, com.fenvovio.jgl.Sequence segments)
            {
                com.fenvovio.jgl.ForwardIterator iter = segments.start();
                while (!iter.atEnd())
                {
                    com.renvonix.drawing.IProjectedSegment segment = (com.renvonix.drawing.IProjectedSegment)iter.nextElement();
                }
            }
            public virtual com.renvonix.ui.directX.FrameAdapter getAnnotationSetFrame()
            {
                return annotationSetFrame;
            }
            public virtual com.renvonix.ui.directX.FrameAdapter getUnscaledFrame()
            {
                return unscaledFrame;
            }
            /// <summary>
            /// For a projected view, the frame comes from memberSegmentsFramesMap. A null Guid
            /// returns the first frame in the map's iteration order, or null when the map is empty.
            /// For other views, a null Guid means Guid.NULL_GUID, the single-part key. useBoxes
            /// selects the extent frame. Otherwise the edge frame is returned, falling back to the
            /// extent frame when the edge frame holds no visual frames, as with parts over the
            /// topology threshold.
            /// </summary>
            [JavaFlags(0)]
            public virtual com.renvonix.ui.directX.FrameAdapter getMemberSegmentsSetFrame(com.renvonix.utils.Guid memberGuid, bool useBoxes)
            {
                object result = null;
                if (view.getIsProjected())
                {
                    if (memberGuid != null)
                    {
                        result = memberSegmentsFramesMap.get(memberGuid);
                    }
                    else if (memberSegmentsFramesMap.size() > 0)
                    {
                        result = ((com.renvonix.ui.directX.FrameAdapter)memberSegmentsFramesMap.begin().value());
                    }
                }
                else
                {
                    if (memberGuid == null)
                    {
                        memberGuid = com.renvonix.utils.Guid.NULL_GUID;
                    }
                    if (useBoxes)
                    {
                        result = memberFHLExtentFramesMap.get(memberGuid);
                    }
                    else
                    {
                        result = memberFHLFramesMap.get(memberGuid);
                        if (result != null)
                        {
                            com.fenvovio.jgl.HashSet frameContents = ((com.renvonix.ui.directX.FrameAdapter)result).getVisualFrames();
                            if (frameContents == null || frameContents.size() < 1)
                            {
                                result = memberFHLExtentFramesMap.get(memberGuid);
                            }
                        }
                    }
                }
                return (com.renvonix.ui.directX.FrameAdapter)result;
            }
            [JavaFlags(0)]
            public virtual com.renvonix.ui.directX.FrameAdapter getUnStyledEdges()
            {
                return unStyledVisibleEdgeSetFrame;
            }
            [JavaFlags(0)]
            public virtual com.renvonix.ui.directX.FrameAdapter getExtentsFrame()
            {
                return extentsFrame;
            }
        }
    }
}
