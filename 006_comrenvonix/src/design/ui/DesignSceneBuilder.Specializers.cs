/*
 * Supplies the scene pieces that turn design objects into drawable frames. Specializers nested in
 * DesignSceneBuilder set a frame's pen width and add a wire mesh for a cosmetic thread, a sketch
 * or a 3D sketch when history position and suppression allow. They then apply the builder's
 * current design transform and may consume a busy-body key at the end. TopologyFrameBuilder
 * registers sponsors on the canvas so that solid bodies, time-stamped edges and time-stamped faces
 * get wrappers or mesh adapters, with mesh IDs chosen by kind and by the drawing flag. Its
 * per-body methods look up the body's SolidBodyWrapper and delegate to it, locking root-session
 * model updates around state updates and consolidation when a design context is given.
 */
using System;
using System.Windows.Forms;

using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.ui.directX;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using com.renvonix.design.client;

namespace com.renvonix.design.ui
{
    public sealed partial class DesignSceneBuilder : SceneBuilder
    {
        public partial class TaggedFieldSponsor : FactorySponsor
        {
            public partial class DecalTaggedFieldAdapter : TaggedFieldAdapter
            {
                /// <summary>
                /// The sponsor passed in at construction; canvas, definition and frame are handed
                /// to the base TaggedFieldAdapter instead.
                /// </summary>
                private DesignSceneBuilder.TaggedFieldSponsor sponsor;

                public DecalTaggedFieldAdapter(DesignSceneBuilder.TaggedFieldSponsor sponsor, GeometryCanvas canvas, ITaggedFieldDefinition definition, FrameAdapter frame)
                    : base(canvas, definition, frame)
                {
                    this.sponsor = sponsor;
                }
            }
        }

        /// <summary>
        /// Draws an external cosmetic thread operation: fixed pen width 2, one wire mesh for its
        /// display figure, placed by the builder's current design transform.
        /// </summary>
        public class CosmeticThreadSpecializer : FrameSpecializer
        {
            private DesignSceneBuilder builder;

            public override void initialize(FrameAdapter frame, Object obj)
            {
                frame.setPenWidth(2);
                // The cast assumes obj is an IExternalCosmeticThreadOperation; any other object
                // throws InvalidCastException here.
                IExternalCosmeticThreadOperation iExternalCosmeticThreadOperation = (IExternalCosmeticThreadOperation)obj;
                
                FigureXYZ displayFigure = iExternalCosmeticThreadOperation.getDisplayFigure();
                
                // An operation with no display figure gets no mesh, but update below still sets
                // the transform.
                if (displayFigure != null)
                {
                    MeshAdapter meshAdapter = frame.newWireMesh(displayFigure);
                    meshAdapter.setID(DesignSceneBuilder.SKETCH_MESH_PRIORITY);
                }

                update(frame, obj);
            }
            public override bool mustReInitialize(Object obj)
            {
                return true;
            }
            public override void update(FrameAdapter frame, Object obj)
            {
                // Reads currentDesignTransform at call time, so each update picks up whatever
                // transform the builder holds then.
                frame.setTransform(this.builder.currentDesignTransform);
            }
            public CosmeticThreadSpecializer(DesignSceneBuilder builder)
            {
                this.builder = builder;
            }
        }
        /// <summary>
        /// Draws a 2D sketch on its plane, deciding from the operation's state and the history
        /// position given at construction whether the figure and its tagged text appear. All
        /// settings are fixed at construction, so one instance serves a single history position.
        /// </summary>
        public class SketchSpecializer : FrameSpecializer
        {
            private DesignSceneBuilder builder;
            private int penWidth;
            /// <summary>
            /// When true, initialize does not hide the tagged text of the builder's hidden sketch.
            /// </summary>
            private bool keepHiddenSketchTags;
            /// <summary>
            /// States in history order; a state's index here is compared with currentHistoryIndex
            /// to decide whether a figure is drawn.
            /// </summary>
            private Sequence historyStates;
            private int currentHistoryIndex;
            /// <summary>
            /// Doubled before being applied to the figure copy, e.g. 12 becomes 24.
            /// </summary>
            private int segmentCount;
            /// <summary>
            /// When set, busyBodyKey is consumed at the end of initialize whether or not anything
            /// was drawn.
            /// </summary>
            private bool consumeBusyBody;
            private IBusyBodyContextObject busyBodyKey;

            public override void initialize(FrameAdapter frame, Object obj)
            {
                frame.setPenWidth(this.penWidth);
                IDesignSketch iDesignSketch = (IDesignSketch)obj;
                
                Sequence taggedFieldDefinitions = iDesignSketch.getTaggedFieldDefinitions();

                // Tags are hidden first for every sketch except, with keepHiddenSketchTags set,
                // the builder's hidden sketch; only drawn sketches show them again below, so a
                // skipped sketch keeps its tags hidden.
                if (!this.keepHiddenSketchTags || !iDesignSketch.Equals(this.builder.hiddenSketch))
                    this.builder.hideTaggedText(taggedFieldDefinitions);

                IDesignOperation designOperation = iDesignSketch.getOperation();
                IDesignState designhistoryState = designOperation.getState();
                     
	             // A define-sketch operation is drawn only if its state is applied and not past
	             // the history position; other operations are drawn while being edited or when not
	             // past it. Example: with currentHistoryIndex 4, an applied define-sketch state at
	             // index 3 is drawn and one at index 5 is not; another operation at index 5 is
	             // drawn only while being edited.
	             bool drawFigure = designOperation is IDefineSketchOperation ? 
                     designhistoryState.isApplied() && this.historyStates.indexOf(designhistoryState) <= this.currentHistoryIndex : 
                     designOperation.isCurrentlyEditing() || this.historyStates.indexOf(designhistoryState) <= this.currentHistoryIndex;

                bool OperationSuppressed = designOperation.getState().isSuppressed();
                // A figure that passes the history test is still skipped when it is the builder's
                // hidden sketch or its operation state is suppressed.
                if (
                    drawFigure &&
                    !iDesignSketch.Equals(this.builder.hiddenSketch) &&
                    !OperationSuppressed
                    )
                {
                    FigureUV figure = iDesignSketch.getFigure();
                    
                    if (figure != null)
                    {
                        // The segment count is set on a copy rather than on the figure returned by
                        // the sketch.
                        FigureUV copiedFigure = figure.copy();
                        copiedFigure.setSegmentCount(2 * this.segmentCount);
                        
                        MeshAdapter meshAdapter = frame.newWireMesh(copiedFigure);
                        meshAdapter.setID(DesignSceneBuilder.SKETCH_MESH_PRIORITY);
                    }
                    
                    // update runs only on this drawn path, so a skipped sketch's frame gets
                    // neither mesh nor transform.
                    update(frame, obj);
                    this.builder.showTaggedText(taggedFieldDefinitions, frame);
                }

                if (this.consumeBusyBody)
                    BusyBodyManager.consume(this.busyBodyKey);
            }
            public override bool mustReInitialize(Object obj)
            {
                return true;
            }
            public override void update(FrameAdapter frame, Object obj)
            {
                // The cast assumes obj is an IDesignSketch, as in initialize.
                PlaneXYZ designPlane = ((IDesignSketch)obj).getPlane();

                // Combines the sketch plane's transform with the builder's current design
                // transform, in that order in the array, so the UV figure is placed through its
                // plane.
                frame.setTransform(TransformXYZ.newConcatenation(new TransformXYZ[] { designPlane.asTransform(), this.builder.currentDesignTransform }));
            }
            public SketchSpecializer(DesignSceneBuilder builder, int penWidth, bool keepHiddenSketchTags, Sequence historyStates, int currentHistoryIndex, int segmentCount, bool consumeBusyBody, IBusyBodyContextObject busyBodyKey)
            {
                this.builder = builder;
                this.penWidth = penWidth;
                this.keepHiddenSketchTags = keepHiddenSketchTags;
                this.historyStates = historyStates;
                this.currentHistoryIndex = currentHistoryIndex;
                this.segmentCount = segmentCount;
                this.consumeBusyBody = consumeBusyBody;
                this.busyBodyKey = busyBodyKey;
            }
        }

        /// <summary>
        /// Counterpart of SketchSpecializer for 3D sketches: the figure is already XYZ, so there is
        /// no plane transform, no segment-count change and no tagged-text handling, and the mesh
        /// uses SKETCHXYZ_MESH_PRIORITY.
        /// </summary>
        public class SketchXYZSpecializer : FrameSpecializer
        {
            private DesignSceneBuilder builder;
            private int penWidth;
            private Sequence historyStates;
            private int currentHistoryIndex;
            private bool consumeBusyBody;
            private IBusyBodyContextObject busyBodyKey;

            public override void initialize(FrameAdapter frame, Object obj)
            {
                frame.setPenWidth(this.penWidth);
                com.renvonix.design.sketchXYZ.IDesignSketchXYZ iDesignSketchXYZ = (com.renvonix.design.sketchXYZ.IDesignSketchXYZ)obj;

                IDesignOperation designOperation = iDesignSketchXYZ.getOperation();
                IDesignState designhistoryState = designOperation.getState();

                // Unlike the 2D case, an applied define-sketch operation is drawn regardless of
                // currentHistoryIndex; other operations use the same edit-or-history test.
                // Example: with currentHistoryIndex 2, an applied define-sketch state at index 7
                // is still drawn.
                bool drawFigure = designOperation is IDefineSketchOperation ?
                    designhistoryState.isApplied() : designOperation.isCurrentlyEditing() || this.historyStates.indexOf(designhistoryState) <= this.currentHistoryIndex;

                bool OperationSuppressed = designOperation.getState().isSuppressed();
                if (
                    drawFigure &&
                    !iDesignSketchXYZ.Equals(this.builder.hiddenSketch) &&
                    !OperationSuppressed
                    )
                {
                    FigureXYZ figureXYZ = iDesignSketchXYZ.getFigureXYZ();
                    
                    if (figureXYZ != null)
                    {
                        MeshAdapter meshAdapter = frame.newWireMesh(figureXYZ);
                        meshAdapter.setID(DesignSceneBuilder.SKETCHXYZ_MESH_PRIORITY);
                    }
                    
                    update(frame, obj);
                }

                if (consumeBusyBody)
                    BusyBodyManager.consume(busyBodyKey);
            }
            public override bool mustReInitialize(Object obj)
            {
                return true;
            }
            public override void update(FrameAdapter frame, Object obj)
            {
                // Only the design transform is applied; no plane is involved for XYZ figures.
                frame.setTransform(this.builder.currentDesignTransform);
            }
            public SketchXYZSpecializer(DesignSceneBuilder builder, int penWidth, Sequence historyStates, int currentHistoryIndex, bool consumeBusyBody, IBusyBodyContextObject busyBodyKey)
            {
                this.builder = builder;
                this.penWidth = penWidth;
                this.historyStates = historyStates;
                this.currentHistoryIndex = currentHistoryIndex;
                this.consumeBusyBody = consumeBusyBody;
                this.busyBodyKey = busyBodyKey;
            }
        }

        /// <summary>
        /// Gives the frame a fixed default mesh ID and refreshes it from its source, adding no
        /// geometry of its own.
        /// </summary>
        public class DefaultMeshSpecializer : FrameSpecializer
        {
            private DesignSceneBuilder builder;
            private int defaultMeshID;
            private bool consumeBusyBody;
            private IBusyBodyContextObject busyBodyKey;

            public override void initialize(FrameAdapter frame, Object obj)
            {
                frame.setDefaultMeshID(this.defaultMeshID);
                frame.updateSource();

                if (consumeBusyBody)
                    BusyBodyManager.consume(this.busyBodyKey);
            }
            public override bool mustReInitialize(Object obj)
            {
                return true;
            }
            public DefaultMeshSpecializer(DesignSceneBuilder builder, int defaultMeshID, bool consumeBusyBody, IBusyBodyContextObject busyBodyKey)
            {
                this.builder = builder;
                this.defaultMeshID = defaultMeshID;
                this.consumeBusyBody = consumeBusyBody;
                this.busyBodyKey = busyBodyKey;
            }
        }
    }
    /// <summary>
    /// Creates canvas visuals for solid bodies and their edges and faces, and offers per-body
    /// operations that all go through the body's SolidBodyWrapper.
    /// </summary>
    public class TopologyFrameBuilder : FrameBuilder
    {
        /// <summary>
        /// Fixed at construction; handed to every SolidBodyWrapper created and used by the edge and
        /// face sponsors to pick mesh IDs.
        /// </summary>
        private bool processForDrawing;

        public TopologyFrameBuilder(GeometryCanvas canvas, bool processForDrawing)
            : base(canvas)
        {
            this.processForDrawing = processForDrawing;
            // From here on the canvas holds sponsors for ISolidBody, TimeStampedEdge and
            // TimeStampedFace sources, each keeping a reference back to this builder.
            canvas.registerVisualSponsor(new SolidBodySponsor(this, java.lang.Class.FromType(typeof(ISolidBody))));
            canvas.registerVisualSponsor(new EdgeSponsor(this, java.lang.Class.FromType(typeof(TimeStampedTopology.TimeStampedEdge))));
            canvas.registerVisualSponsor(new FaceSponsor(this, java.lang.Class.FromType(typeof(TimeStampedTopology.TimeStampedFace))));
        }
        /// <summary>
        /// Ensures both the section body and its source body have visuals, adds a reference on the
        /// section body's wrapper and records the source body, which removeSolidBodyReference later
        /// returns.
        /// </summary>
        public virtual FrameAdapter addSectionBodyReference(ISolidBody sectionBody, ISolidBody sourceBody)
        {
            // The cast assumes the visual for an ISolidBody is the SolidBodyWrapper built by
            // SolidBodySponsor.
            SolidBodyWrapper solidBodyWrapper = (SolidBodyWrapper)getCanvas().forceVisualForObject(sectionBody);
            getCanvas().forceVisualForObject(sourceBody);

            solidBodyWrapper.addReference();
            solidBodyWrapper.setSourceBody(sourceBody);
            return solidBodyWrapper;
        }
        /// <summary>
        /// The sheet-metal flag is set before the reference is added.
        /// </summary>
        public virtual FrameAdapter addSolidBodyReference(ISolidBody solidBody, bool isSheetMetal)
        {
            SolidBodyWrapper solidBodyWrapper = (SolidBodyWrapper)getCanvas().forceVisualForObject(solidBody);

            solidBodyWrapper.setIsSheetMetal(isSheetMetal);
            solidBodyWrapper.addReference();
            return solidBodyWrapper;
        }
        /// <summary>
        /// This overload also passes hosts for ineligible edges and faces; the four-host overload
        /// below leaves them out. Both return the wrapper's result unchanged.
        /// </summary>
        public virtual bool attachSolidBody(ISolidBody solidBody, FrameAdapter edgesHost, FrameAdapter ineligibleEdgesHost, FrameAdapter facesHost, FrameAdapter ineligibleFacesHost, FrameAdapter consolidatedEdgesHost, FrameAdapter consolidatedFacesHost)
        {
            // No null check follows getVisualForObject here, so the body is expected to have been
            // added through one of the add methods first; only getIsConsolidated tolerates a null
            // wrapper.
            SolidBodyWrapper solidBodyWrapper = (SolidBodyWrapper)getCanvas().getVisualForObject(solidBody);
            return solidBodyWrapper.attachToHosts(edgesHost, ineligibleEdgesHost, facesHost, ineligibleFacesHost, consolidatedEdgesHost, consolidatedFacesHost);
        }
        public virtual bool attachSolidBody(ISolidBody solidBody, FrameAdapter edgesHost, FrameAdapter facesHost, FrameAdapter consolidatedEdgesHost, FrameAdapter consolidatedFacesHost)
        {
            SolidBodyWrapper solidBodyWrapper = (SolidBodyWrapper)getCanvas().getVisualForObject(solidBody);
            return solidBodyWrapper.attachToHosts(edgesHost, facesHost, consolidatedEdgesHost, consolidatedFacesHost);
        }
        public virtual com.fenvovio.jgl.Pair attachTangentEdges(ISolidBody solidBody, FrameAdapter tangentEdgesHost, FrameAdapter consolidatedTangentEdgesHost, bool connect)
        {
            SolidBodyWrapper solidBodyWrapper = (SolidBodyWrapper)getCanvas().getVisualForObject(solidBody);
            return solidBodyWrapper.attachTangentEdges(tangentEdgesHost, consolidatedTangentEdgesHost, connect);
        }
        public virtual FrameAdapter getFaceSet(ISolidBody solidBody)
        {
            SolidBodyWrapper solidBodyWrapper = (SolidBodyWrapper)getCanvas().getVisualForObject(solidBody);
            return solidBodyWrapper.getFaceSetFrame();
        }
        public virtual bool getIsConsolidated(ISolidBody solidBody)
        {
            SolidBodyWrapper solidBodyWrapper = (SolidBodyWrapper)getCanvas().getVisualForObject(solidBody);
            // A body with no visual yet reports false instead of failing.
            return solidBodyWrapper != null && solidBodyWrapper.getIsConsolidated();
        }
        public virtual long getTopologyCount(ISolidBody solidBody)
        {
            SolidBodyWrapper solidBodyWrapper = (SolidBodyWrapper)getCanvas().getVisualForObject(solidBody);
            return solidBodyWrapper.getTopologyCount();
        }
        public virtual bool getProcessForDrawing()
        {
            return this.processForDrawing;
        }
        public virtual void purgeUnusedSolidBodies()
        {
        }
        /// <summary>
        /// A null body is ignored.
        /// </summary>
        public virtual void releaseSolidMesh(ISolidBody solidBody)
        {
            if (solidBody != null)
            {
                SolidBodyWrapper solidBodyWrapper = (SolidBodyWrapper)getCanvas().getVisualForObject(solidBody);
                solidBodyWrapper.releaseSolidMesh();
            }
        }
        /// <summary>
        /// A null body is ignored. Otherwise the refinements flag is stored on the wrapper in every
        /// case, but meshes are refreshed only when it is true, using this builder's
        /// processForDrawing flag.
        /// </summary>
        public virtual void refreshSolidBody(ISolidBody solidBody, bool refinementsWereSet, IBusyBodyContextObject key)
        {
            if (solidBody != null)
            {
                SolidBodyWrapper solidBodyWrapper = (SolidBodyWrapper)getCanvas().getVisualForObject(solidBody);
                solidBodyWrapper.setRefinementsWereSet(refinementsWereSet);
                if (refinementsWereSet)
                {
                    solidBodyWrapper.refreshMeshes(key, this.processForDrawing);
                }
            }
        }
        /// <summary>
        /// The source body is read before removeReference, so the caller still gets it after the
        /// reference is dropped.
        /// </summary>
        public virtual ISolidBody removeSolidBodyReference(ISolidBody solidBody)
        {
            SolidBodyWrapper solidBodyWrapper = (SolidBodyWrapper)getCanvas().getVisualForObject(solidBody);
            ISolidBody sourceBody = solidBodyWrapper.getSourceBody();

            solidBodyWrapper.removeReference();
            return sourceBody;
        }
        /// <summary>
        /// Locks model updates on the root session around the wrapper's state update; the finally
        /// block unlocks even if the update throws, and a null designContext skips both. Returns
        /// updateState's result.
        /// </summary>
        public virtual bool updateSolidBody(ISolidBody solidBody, HashMap configOverridenColorMap, bool refinementsWereSet, IBusyBodyContextObject key, DesignContext designContext)
        {
            bool updated = false;

            if (designContext != null)
                designContext.getCurrentSession().getRootSession().lockModelUpdate();

            try
            {
                SolidBodyWrapper solidBodyWrapper = (SolidBodyWrapper)getCanvas().getVisualForObject(solidBody);
                solidBodyWrapper.setRefinementsWereSet(refinementsWereSet);
                updated = solidBodyWrapper.updateState(key, configOverridenColorMap, this.processForDrawing);
            }
            finally
            {
                if (designContext != null)
                    designContext.getCurrentSession().getRootSession().unlockModelUpdate();
            }

            return updated;
        }
        /// <summary>
        /// Wraps consolidateTopologyMeshes in the same root-session lock and unlock pattern as
        /// updateSolidBody.
        /// </summary>
        public virtual void consolidateSolidBodyMeshes(ISolidBody solidBody, DesignContext designContext)
        {
            if (designContext != null)
                designContext.getCurrentSession().getRootSession().lockModelUpdate();

            try
            {
                SolidBodyWrapper solidBodyWrapper = (SolidBodyWrapper)getCanvas().getVisualForObject(solidBody);
                solidBodyWrapper.consolidateTopologyMeshes();
            }
            finally
            {
                if (designContext != null)
                    designContext.getCurrentSession().getRootSession().unlockModelUpdate();
            }
        }

        /// <summary>
        /// Canvas factory for ISolidBody sources; each wrapper gets the builder's canvas and
        /// processForDrawing value at creation time.
        /// </summary>
        public class SolidBodySponsor : FactorySponsor
        {
            private TopologyFrameBuilder builder;

            public override object newInstance(object source)
            {
                return new SolidBodyWrapper((ISolidBody)source, this.builder.getCanvas(), this.builder.getProcessForDrawing());
            }
            public SolidBodySponsor(TopologyFrameBuilder builder, java.lang.Class sourceClass) : base(sourceClass)
            {
                this.builder = builder;
            }
        }
        /// <summary>
        /// Canvas factory for time-stamped edges; picks the adapter class and mesh ID from whether
        /// the edge belongs to a surface and from processForDrawing.
        /// </summary>
        public class EdgeSponsor : FactorySponsor
        {
            private TopologyFrameBuilder builder;

            public override object newInstance(object source)
            {
                TimeStampedTopology.TimeStampedEdge timeStampedEdge = (TimeStampedTopology.TimeStampedEdge)source;
                
                // Example: a non-surface edge gets an EdgeMeshAdapter with ID 8192 when processing
                // for drawing and 32768 otherwise; a surface edge gets a plain TopologyMeshAdapter
                // with ID 16384, whose setSheetMetal does nothing.
                if (!((IEdge)timeStampedEdge.topology).belongsToSurface())
                    return new EdgeMeshAdapter(this, timeStampedEdge, this.builder.getProcessForDrawing() ? 8192 : 32768, this.builder.getCanvas());
                    
                return new TopologyMeshAdapter(timeStampedEdge, 16384, this.builder.getCanvas());
            }
            public EdgeSponsor(TopologyFrameBuilder builder, java.lang.Class sourceClass) : base(sourceClass)
            {
                this.builder = builder;
            }

            /// <summary>
            /// Edge adapter whose mesh ID can be changed after creation once its body is marked as
            /// sheet metal.
            /// </summary>
            public class EdgeMeshAdapter : TopologyMeshAdapter
            {
                private EdgeSponsor sponsor;

                public override void setSheetMetal(bool isSheetMetal)
                {
                    // Acts only when isSheetMetal is true and the builder is not processing for
                    // drawing; otherwise the ID from creation stays. Example: a layer edge gets
                    // 32768, any other edge 98304.
                    if (isSheetMetal)
                        if (!this.sponsor.builder.getProcessForDrawing())
                        {
                            TimeStampedTopology.TimeStampedEdge timeStampedEdge = (TimeStampedTopology.TimeStampedEdge)getSource();
                            
                            this.setID(((IEdge)timeStampedEdge.topology).isLayerEdge() ? 32768 : 98304);
                        }
                }
                public EdgeMeshAdapter(EdgeSponsor sponsor, TimeStampedTopology topology, int meshID, GeometryCanvas canvas) : 
                base(topology, meshID, canvas)
                {
                    this.sponsor = sponsor;
                }
            }
        }
        /// <summary>
        /// Canvas factory for time-stamped faces; every face gets a plain TopologyMeshAdapter,
        /// differing only in mesh ID.
        /// </summary>
        public class FaceSponsor : FactorySponsor
        {
            private TopologyFrameBuilder builder;

            public override object newInstance(object source)
            {
                TimeStampedTopology.TimeStampedFace timeStampedFace = (TimeStampedTopology.TimeStampedFace)source;
                
                IVisualAdapter visualAdapter;
                // Example: a non-surface face gets 4096 when processing for drawing and 32
                // otherwise; a surface face always gets 16.
                if (!((IFace)timeStampedFace.topology).belongsToSurface())
                    visualAdapter = new TopologyMeshAdapter((TimeStampedTopology.TimeStampedFace)source, this.builder.getProcessForDrawing() ? 4096 : 32, this.builder.getCanvas());
                else
                    visualAdapter = new TopologyMeshAdapter((TimeStampedTopology.TimeStampedFace)source, 16, this.builder.getCanvas());
                
                return visualAdapter;
            }
            public FaceSponsor(TopologyFrameBuilder builder, java.lang.Class sourceClass) : base(sourceClass)
            {
                this.builder = builder;
            }
        }
    }
}
