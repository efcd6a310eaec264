/*
 * Sets up a preview listener for the mold cavity operation that takes its mediator from the
 * viewer's context and activates itself, but draws nothing: its erase, init and update preview
 * overrides are all empty.
 */
namespace com.renvonix.design.app
{
    using com.renvonix.ui.directX;
    using com.renvonix.utils;
    using com.renvonix.ui;
    using com.renvonix.design.ui;
    using com.renvonix.design.client;

    public sealed class MoldCavityListener : PreviewTopologyListener
    {
        /// <summary>
        /// Fetches the mold cavity mediator from the viewer's context and passes it to the private
        /// constructor.
        /// </summary>
        public MoldCavityListener(DesignSceneViewer viewer) : this(viewer, viewer.getContext().getMoldCavityMediator())
        {
        }
        
        private MoldCavityListener(DesignSceneViewer viewer, MoldCavityMediator mediator) : base(viewer, mediator, "ACTION_MoldCavityListener")
        {
            this.mediator = mediator;
            activate();
        }
        
        public override void erasePreview(FrameAdapter previewBaseFrame)
        {
        }
        
        public override void initPreview(FrameAdapter previewBaseFrame)
        {
        }
        
        public override void updatePreview(FrameAdapter previewBaseFrame)
        {
        }
        private MoldCavityMediator mediator;
    }
}
