/*
 * Shows an enlarged, clipped region of a reference view; a DetailViewAnnotation placed on the
 * sheet outlines that region. The clipping figure is the annotation mapped back into the reference
 * view's coordinates. Projection copies the reference's edges and vertices when
 * isCopyOfReferenceView finds matching display settings. Otherwise it projects again, through the
 * reference or through SectionView helpers that use this view's section-body map and container.
 * Hatches are built lazily: refreshHatch only clears currentHatchesValid, and makeHatch rebuilds
 * them the next time getHatches runs. Edge extents are the annotation's sheet extents, scaled by
 * this view's scale relative to the reference's.
 */
namespace com.renvonix.drawing.server {
    using com.renvonix.design.server;
    using com.renvonix.design;
    using com.renvonix.topology;
    using com.renvonix.engineering;
    using com.renvonix.geometry;
    using com.renvonix.topology.server;
    using com.renvonix.utils;
    using com.ms.wfc.util;
    using com.fenvovio.jgl;
    using java.lang;
    using System;
    using System.Runtime.CompilerServices;
    using com.ms.vjsharp.cor;
    
    
    [JavaInterfaces("1;com/renvonix/drawing/IDetailView;")]
    public sealed class DetailView : com.renvonix.drawing.server.DependentView, com.renvonix.drawing.IDetailView {
        
        /// <summary>
        /// The annotation that outlines the detail region. getDetailViewAnnotation may replace it
        /// once, using pre50circle.
        /// </summary>
        private DetailViewAnnotation detailViewAnnotation;
        
        /// <summary>
        /// When set, getDetailViewAnnotation turns this figure into a new annotation and clears the
        /// field, so the conversion happens only once.
        /// </summary>
        private com.renvonix.geometry.FigureUV pre50circle;
        
        /// <summary>
        /// Being non-serialized, this flag holds false again after deserialization, so makeHatch
        /// rebuilds the hatches on its first use.
        /// </summary>
        [JavaFlags(130)]
        [NonSerialized()]
        private bool currentHatchesValid = false;
        
        /// <summary>
        /// Supplied through setSectionBodiesContainer and passed to the SectionView helpers.
        /// terminate releases it through the design and sets it to null.
        /// </summary>
        [JavaFlags(130)]
        [NonSerialized()]
        private com.renvonix.topology.server.TopologyContainer sectionBodiesContainer;
        
        /// <summary>
        /// Keys are member GUIDs. For an assembly that has no projection context,
        /// getProjectionBodies builds one projected body per key.
        /// </summary>
        [JavaFlags(130)]
        [NonSerialized()]
        private com.fenvovio.jgl.HashMap memberGuidToSectionBodyMap;
        
        /// <summary>
        /// The reference view itself is passed to the base as the plane producer, so this view's
        /// plane comes from the reference.
        /// </summary>
        public DetailView(com.renvonix.drawing.server.DrawingView referenceView, com.renvonix.engineering.DetailingOptions detailingOptions, DetailViewAnnotation detailViewAnnotation, com.renvonix.geometry.PointUV viewOrigin, com.renvonix.geometry.IPlaneProducerXYZ viewPlane, int activeConfigurationID, double scaleNumerator, double scaleDenominator, string viewTitle, bool showHiddenLines, bool showTangentEdges, bool showWithPerspective, bool showViewTitle, bool showExploded, bool showAsFlatPattern, bool showScale) : 
                base(referenceView, detailingOptions, viewOrigin, referenceView, activeConfigurationID, scaleNumerator, scaleDenominator, viewTitle, showHiddenLines, showTangentEdges, showWithPerspective, showViewTitle, showExploded, showAsFlatPattern, showScale) {
            this.memberGuidToSectionBodyMap = new com.fenvovio.jgl.HashMap();
            this.detailViewAnnotation = detailViewAnnotation;
        }
        
        /// <summary>
        /// The hatch is marked stale before rescaling, so the next getHatches rebuilds it. Block
        /// extents are updated after the base has applied the new scale.
        /// </summary>
        public override void applyScale(double scaleDenominator, double scaleNumerator) {
            this.refreshHatch();
            base.applyScale(scaleDenominator, scaleNumerator);
            this.updateBlockDefinitionExtents();
        }
        
        /// <summary>
        /// A detail view can neither be broken nor be offset together with its parent view.
        /// </summary>
        public override bool canBreakView() {
            return false;
        }
        
        public override bool canOffsetWithParent() {
            return false;
        }
        
        public override com.renvonix.geometry.FigureUV getClippingFigure() {
            // The annotation lies in sheet coordinates. Inverting the reference's viewToSheet maps
            // it into the reference view's coordinates, which is where clipping happens.
            return this.getDetailViewAnnotation().getTransformedFigure(this.getReferenceView().viewToSheet().invert());
        }
        
        public override com.fenvovio.jgl.Sequence getDecoratingFigures() {
            com.renvonix.geometry.FigureUV clippingFigure = this.getClippingFigure();
            // Gives a one-element array holding the clipping figure, or null when there is no
            // figure.
            return ((clippingFigure != null) ? new com.fenvovio.jgl.Array(1, clippingFigure) : null);
        }
        
        public override com.renvonix.topology.ISolidBody getDesignSolidBody(com.renvonix.utils.Guid memberGuid) {
            return this.getDesignSolidBody(memberGuid, false);
        }
        
        public override com.renvonix.topology.ISolidBody getDesignSolidBody(com.renvonix.utils.Guid memberGuid, bool includeSuppressedInclusions) {
            com.renvonix.topology.ISolidBody getDesignSolidBody;
            // Under a section reference the body is the projected section body, and
            // includeSuppressedInclusions plays no part in that branch.
            if ((this.getReferenceView() as SectionView) != null) {
                getDesignSolidBody = this.getProjectedSolidBody(memberGuid);
            }
            else {
                getDesignSolidBody = base.getDesignSolidBody(memberGuid, includeSuppressedInclusions);
            }
            return getDesignSolidBody;
        }
        
        public override com.fenvovio.jgl.Sequence getHatches() {
            // Brings the hatches up to date first, because refreshHatch may have marked them
            // stale.
            this.makeHatch();
            com.fenvovio.jgl.Array hatches = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence instancePropertyAdapters = this.getInstancePropertyAdapters();
            // There are three sources of hatches. For an assembly, each
            // PartInstancePropertyAdapter in the adapter map supplies its hatch. Otherwise each
            // adapter in the adapter sequence supplies its hatch. With no adapters, the root hatch
            // is used.
            if ((this.getDesign() as com.renvonix.design.server.DesignAssembly) != null) {
                com.fenvovio.jgl.HashMap instancePropertyAdapterMap = this.getInstancePropertyAdapterMap();
                java.util.Enumeration elements;
                elements = instancePropertyAdapterMap.elements();
                while (elements.hasMoreElements()) {
                    DesignInstancePropertyAdapter next = ((DesignInstancePropertyAdapter)(elements.nextElement()));
                    if ((next as PartInstancePropertyAdapter) != null) {
                        Hatch onlyHatch = next.getHatch();
                        if (((onlyHatch != null) && (onlyHatch.getFigure() != null))) {
                            // Each Hatch object that is returned has its offset set in place to
                            // this view's projected world origin, so the stored hatch is changed
                            // by this call.
                            onlyHatch.setFigureOffset(this.getProjectedWorldOrigin());
                            hatches.add(onlyHatch);
                        }
                    }
                }
            }
            else {
                if (((instancePropertyAdapters != null) && (instancePropertyAdapters.size() > 0))) {
                    com.fenvovio.jgl.ForwardIterator iterator;
                    iterator = instancePropertyAdapters.start();
                    while (!iterator.atEnd()) {
                        DesignInstancePropertyAdapter adapter = ((DesignInstancePropertyAdapter)(iterator.nextElement()));
                        Hatch hatchToAdd = adapter.getHatch();
                        if (((hatchToAdd != null) && (hatchToAdd.getFigure() != null))) {
                            hatchToAdd.setFigureOffset(this.getProjectedWorldOrigin());
                            hatches.add(hatchToAdd);
                        }
                    }
                }
                else {
                    Hatch rootHatch = this.getRootHatch();
                    // The root hatch is tested for a hatch pattern, while adapter hatches are
                    // tested for a figure.
                    if (((rootHatch != null) && (rootHatch.getHatchPattern() != null))) {
                        rootHatch.setFigureOffset(this.getProjectedWorldOrigin());
                        hatches.add(rootHatch);
                    }
                }
            }
            return hatches;
        }
        
        public override com.renvonix.topology.ISolidBody getProjectedSolidBody(com.renvonix.utils.Guid memberGuid) {
            com.renvonix.topology.ISolidBody getProjectedSolidBody;
            if ((this.getReferenceView() as SectionView) != null) {
                // When the display settings match, the reference's own projected body is reused.
                // Otherwise SectionView derives the body using this view's map and container.
                if (this.isCopyOfReferenceView()) {
                    getProjectedSolidBody = this.getReferenceViewLocal().getProjectedSolidBody(memberGuid);
                }
                else {
                    getProjectedSolidBody = SectionView.getSectionProjectionBody(memberGuid, this, this.memberGuidToSectionBodyMap, this.sectionBodiesContainer, ((SectionView)(this.getReferenceView())));
                }
            }
            else {
                getProjectedSolidBody = base.getProjectedSolidBody(memberGuid);
            }
            return getProjectedSolidBody;
        }
        
        [JavaFlags(4)]
        public override com.fenvovio.jgl.Sequence getProjectionBodies() {
            com.fenvovio.jgl.Sequence getProjectionBodies;
            // When the settings match, the reference's projection bodies are returned. The
            // sequence comes from the reference and is not copied.
            if (this.isCopyOfReferenceView()) {
                getProjectionBodies = this.getReferenceViewLocal().getProjectionBodies();
            }
            else {
                com.fenvovio.jgl.Array projectionBodies;
                projectionBodies = new com.fenvovio.jgl.Array();
                com.renvonix.topology.server.ProjectionContext projectionContext = this.getProjectionContext();
                // A projection context that already holds bodies takes precedence over building a
                // new list.
                if (((projectionContext != null) && (projectionContext.getProjectionBodies() != null))) {
                    getProjectionBodies = this.getProjectionContext().getProjectionBodies();
                }
                else {
                    if ((this.getDesign() as com.renvonix.design.IDesignPart) != null) {
                        // A part has a single body, requested under NULL_GUID.
                        projectionBodies.add(this.getProjectedSolidBody(com.renvonix.utils.Guid.NULL_GUID));
                    }
                    else {
                        projectionBodies = new com.fenvovio.jgl.Array();
                        java.util.Enumeration ids;
                        // For an assembly, one body is built for each GUID key in the section-body
                        // map, so an empty map gives an empty array.
                        ids = this.memberGuidToSectionBodyMap.keys();
                        while (ids.hasMoreElements()) {
                            com.renvonix.utils.Guid guid = ((com.renvonix.utils.Guid)(ids.nextElement()));
                            projectionBodies.add(this.getProjectedSolidBody(guid));
                        }
                    }
                    getProjectionBodies = projectionBodies;
                }
            }
            return getProjectionBodies;
        }
        
        public override com.fenvovio.jgl.Sequence getTransformedClipperSet() {
            com.fenvovio.jgl.Array clipSet;
            clipSet = new com.fenvovio.jgl.Array();
            // The result lists this view's own clippers first, followed by the reference's
            // clippers.
            com.fenvovio.jgl.ForwardIterator clipIterator = base.getTransformedClipperSet().start();
            while (clipIterator.hasMoreElements()) {
                clipSet.add(clipIterator.nextElement());
            }
            clipIterator = this.getReferenceView().getTransformedClipperSet().start();
            while (clipIterator.hasMoreElements()) {
                clipSet.add(clipIterator.nextElement());
            }
            return clipSet;
        }
        
        public override int getNumberClippingBodies() {
            int numClippingBodies1 = this.getReferenceView().getNumberClippingBodies();
            int getNumberClippingBodies;
            // The reference's count is used only when it is above one. Example: a reference count
            // of 3 gives 3, while a count of 1 falls back to the base count.
            if ((numClippingBodies1 > 1)) {
                getNumberClippingBodies = numClippingBodies1;
            }
            else {
                getNumberClippingBodies = base.getNumberClippingBodies();
            }
            return getNumberClippingBodies;
        }
        
        public override com.renvonix.drawing.BrokenViewAnnotation getBrokenViewAnnotationForClipping() {
            return ((DrawingView)this.getReferenceView()).getBrokenViewAnnotationForClipping();
        }
        
        public override com.renvonix.engineering.Annotation getViewDefinitionAnnotation() {
            return this.getDetailViewAnnotation();
        }
        
        public override com.renvonix.engineering.IAnnotationHolder getIFigureProducerHolder() {
            // The annotation holder is looked up on the reference view, keyed by this view's
            // annotation.
            return this.getReferenceViewLocal().getAnnotationHolder(this.getDetailViewAnnotation());
        }
        
        private bool isCopyOfReferenceView() {
            com.renvonix.drawing.server.DrawingView reference = this.getReferenceViewLocal();
            // Only hidden members, perspective, hidden lines and tangent edges are compared. A
            // detail view at a different scale still counts as a copy when these four match.
            int settingsMatch = ((this.getHiddenMembers().Equals(reference.getHiddenMembers()) && (this.showWithPerspective() == reference.showWithPerspective())) && (this.showHiddenLines() == reference.showHiddenLines())) && (this.showTangentEdges() == reference.showTangentEdges()) ? (1) : (0);
            return settingsMatch != 0;
        }
        
        public void refreshHatch() {
            // Only the flag is cleared here; the hatch itself is rebuilt by makeHatch on the next
            // getHatches call.
            this.currentHatchesValid = false;
        }
        
        public void setDetailViewAnnotation(DetailViewAnnotation detailViewAnnotation) {
            // A new region changes both the hatch clipping and the extents, so both are
            // recomputed.
            this.detailViewAnnotation = detailViewAnnotation;
            this.refreshHatch();
            this.setupExtents();
        }
        
        public void setPre50circle(com.renvonix.geometry.FigureUV pre50circle) {
            this.pre50circle = pre50circle;
        }
        
        [JavaFlags(4)]
        public void setSectionBodiesContainer(com.renvonix.topology.server.TopologyContainer value) {
            this.sectionBodiesContainer = value;
        }
        
        [JavaFlags(4)]
        public override com.renvonix.geometry.ExtentUV calculateEdgeExtents() {
            // The figure is copied so that the transform does not change the one derived from the
            // annotation. Applying viewToSheet returns the figure to sheet space.
            com.renvonix.geometry.FigureUV drawingViewClipFigure = this.getClippingFigure().copy();
            drawingViewClipFigure.applyTransform(this.getReferenceView().viewToSheet());
            if (this.getProjectedWorldOrigin() == null) {
                // Without a projected origin of its own, this view takes the reference's origin.
                // scaleEdgeExtents offsets by that origin.
                this.setProjectedWorldOriginOnly(this.getReferenceView().getProjectedWorldOrigin());
            }
            com.renvonix.geometry.ExtentUV figureEdgeExtents = drawingViewClipFigure.getExtents();
            // A figure without extents yields EMPTY_UV, so the offset and scale steps that follow
            // still have a value to work on.
            figureEdgeExtents = ((figureEdgeExtents == null) ? (com.renvonix.geometry.ExtentUV.EMPTY_UV) : (figureEdgeExtents));
            // Offsetting by the negated reference origin makes the extents relative to that origin
            // before they are scaled.
            figureEdgeExtents = figureEdgeExtents.offset(this.getReferenceView().getProjectedWorldOrigin().scale(-1));
            // scaleEdgeExtents reads this stored value, so calculateEdgeExtents must run before
            // it.
            this.tempEdgeExtents = figureEdgeExtents;
            return this.scaleEdgeExtents();
        }
        
        [JavaFlags(4)]
        public override com.renvonix.geometry.ExtentUV scaleEdgeExtents() {
            com.renvonix.geometry.ExtentUV figureEdgeExtents = com.renvonix.geometry.ExtentUV.EMPTY_UV;
            // The ratio compares this view's scale with the reference's. Example: a detail at 2.0
            // over a reference at 0.5 gives 4, so the stored extents become four times larger and
            // are then placed at this view's origin.
            double unitAdjustRatio = this.getDesignUnitAdjustedScale() / this.getReferenceView().getDesignUnitAdjustedScale();
            figureEdgeExtents = this.tempEdgeExtents.scale(unitAdjustRatio);
            figureEdgeExtents = figureEdgeExtents.offset(this.getProjectedWorldOrigin());
            return figureEdgeExtents;
        }
        
        [JavaFlags(4)]
        public override void createHatch() {
            this.refreshHatch();
        }
        
        [JavaFlags(20)]
        public override sealed com.renvonix.drawing.server.DrawingView.DesignProjectionData doDesignProjection(com.fenvovio.jgl.Sequence hiddenMembers, bool inSeparateThread, bool projectView, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject) {
            com.renvonix.drawing.server.DrawingView.DesignProjectionData theData;
            // When projectView is false, the result is an empty DesignProjectionData, and the
            // silhouette edge map is still cleared.
            if (!(projectView)) {
                theData = new com.renvonix.drawing.server.DrawingView.DesignProjectionData();
                this.memberToProjectedSilhouetteEdgesMap.clear();
            }
            else {
                this.memberToProjectedSilhouetteEdgesMap.clear();
                com.renvonix.drawing.server.DrawingView remoteReference = this.getReferenceViewLocal();
                // Copying is done only when the display settings match and the reference is itself
                // already projected.
                if ((this.isCopyOfReferenceView() && (remoteReference.getIsProjected() == projectView))) {
                    com.fenvovio.jgl.Array newEdgeSequence;
                    newEdgeSequence = new com.fenvovio.jgl.Array();
                    java.util.Enumeration edges1;
                    edges1 = remoteReference.getProjectedEdges().elements();
                    while (edges1.hasMoreElements()) {
                        // Each edge is copied and pointed at this view, so the copies belong to
                        // this view rather than to the reference.
                        ProjectedEdge edge = ((ProjectedEdge)(edges1.nextElement())).copy();
                        edge.setDrawingView(this);
                        newEdgeSequence.add(edge);
                    }
                    // trimToSize shrinks the array's capacity to its element count, because this
                    // sequence is kept.
                    newEdgeSequence.trimToSize();
                    com.fenvovio.jgl.Array newVertexSequence;
                    newVertexSequence = new com.fenvovio.jgl.Array();
                    java.util.Enumeration vertices;
                    vertices = remoteReference.getProjectedVertices().elements();
                    while (vertices.hasMoreElements()) {
                        ProjectedVertex vertex = ((ProjectedVertex)(vertices.nextElement())).copy();
                        com.renvonix.drawing.IProjectedEdge vertexEdge = vertex.getProjectedEdge();
                        if ((vertexEdge != null)) {
                            bool foundEdge = false;
                            java.util.Enumeration projectedEdges;
                            projectedEdges = newEdgeSequence.start();
                            // Each copied vertex is linked again to the first copied edge that
                            // equals its edge. A vertex with no matching edge keeps the edge that
                            // came with its copy.
                            while (((!(foundEdge) && projectedEdges.hasMoreElements()))) {
                                ProjectedEdge newEdge = ((ProjectedEdge)(projectedEdges.nextElement()));
                                if (vertexEdge.Equals(newEdge)) {
                                    vertex.setProjectedEdge(newEdge);
                                    foundEdge = true;
                                }
                            }
                        }
                        newVertexSequence.add(vertex);
                    }
                    newVertexSequence.trimToSize();
                    // The reference's projection context is reused together with the copied edges
                    // and vertices.
                    theData = com.renvonix.drawing.server.DrawingView.DesignProjectionData.newInstance(remoteReference.getProjectionContext(), newEdgeSequence, newVertexSequence);
                }
                else {
                    if ((remoteReference as SectionView) == null) {
                        // A non-section reference projects the design again, using this view's
                        // perspective, hidden-line and tangent-edge flags.
                        theData = remoteReference.doDesignProjection(hiddenMembers, this.showWithPerspective(), this.showHiddenLines(), this.showTangentEdges(), inSeparateThread, projectView, busyBodyContextObject);
                    }
                    else {
                        com.renvonix.drawing.server.SectionView sectionRef = ((com.renvonix.drawing.server.SectionView)(remoteReference));
                        // A section reference goes through the static SectionView helper, which is
                        // given this view's section-body map and container.
                        theData = com.renvonix.drawing.server.SectionView.doDesignProjection(this, hiddenMembers, this.memberGuidToSectionBodyMap, this.sectionBodiesContainer, sectionRef, this.showWithPerspective(), this.showHiddenLines(), this.showTangentEdges(), inSeparateThread, projectView, busyBodyContextObject);
                    }
                }
            }
            return theData;
        }
        
        [JavaFlags(4)]
        public override void removeHatch() {
        }
        
        [JavaFlags(4)]
        public override void setupExtents() {
            // The default also recalculates edge extents.
            this.setupExtents(true);
        }
        
        [JavaFlags(4)]
        public override void setupExtents(bool calculateEdgeExtents) {
            // The origin must be set before updateEdgeExtents, because scaling the extents offsets
            // them by it.
            if (this.getProjectedWorldOrigin() == null) {
                this.setProjectedWorldOriginOnly(this.getReferenceView().getProjectedWorldOrigin());
            }
            this.updateEdgeExtents(calculateEdgeExtents);
            this.updateDecoratorPrimitives(true);
            this.updateBlockDefinitionExtents();
        }
        
        [JavaFlags(4)]
        public override bool supportsHatch() {
            return true;
        }
        
        public override void terminate() {
            // The section bodies are released through the design only when both the design and the
            // container exist. The map is cleared in either case before the base terminates.
            com.renvonix.design.IDesign design = this.getExistingDesignNoChecks();
            if (((design != null) && (this.sectionBodiesContainer != null))) {
                ((com.renvonix.design.server.Design)(design)).clearSectionBodies(this.sectionBodiesContainer, this.memberGuidToSectionBodyMap);
                this.sectionBodiesContainer = null;
            }
            this.memberGuidToSectionBodyMap.clear();
            base.terminate();
        }
        
        private DetailViewAnnotation getDetailViewAnnotation() {
            // The conversion needs a design, because the workspace options are read from it.
            // Without a design, the current annotation is returned unchanged.
            if (((this.pre50circle != null) && (this.getDesign() != null))) {
                com.renvonix.geometry.FigureUV oldCircle = this.pre50circle;
                // The stored figure itself is moved into sheet coordinates, rather than a copy of
                // it.
                oldCircle.applyTransform(this.getReferenceViewLocal().viewToSheet());
                // The new annotation wraps the converted figure, with a 45 degree angle and the
                // title "Old Detail View".
                this.detailViewAnnotation = new DetailViewAnnotation(this.getWorkspace().getAnnotationOptions(), this.getWorkspace().getDetailingOptions(), new com.renvonix.engineering.EntityHeaderProperties(0, null), oldCircle, com.renvonix.geometry.AngleUV.fromDegrees(45), "Old Detail View");
                this.pre50circle = null;
            }
            return this.detailViewAnnotation;
        }
        
        private void makeHatch() {
            bool hatchIsValid = true;
            // Returns at once while the hatches are still valid, so repeated getHatches calls do
            // no rebuilding.
            if ((this.currentHatchesValid == hatchIsValid)) {
                return;
            }
            // The flag is set before any building. A reference that is not a SectionView therefore
            // leaves the hatches as they are and still counts as valid.
            this.currentHatchesValid = true;
            com.renvonix.drawing.IDrawingView reference = this.getReferenceView();
            if ((reference as SectionView) != null) {
                double myScale = this.getScale();
                com.renvonix.drawing.server.SectionView parent = ((com.renvonix.drawing.server.SectionView)(reference));
                if ((this.getDesign() as com.renvonix.design.server.DesignAssembly) != null) {
                    com.renvonix.design.server.DesignAssembly assy = ((com.renvonix.design.server.DesignAssembly)(this.getDesign()));
                    // For an assembly, the per-member adapters are updated instead of a single
                    // root hatch being built.
                    this.updateDesignInstancePropertyAdapters(assy);
                }
                else {
                    Hatch parentHatch = parent.getRootHatch();
                    Hatch thisHatch = null;
                    // For a part, a new Hatch is built from the section's root hatch and given a
                    // figure clipped to this view's region, then stored as this view's root hatch.
                    thisHatch = new Hatch(parentHatch);
                    // The clipping figure is copied before being used for clipping.
                    com.renvonix.geometry.FigureUV clip = this.getClippingFigure().copy();
                    com.renvonix.geometry.CompositeFigureUV clippedFigure = this.clipHatchFigureToDetailView(clip, parentHatch.getFigure());
                    thisHatch.setFigure(clippedFigure);
                    this.setRootHatch(thisHatch);
                }
            }
        }
        
        private com.renvonix.geometry.CompositeFigureUV clipHatchFigureToDetailView(com.renvonix.geometry.FigureUV clippingFigure, com.renvonix.geometry.CompositeFigureUV oldHatchFigure) {
            // Each component of the old figure is clipped against the region, and every resulting
            // piece is gathered into one new composite. A null figure gives an empty composite.
            com.renvonix.geometry.CompositeFigureUV newHatchFigure = new com.renvonix.geometry.CompositeFigureUV();
            if ((oldHatchFigure != null)) {
                com.fenvovio.jgl.Sequence components = oldHatchFigure.getFigures();
                java.util.Enumeration edges1;
                edges1 = components.start();
                while (edges1.hasMoreElements()) {
                    com.renvonix.geometry.FigureUV component = ((com.renvonix.geometry.FigureUV)(edges1.nextElement()));
                    // One component may give several pieces, and may also give none if it lies
                    // wholly outside the region.
                    com.renvonix.geometry.CompositeFigureUV clippedFigures = com.renvonix.geometry.FigureUV.clipFigureMeshes(clippingFigure, component);
                    com.fenvovio.jgl.Sequence clippedSequence = clippedFigures.getFigures();
                    java.util.Enumeration elements;
                    elements = clippedSequence.elements();
                    while (elements.hasMoreElements()) {
                        com.renvonix.geometry.CompositeFigureUV fig = ((com.renvonix.geometry.CompositeFigureUV)(elements.nextElement()));
                        newHatchFigure.addFigure(fig);
                    }
                }
            }
            return newHatchFigure;
        }
    }
}
