/*
 * Drives interactive placement of a single annotation on a drawing sheet through an
 * AnnotationMediator. Clicks and mouse moves write points into the mediator's annotation and then
 * call noteChanges. An observer attached in onActivate answers mediator updates in one of two
 * ways: it rebuilds the preview in the scene builder's preview frame, or, once the mediator is no
 * longer active, it erases the preview and falls back to the default listener. A double-click
 * commits the annotation. Deactivation erases the preview, detaches the observer and cancels the
 * mediator. The hasRoot flag carries the click sequence for annotations that have a leader.
 */
namespace com.renvonix.drawing.app
{
    using System.ComponentModel;
    using com.ms.vjsharp.cor;
    using com.renvonix.engineering;
    using com.renvonix.engineering.client;
    using com.renvonix.engineering.ui;
    using com.renvonix.utils;
    using com.renvonix.ui.directX;
    using com.renvonix.drawing;
    using com.renvonix.drawing.ui;
    
    public sealed class DrawingAnnotationListener : DrawingListener
    {
        /// <summary>
        /// True between the click that fixed the leader's to-point and the click that fixes the
        /// anchor; while it is set, mouse moves drag the anchor point.
        /// </summary>
        private bool hasRoot;
        /// <summary>
        /// A fresh observer is made on each activation and removed from the mediator on
        /// deactivation.
        /// </summary>
        private MediatorObserver helper;
        private AnnotationMediator mediator;
        private com.renvonix.ui.directX.FrameAdapter previewFrame;
        /// <summary>
        /// Most recent preview adapter built by updatePreview and removed by erasePreview.
        /// </summary>
        private com.renvonix.engineering.ui.DecalAnnotationFrameAdapter annotationFrame;
        
        public DrawingAnnotationListener(SheetViewer viewer, AnnotationMediator mediator)
            : base(viewer, "ACTION_DrawingAnnotationListener")
        {
            this.hasRoot = false;
            this.mediator = mediator;
            this.previewFrame = viewer.getDrawingSceneBuilder().getPreviewFrame();
            this.activate();
            this.disableZoom();
        }
        public AnnotationMediator getMediator()
        {
            AnnotationMediator annotationMediator;
            annotationMediator = this.mediator;
            return annotationMediator;
        }
        [JavaFlags(0x4)]
        public void erasePreview()
        {
            // Empties the shared preview frame, detaches the last adapter and clears the
            // drafting-component highlight that updatePreview set.
            if (this.previewFrame != null)
            {
                this.previewFrame.removeAllChildren();
            }
            if (this.annotationFrame != null)
            {
                this.annotationFrame.remove();
            }
            this.getViewer().getDrawingSceneBuilder().highlightActiveDraftingComponent(null);
        }
        
        [JavaFlags(0x4)]
        public override void executeClickCommand(int currentX, int currentY)
        {
            Annotation mediatorAnnotation = this.mediator.getAnnotation();
            com.renvonix.geometry.PointHolderXYZ pointOnPlane = this.getPointHolderOnPlane(currentX, currentY);
            // Without a leader, each click moves the anchor. With a leader, clicks alternate: the
            // first sets the leader's to-point and raises hasRoot so that moves drag the anchor,
            // and the second fixes the anchor and lowers hasRoot. For example, clicks at A then B
            // give a leader from A with the anchor at B.
            if (!mediatorAnnotation.hasLeader())
            {
                mediatorAnnotation.setAnchorPoint(pointOnPlane);
            }
            else if (!this.hasRoot)
            {
                ((Leader)mediatorAnnotation.getLeaders().front()).setToPoint(pointOnPlane);
                this.hasRoot = true;
            }
            else
            {
                mediatorAnnotation.setAnchorPoint(pointOnPlane);
                this.hasRoot = false;
            }
            // Every click publishes the change so that the observer can redraw the preview.
            this.mediator.noteChanges();
        }
        
        [JavaFlags(0x4)]
        public override void executeDoubleClickCommand(int currentX, int currentY)
        {
            this.mediator.commit();
        }

        [JavaFlags(0x4)]
        public override void onActivate()
        {
            base.onActivate();
            // The mediator is passed to the observer's base constructor, which ties the observer
            // to it; onDeactivate deletes it from that mediator again.
            this.helper = new _MediatorObserver_Anonymous0(this, this.mediator);
        }
        
        [JavaFlags(0x4)]
        public override void onDeactivate()
        {
            this.erasePreview();
            // The observer is removed before cancel so that no notification raised while
            // cancelling reaches it and rebuilds the preview or switches listeners.
            this.mediator.deleteObserver(this.helper);
            this.mediator.cancel();
            base.onDeactivate();
        }
        
        [JavaFlags(0x4)]
        public override void onEscape()
        {
            // Forgets a half-placed leader, so the next click starts again by setting the
            // to-point.
            this.hasRoot = false;
            base.onEscape();
        }
        
        
        [JavaFlags(0x4)]
        public override void updateMoveLocation(int currentX, int currentY)
        {
            Annotation mediatorAnnotation = this.mediator.getAnnotation();
            com.renvonix.geometry.PointHolderXYZ pointOnPlane = this.getPointHolderOnPlane(currentX, currentY);
            // Moves matter only in the dragging phase of a leader annotation; otherwise the anchor
            // stays where the last click put it.
            if (mediatorAnnotation.hasLeader() && this.hasRoot)
            {
                mediatorAnnotation.setAnchorPoint(pointOnPlane);
                this.mediator.noteChanges();
            }
        }
        [JavaFlags(0x4)]
        public void updatePreview()
        {
            // No preview is drawn until the mediator reports that the annotation can be committed.
            if (this.mediator.canCommit())
            {
                Annotation annotationFrameClient = this.mediator.getAnnotation();
                GeometryCanvas canvas = this.getViewer().getSceneBuilder().getCanvas();
                // Highlights the component that owns the source annotation holder; erasePreview
                // clears this by passing null.
                this.getViewer().getDrawingSceneBuilder().highlightActiveDraftingComponent(this.mediator.getSourceAnnotationHolder().getOwner());
                this.annotationFrame = new _DecalAnnotationFrameAdapter_Anonymous1(this, canvas, annotationFrameClient, this.previewFrame);
                this.annotationFrame.setForDrawings(true);
                this.annotationFrame.setTwoDimensional(true);
                // The leader point is recomputed from the current anchor before the adapter reads
                // its source, so the drawn leader ends at the anchor.
                annotationFrameClient.updateLeaderPoint(annotationFrameClient.getAnchorPoint());
                this.annotationFrame.updateSource();
                canvas.invalidate();
            }
        }
        [JavaFlags(0x20)]
        [InnerAttribute()]
        public class _MediatorObserver_Anonymous0 : MediatorObserver
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
            private DrawingAnnotationListener outer;
            public override void updateMediatorObserver(Mediator source, object argument)
            {
                // When the mediator is inactive, this drops the preview, repaints the canvas and
                // hands control to the default listener. When it is active, the preview is erased
                // before it is rebuilt, so at most one preview adapter exists. In both cases the
                // hint follows the mediator's current interest area.
                if (!this.outer.mediator.isActive())
                {
                    this.outer.erasePreview();
                    this.outer.getViewer().getSceneBuilder().getCanvas().invalidate();
                    this.outer.activateDefault();
                }
                else
                {
                    this.outer.erasePreview();
                    this.outer.updatePreview();
                    this.outer.invalidateAllCanvases();
                }
                this.outer.updateHint(this.outer.mediator.getCurrentInterestArea());
            }
            public _MediatorObserver_Anonymous0(DrawingAnnotationListener outer, Mediator dummy)
                : base(dummy)
            {
                this.outer = outer;
            }
        }
        [InnerAttribute()]
        [JavaFlags(0x20)]
        public class _DecalAnnotationFrameAdapter_Anonymous1 : DecalAnnotationFrameAdapter
        {
            [JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
            private DrawingAnnotationListener outer;
            public override com.renvonix.engineering.Annotation getAnnotation()
            {
                com.renvonix.engineering.Annotation annotation;
                annotation = (com.renvonix.engineering.Annotation) this.getSource();
                return annotation;
            }
            public override double getScaleFactor()
            {
                double sceneScaleFactor;
                // The preview scale follows the drawing scene's scale factor, so it matches the
                // sheet.
                sceneScaleFactor = this.outer.getViewer().getDrawingSceneBuilder().getSceneScaleFactor();
                return sceneScaleFactor;
            }
            public override int getAnnotationColor()
            {
                int annotationColor;
                // The color comes from the header's line style, resolved against the drawing's
                // layer manager; without header properties, entry 4 of the color scheme is used.
                EntityHeaderProperties annotationHeader = this.getAnnotation().getHeaderProperties();
                if (annotationHeader != null)
                {
                    annotationColor = annotationHeader.getLineStyle(this.outer.getViewer().getDrawingSceneBuilder().getLayerManager()).getColor();
                }
                else
                {
                    annotationColor = this.outer.getSceneBuilder().getColorScheme().getColor(4);
                }
                return annotationColor;
            }
            public _DecalAnnotationFrameAdapter_Anonymous1(DrawingAnnotationListener outer, GeometryCanvas dummy, object dummy1, com.renvonix.ui.directX.FrameAdapter dummy2)
                : base(dummy, dummy1, dummy2)
            {
                this.outer = outer;
            }
        }
    }

}
