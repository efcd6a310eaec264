/*
 * Previews a helix while the user works through a HelixMediator. Activation turns on remedial
 * rendering on the active canvas, connects IBlockPrimitive selection to the current selection, and
 * registers a factory sponsor and a cursor sponsor; deactivation turns off remedial rendering and
 * removes both sponsors. The factory sponsor makes a FigureFrameAdapter, a wire-mesh frame, for
 * each block primitive the canvas needs to show. Each preview update tears down three frames; when
 * the mediator can commit it rebuilds them and draws the reference lines, the helix polyline and
 * the highlighted axis.
 */
namespace com.renvonix.design.app {
    using com.renvonix.design.client;
    using com.renvonix.design.ui;
    using com.renvonix.engineering;
    using com.renvonix.ui;
    using com.renvonix.ui.directX;
    using com.renvonix.utils;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    
    
    public class HelixListener : PreviewTopologyListener {
        
        /// <summary>
        /// Shared by all instances; it is registered with the rollover helper in onActivate and
        /// removed in onDeactivate.
        /// </summary>
        public static readonly com.renvonix.ui.CursorSponsor lineSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(com.renvonix.engineering.IBlockPrimitive)), "MOVE_CURSOR");
        
        private com.renvonix.design.client.HelixMediator mediator;
        
        private FrameAdapter previewFrame;
        
        private FrameAdapter referenceLineFrame;
        
        private FrameAdapter referenceLineHighlightFrame;
        
        private int lastSelectionFilter;
        
        private com.renvonix.utils.FactorySponsor factorySponsor;
        
        /// <summary>
        /// Gets the helix mediator from the viewer's context and passes it to the private
        /// constructor.
        /// </summary>
        public HelixListener(DesignSceneViewer viewer) : 
                this(viewer, viewer.getContext().getHelixMediator()) {
        }
        
        private HelixListener(DesignSceneViewer viewer, com.renvonix.design.client.HelixMediator mediator) : 
                base(viewer, mediator, "ACTION_Helix") {
            // The factory sponsor is built before activate is called, so it exists when onActivate
            // registers it.
            this.factorySponsor = new FigureFrameSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.engineering.IBlockPrimitive)));
            this.mediator = mediator;
            this.activate();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onActivate() {
            base.onActivate();
            GeometryCanvas activeCanvas = this.getActiveCanvas();
            activeCanvas.enableRemedialRendering(true);
            // The selection connector for IBlockPrimitive is tied to the context's current
            // selection.
            this.getContext().registerSelectionConnector(java.lang.Class.FromType(typeof(com.renvonix.engineering.IBlockPrimitive)), new com.renvonix.utils.SelectionConnector(this.getContext().getCurrentSelection(), true));
            activeCanvas.registerVisualSponsor(this.factorySponsor);
            this.getViewer().getRolloverHelper().registerCursorSponsor(HelixListener.lineSponsor);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onDeactivate() {
            base.onDeactivate();
            GeometryCanvas activeCanvas = this.getActiveCanvas();
            activeCanvas.enableRemedialRendering(false);
            // Removes the same sponsor instance that onActivate registered.
            activeCanvas.removeFrameSponsor(this.factorySponsor);
            this.getViewer().getRolloverHelper().removeCursorSponsor(HelixListener.lineSponsor);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void erasePreview(FrameAdapter previewBaseFrame) {
            // Each frame is cleared, detached and set to null so the next initPreview rebuilds it;
            // the null checks let this run before any preview exists or twice in a row.
            if ((this.previewFrame != null)) {
                this.previewFrame.clearRecursive();
                this.previewFrame.remove();
                this.previewFrame = null;
            }
            if ((this.referenceLineFrame != null)) {
                this.referenceLineFrame.clearRecursive();
                this.referenceLineFrame.remove();
                this.referenceLineFrame = null;
            }
            if ((this.referenceLineHighlightFrame != null)) {
                this.referenceLineHighlightFrame.clearRecursive();
                this.referenceLineHighlightFrame.remove();
                this.referenceLineHighlightFrame = null;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void initPreview(FrameAdapter previewBaseFrame) {
            // Frames are built only when null; since erasePreview nulls all three, every
            // updatePreview builds fresh ones.
            if ((this.previewFrame == null)) {
                this.previewFrame = previewBaseFrame.newChild();
                this.previewFrame.setColorOverride(true);
                // Preview, reference-line and highlight frames each take their colour from a
                // different colour-scheme index.
                int c = this.getSceneBuilder().getColorScheme().getColor(10);
                this.previewFrame.setColor(c);
                this.previewFrame.setPenWidth(2);
                this.previewFrame.setZBufferOverride(true);
            }
            if ((this.referenceLineFrame == null)) {
                // Unlike the other two frames, this one hangs under the active canvas's cached
                // set, not under previewBaseFrame.
                this.referenceLineFrame = this.getActiveCanvas().getCachedSet().newChild();
                this.referenceLineFrame.setColorOverride(true);
                int c = this.getSceneBuilder().getColorScheme().getColor(27);
                this.referenceLineFrame.setColor(c);
                this.referenceLineFrame.setZBufferOverride(true);
            }
            if ((this.referenceLineHighlightFrame == null)) {
                this.referenceLineHighlightFrame = previewBaseFrame.newChild();
                this.referenceLineHighlightFrame.setColorOverride(true);
                int c = this.getSceneBuilder().getColorScheme().getColor(8);
                this.referenceLineHighlightFrame.setColor(c);
                this.referenceLineHighlightFrame.setZBufferOverride(true);
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void updatePreview(FrameAdapter previewBaseFrame) {
            // Nothing is erased or drawn while the listener is inactive.
            if (this.isActive()) {
                this.erasePreview(previewBaseFrame);
                if (this.mediator.canCommit()) {
                    this.initPreview(previewBaseFrame);
                    com.renvonix.design.client.DesignInstance currentDesign = this.getContext().getCurrentDesign();
                    com.renvonix.geometry.TransformXYZ transform = currentDesign.getTransform();
                    // The design transform times the sketch plane's transform; reference lines and
                    // the axis use it, while the helix polyline below uses the design transform
                    // alone.
                    com.renvonix.geometry.TransformXYZ targetTransform = transform.multiply(this.mediator.getSketch().getPlane().asTransform());
                    com.fenvovio.jgl.Sequence axes = this.mediator.getBlockPrimitivesWithLines();
                    com.fenvovio.jgl.ForwardIterator current = axes.start();
                    while (!(current.atEnd())) {
                        IBlockPrimitive primitive = ((IBlockPrimitive)(current.nextElement()));
                        // The canvas's visual for the primitive is moved under the reference-line
                        // frame and placed in the sketch plane.
                        FrameAdapter adapter = ((FrameAdapter)(this.getActiveCanvas().forceVisualForObject(primitive)));
                        this.referenceLineFrame.addChild(adapter);
                        adapter.setTransform(targetTransform);
                    }
                    com.renvonix.geometry.PolyLineXYZ figure = this.mediator.getHelixPreviewData();
                    // The helix is drawn only when the mediator gives preview data.
                    if ((figure != null)) {
                        this.previewFrame.setTransform(transform);
                        this.previewFrame.newWireMesh(figure);
                    }
                    IBlockPrimitive axis = this.mediator.getAxis();
                    // The axis is drawn again in the highlight colour on top of the reference
                    // lines, using its own figure as its mesh.
                    if ((axis != null)) {
                        // The axis's visual goes under the highlight frame with the same
                        // sketch-plane transform.
                        FrameAdapter adapter = ((FrameAdapter)(this.getActiveCanvas().forceVisualForObject(axis)));
                        this.referenceLineHighlightFrame.addChild(adapter);
                        adapter.setTransform(targetTransform);
                        adapter.newWireMesh(axis.getFigure());
                    }
                }
            }
        }
        
        /// <summary>
        /// Frame for one block primitive: it sets a default mesh ID, builds a wire mesh from the
        /// primitive's figure and draws at pen width 2.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(34)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        private class FigureFrameAdapter : FrameAdapter {
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private HelixListener listener;
            
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public FigureFrameAdapter(HelixListener listener, GeometryCanvas canvas, IBlockPrimitive blockPrimitive) : 
                    base(canvas, blockPrimitive, null) {
                this.listener = listener;
                this.setDefaultMeshID(128);
                this.newWireMesh(blockPrimitive.getFigure());
                this.setPenWidth(2);
            }
        }
        
        /// <summary>
        /// Registered with the canvas in onActivate so that block primitives are shown through
        /// FigureFrameAdapter.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        public class FigureFrameSponsor : com.renvonix.utils.FactorySponsor {
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private HelixListener listener;
            
            public override object newInstance(object argument) {
                object return_Object_stub;
                // The argument is cast to IBlockPrimitive, so any other type throws
                // InvalidCastException; the canvas is the listener's active canvas at the moment
                // of the call.
                return_Object_stub = new FigureFrameAdapter(this.listener, this.listener.getActiveCanvas(), ((IBlockPrimitive)(argument)));
                return return_Object_stub;
            }
            
            public FigureFrameSponsor(HelixListener listener, java.lang.Class sponsoredClass) : 
                    base(sponsoredClass) {
                this.listener = listener;
            }
        }
    }
}
