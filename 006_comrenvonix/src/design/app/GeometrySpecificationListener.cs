/*
 * Draws a live preview while the user picks geometry through a GeometrySpecificationMediator,
 * leaving the actual drawing to subclasses through updateGeometry. Activation saves the viewer's
 * selection filter and turns on section picking and multi-selection; deactivation turns them off,
 * clears the selection and puts the saved filter back. initPreview makes a child frame of the
 * preview base frame, and each updatePreview clears that frame, calls updateGeometry only when the
 * mediator can commit, and refreshes the hint text. Clicks and preview updates both read or set
 * the mediator's interest area.
 */
namespace com.renvonix.design.app {
    using com.renvonix.design.client;
    using com.renvonix.design.ui;
    using com.renvonix.engineering.ui;
    using com.renvonix.ui.directX;
    using com.renvonix.utils;
    using System.Runtime.CompilerServices;
    
    
    public abstract class GeometrySpecificationListener : PreviewTopologyListener {
        
        private com.renvonix.ui.directX.FrameAdapter geometryFrame;
        
        private com.renvonix.design.client.GeometrySpecificationMediator mediator;
        
        private int lastSelectionFilter;
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public GeometrySpecificationListener(com.renvonix.design.ui.DesignSceneViewer viewer, com.renvonix.design.client.GeometrySpecificationMediator mediator, string actionTextResourceID) : 
                base(viewer, mediator, actionTextResourceID) {
            // The mediator is stored before activate and updateHintString run, because
            // updateHintString reads this.mediator.
            this.mediator = mediator;
            this.activate();
            this.updateHintString();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onActivate() {
            base.onActivate();
            // Saved here because updatePreview may replace the filter with a fixed value;
            // onDeactivate restores this saved one.
            this.lastSelectionFilter = this.getViewer().getSelectionFilter();
            this.enableSectionPicking();
            this.setMultiSelecting(true);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onDeactivate() {
            base.onDeactivate();
            this.disableSectionPicking();
            this.setMultiSelecting(false);
            this.getContext().clearSelection();
            // Restores the filter saved in onActivate, undoing any fixed filter that updatePreview
            // applied.
            this.getViewer().setSelectionFilter(this.lastSelectionFilter);
        }
        
        /// <summary>
        /// Subclasses draw the geometry here; updatePreview calls it only after clearing the
        /// geometry frame and only when the mediator's canCommit returns true.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(1028)]
        public abstract void updateGeometry();
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void erasePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame) {
            // Clears only the child frame made in initPreview, not previewBaseFrame; the frame
            // stays referenced and is reused, so initPreview must have run first.
            this.geometryFrame.clearRecursive();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.ui.directX.FrameAdapter getGeometryFrame() {
            com.renvonix.ui.directX.FrameAdapter return_SceneAdapter_stub;
            return_SceneAdapter_stub = geometryFrame;
            return return_SceneAdapter_stub;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.design.client.GeometrySpecificationMediator getMediator() {
            com.renvonix.design.client.GeometrySpecificationMediator return_GeometrySpecificationMediator_stub;
            return_GeometrySpecificationMediator_stub = this.mediator;
            return return_GeometrySpecificationMediator_stub;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void initPreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame) {
            // Each call makes a new child and replaces the stored reference.
            this.geometryFrame = previewBaseFrame.newChild();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void executeClickCommand(int currentX, int currentY) {
            // The interest area is switched to the entity list before the base class handles the
            // click.
            this.mediator.setCurrentInterestArea(com.renvonix.design.client.GeometrySpecificationMediator.ENTITY_LIST);
            base.executeClickCommand(currentX, currentY);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void updateHintString() {
            // The hint is stored under Mediator.UNSPECIFIED, with text the factory builds from the
            // mediator's geometry info holder.
            this.addHintString(com.renvonix.utils.Mediator.UNSPECIFIED, com.renvonix.design.app.GeometryHintStringFactory.getSingleton().getHintString(this.mediator.getGeometryInfoHolder()));
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void updatePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame) {
            if ((this.mediator.getCurrentInterestArea() == GeometrySpecificationMediator.ENTITY_LIST)) {
                // While the entity list is the interest area, the viewer gets a fixed selection
                // filter; onDeactivate puts back the one saved at activation.
                this.getViewer().setSelectionFilter(1036720);
            }
            // Order matters: the old preview is cleared first, so when canCommit is false the
            // frame is left empty.
            this.erasePreview(previewBaseFrame);
            if (mediator.canCommit()) {
                this.updateGeometry();
            }
            this.updateHintString();
        }
    }
}
