/*
 * Shows a live preview of measurement results while the measurement tool is active. The
 * constructor gives the mediator the root session's helper XYZ and activates the listener.
 * onActivate saves the viewer's selection filter, installs its own and turns on section picking,
 * and onDeactivate undoes each of those steps. updatePreview rebuilds the frame made by
 * initPreview from the mediator's preview data on every call: linear results go in as wire meshes,
 * and each angular result gets its own child frame placed by a plane the mediator returns.
 */
namespace com.renvonix.design.app
{
    using com.renvonix.ui.directX;
    using com.renvonix.design.ui;
    using com.renvonix.ui;
    using com.renvonix.utils;
    using com.renvonix.engineering;
    using com.renvonix.engineering.client;
    using com.renvonix.engineering.ui;
    using com.renvonix.geometry;
    using com.fenvovio.jgl;

    public sealed class MeasurementToolListener : PreviewTopologyListener
    {
        /// <summary>
        /// Fetches the measurement mediator from the viewer's context and forwards to the private
        /// constructor, so one mediator instance is shared with the base class and stored here.
        /// </summary>
        public MeasurementToolListener(DesignSceneViewer viewer) : this(viewer, viewer.getContext().getMeasurementToolMediator())
        {
        }
        
        private MeasurementToolListener(DesignSceneViewer viewer, MeasurementToolMediator mediator) : base(viewer, mediator, "ACTION_MeasurementToolListener")
        {
            this.mediator = mediator;
            this.mediator.setHelperXYZ(viewer.getContext().getRootSession().getHelperXYZ());
            activate();
        }

        public override void erasePreview(FrameAdapter previewBaseFrame)
        {
            if (previewFrame != null)
            {
                previewFrame.removeAllChildren();
                previewFrame.removeAllVisuals();
            }
        }

        public override void onActivate()
        {
            base.onActivate();
            setClearOnEmptyClick(true);
            getActiveCanvas().enableRemedialRendering(true);
            // The filter is saved before it is replaced so onDeactivate can restore the user's
            // previous filter.
            previousFilter = getViewer().getSelectionFilter();
            getViewer().setSelectionFilter(1032624);
            enableSectionPicking();
            // Multi-selection is allowed only while the mediator's interest area is the subjects
            // list; any other area picks one item at a time.
            if (mediator.getCurrentInterestArea() == MeasurementToolMediator.SUBJECTS_LIST)
            {
                setMultiSelecting(true);
            }
            else
            {
                setMultiSelecting(false);
            }
        }

        public override void onDeactivate()
        {
            base.onDeactivate();
            getActiveCanvas().enableRemedialRendering(false);
            getViewer().setSelectionFilter(previousFilter);
            disableSectionPicking();
        }

        public override void initPreview(FrameAdapter previewBaseFrame)
        {
            previewFrame = previewBaseFrame.newChild();
            previewFrame.setTransform(TransformXYZ.IDENTITY_TRANSFORM);
            DesignSceneBuilder builder = getViewer().getDesignSceneBuilderForCanvas(getPreviewCanvas());
            previewFrame.setColorOverride(true);
            previewFrame.setColor(builder.getColorScheme().getColor(22));
            previewFrame.setPenWidth(2);
            previewFrame.setZBufferOverride(true);
        }

        public override void updatePreview(FrameAdapter previewBaseFrame)
        {
            previewFrame.removeAllChildren();
            previewFrame.removeAllVisuals();
            previewFrame.setTransform(TransformXYZ.IDENTITY_TRANSFORM);
            MeasurementPreviewData pd = mediator.getMeasurementPreviewData();
            for (int i = 0; i < pd.getNumLinears(); i++)
            {
                previewFrame.newWireMesh(pd.getLinear(i), true);
            }
            for (int i = 0; i < pd.getNumAngulars(); i++)
            {
                FrameAdapter angleFrame = previewFrame.newChild();
                angleFrame.setZBufferOverride(true);
                angleFrame.setPenWidth(2);
                // One-element array used as an out slot: getAngular fills planeOut[0] with the
                // plane of angle i, and that plane's transform then places the mesh, which is
                // built in the plane's own coordinates.
                PlaneXYZ[] planeOut = new PlaneXYZ[1];
                angleFrame.newWireMesh(pd.getAngular(i, planeOut), true);
                angleFrame.addTransformAfter(planeOut[0].asTransform());
            }
            getViewer().invalidate();
        }

        private FrameAdapter previewFrame;
        
        private MeasurementToolMediator mediator;
        private int previousFilter;
    }
}
