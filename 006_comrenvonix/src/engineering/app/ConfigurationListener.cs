/*
 * Runs the viewer in a multi-selecting, feature-filtered mode while configuration previews update,
 * and puts the viewer back as it was afterwards. The constructor takes the mediator from the
 * viewer's context and activates at once. onActivate saves the selection filter and turns on
 * remedial rendering. updatePreview switches to the feature filter, and onDeactivate restores the
 * saved filter, clears the selection and turns remedial rendering off. Erasing and initializing a
 * preview do nothing.
 */
using com.renvonix.design.app;
using com.renvonix.design.ui;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.ui.directX;

namespace com.renvonix.engineering.app
{
    public sealed class ConfigurationListener : PreviewTopologyListener
    {
        private ConfigurationMediator mediator;
        private int        lastSelectionFilter;

        public ConfigurationListener (DesignSceneViewer viewer)
            : this(viewer, viewer.getContext().getConfigurationMediator())
        {
        }

        private ConfigurationListener (DesignSceneViewer viewer, ConfigurationMediator mediator)
            : base(viewer, mediator, "ACTION_ConfigurationListener")
        {
            this.mediator = mediator;
            activate();
        }

        public override void onActivate ()
        {
            // The filter is saved here, before updatePreview replaces it, so that onDeactivate can
            // restore it.
            lastSelectionFilter = getViewer().getSelectionFilter();
            base.onActivate();
            getActiveCanvas().enableRemedialRendering(true);
        }

        public override void onDeactivate ()
        {
            // Undoes the feature filter and multi-selecting that updatePreview set, before the
            // base deactivation and the selection clear run.
            getViewer().setSelectionFilter(lastSelectionFilter);
            setMultiSelecting (false);
            base.onDeactivate();
            getContext().clearSelection();
            getActiveCanvas().enableRemedialRendering(false);
        }

        public override void erasePreview (FrameAdapter previewBaseFrame)
        {
        }

        public override void initPreview (FrameAdapter previewBaseFrame)
        {
        }

        public override void updatePreview (FrameAdapter previewBaseFrame)
        {
            setMultiSelecting (true);
            getViewer().setSelectionFilter(SceneViewer.FILTER_FEATURE);
        }
    }
}
