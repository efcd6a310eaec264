/*
 * A viewer listener for the punch action that restricts selection while it is active and previews
 * the punch sketch as two wire outlines, one at the top and one at the bottom of the sheet.
 * Activation saves the viewer's selection filter and sets a fixed one; deactivation restores the
 * saved filter. updatePreview always erases the old preview first and rebuilds it only while the
 * mediator can commit. The bottom outline is the same sketch figure, moved by the sheet thickness
 * along negative Z before the sketch plane and design transforms.
 */
using System.Security;

using com.renvonix.design.client;
using com.renvonix.design.client.SM;
using com.renvonix.design.ui;
using com.renvonix.engineering.ui;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;

namespace com.renvonix.design.app.SM
{
    public class PunchListener : PreviewTopologyListener
    {
        /// <summary>
        /// Kept separately from the base so punch-specific calls such as getSketch are available.
        /// </summary>
        private PunchMediator mediator;
        private FrameAdapter previewFrame;
        private FrameAdapter topFrame;
        private FrameAdapter bottomFrame;
        private int lastSelectionFilter;

        public PunchListener(DesignSceneViewer viewer)
            : this(viewer, viewer.getContext().getPunchMediator())
        {
        }

        private PunchListener(DesignSceneViewer viewer, PunchMediator mediator)
            : base(viewer, mediator, "ACTION_Punch")
        {
            this.mediator = mediator;
            // Called after the mediator field is set, so onActivate and any preview work that
            // follows can use it.
            activate();
        }

        public override void onActivate()
        {
            base.onActivate();

            // Saved before being overwritten so onDeactivate can put it back.
            lastSelectionFilter = getViewer().getSelectionFilter();
            getViewer().setSelectionFilter(8192);
        }

        public override void onDeactivate()
        {
            base.onDeactivate();
            getViewer().setSelectionFilter(lastSelectionFilter);
        }

        public override void erasePreview(FrameAdapter previewBaseFrame)
        {
            // The null check lets erase be called repeatedly, as updatePreview does on every
            // update.
            if (previewFrame != null)
            {
                previewFrame.clearRecursive();
                previewFrame.remove();
                previewFrame = null;
                topFrame = null;
                bottomFrame = null;
            }
        }

        public override void initPreview(FrameAdapter previewBaseFrame)
        {
            // Builds the frame tree only once; erasePreview must reset previewFrame to null before
            // it can be built again.
            if (previewFrame == null)
            {
                previewFrame = previewBaseFrame.newChild();
                topFrame = previewFrame.newChild();
                topFrame.setZBufferOverride(true);
                topFrame.setPenWidth(2);
                bottomFrame = previewFrame.newChild();
                bottomFrame.setZBufferOverride(true);
                bottomFrame.setPenWidth(2);
            }
        }

        public override void updatePreview(FrameAdapter previewBaseFrame)
        {
            // Clearing first means a mediator that cannot commit leaves no outdated outline on
            // screen.
            erasePreview(previewBaseFrame);
            if (mediator.canCommit())
            {
                initPreview(previewBaseFrame);
                double thickness = mediator.getSession().getSheetMetalAnchor().getThickness().getDoubleValue();
                IDesignSketch sketch = mediator.getSketch();
                FigureUV sketchFigure = sketch.getFigure();
                topFrame.newWireMesh(sketchFigure);
                TransformXYZ frameTransform = TransformXYZ.newConcatenation(new TransformXYZ[] { sketch.getPlane().asTransform(),
                                                               getDesign().getTransform() });
                topFrame.setTransform(frameTransform);

                bottomFrame.newWireMesh(sketchFigure);
                // Example: for a thickness of 2.0 this is a shift of (0, 0, -2.0); placed ahead of
                // frameTransform, the shift follows the sketch plane's normal, so the bottom
                // outline sits on the far face of the sheet.
                TransformXYZ translate = TransformXYZ.newTranslation(0.0d, 0, -thickness);
                TransformXYZ bottomTransform = TransformXYZ.newConcatenation(new TransformXYZ[] { translate, frameTransform });
                bottomFrame.setTransform(bottomTransform);
            }
        }
    }
}
