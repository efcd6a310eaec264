/*
 * Drives the scene viewer while a rebend is edited, working with the rebend mediator from the
 * viewer's context. Activation narrows selection to the sketch-mesh priority filter, and
 * deactivation puts the earlier filter back. Each preview update rebuilds one color-override frame
 * that highlights the faces congruent to every selected bend. It also turns multi-selection on
 * only while the mediator's interest area is bend selection.
 */
using com.renvonix.ui.directX;
using com.renvonix.design.client;
using com.renvonix.design.client.SM;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.topology;
using com.renvonix.ui;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.design.app.SM;
using com.renvonix.design.ui;
using java.util;

namespace com.renvonix.design.app.SM
{
    public sealed class RebendListener : PreviewTopologyListener
    {
        private RebendMediator mediator;

        /// <summary>
        /// Holds the filter in force before activation; onDeactivate restores it, so onActivate
        /// must have run first.
        /// </summary>
        private int lastSelectionFilter;

        private FrameAdapter highlightFrame;

        public RebendListener(DesignSceneViewer viewer)
            : this(viewer, viewer.getContext().getRebendMediator())
        {
        }

        private RebendListener(DesignSceneViewer viewer, RebendMediator mediator)
            : base(viewer, mediator, "ACTION_RebendListener")
        {
            this.mediator = mediator;
            // activate is called after the field is set, so activation hooks already see the
            // mediator.
            activate();
        }

        public override void onActivate()
        {
            base.onActivate();

            lastSelectionFilter = getViewer().getSelectionFilter();
            getViewer().setSelectionFilter(com.renvonix.design.ui.DesignSceneBuilder.SKETCH_MESH_PRIORITY);
        }

        public override void onDeactivate()
        {
            base.onDeactivate();
            getViewer().setSelectionFilter(lastSelectionFilter);
        }

        public override void initHints()
        {
            base.initHints();

            // Hints are keyed by the same interest areas that RebendPage sets when its bend list
            // or name field takes focus.
            addHintString(RebendMediator.SELECT_BENDS, LString.getLocalizedString("RebendListener_Hint_1"));
            addHintString(RebendMediator.SET_NAME, LString.getLocalizedString("RebendListener_Hint_2"));
        }

        public override void initPreview(FrameAdapter previewBase)
        {
            // Drops any earlier highlight frame, so repeated calls leave a single frame under the
            // preview base.
            if (highlightFrame != null)
            {
                highlightFrame.remove();
            }

            ColorScheme colorScheme = getSceneBuilder().getColorScheme();

            highlightFrame = previewBase.newChild();
            highlightFrame.setColor(colorScheme.getColor(ColorScheme.HIGHLIGHT_COLOR_INDEX));
            // The override makes each added visual draw in the highlight color instead of its own.
            highlightFrame.setColorOverride(true);
        }

        public override void erasePreview(FrameAdapter previewBase)
        {
            if (highlightFrame != null)
            {
                highlightFrame.remove();
            }
        }

        public override void updatePreview(FrameAdapter previewBase)
        {
            // Needs highlightFrame from initPreview; its visuals are rebuilt from scratch on every
            // update.
            highlightFrame.removeAllVisuals();

            if (mediator.getCurrentInterestArea() == RebendMediator.SELECT_BENDS)
            {
                setMultiSelecting(true);
            }
            else
            {
                setMultiSelecting(false);
            }

            PartInstance part = (PartInstance) getContext().getCurrentDesign();

            GeometryCanvas canvas = getActiveCanvas();

            ForwardIterator it = mediator.getBends().start();
            while (it.hasMoreElements())
            {
                FaceInstance bendFace = (FaceInstance) it.nextElement();

                // Every congruent bend face except the bend's own topology is highlighted.
                // Example: a bend whose congruent set is {own, F2, F3} adds visuals for F2 and F3
                // when the canvas has them.
                ForwardIterator it2 = bendFace.getFace().getSMCongruentBendFaces().start();
                while (it2.hasMoreElements())
                {
                    ITopologyObject topology = (ITopologyObject) it2.nextElement();
                    if (topology == bendFace.getTopology())
                    {
                        continue;
                    }

                    // Faces with no visual on the active canvas are skipped.
                    IVisualAdapter adapter = canvas.findVisualForObject(TimeStampedTopology.newInstance(topology));
                    if (adapter == null)
                    {
                        continue;
                    }

                    highlightFrame.addVisual(adapter);
                }
            }

            // Aligns the highlight with the current design's transform.
            highlightFrame.setTransform(getDesign().getTransform());
        }
    }
}
