/*
 * Drives the scene viewer while a linear component pattern is being edited, taking its pattern
 * state from a mediator. Construction activates the listener at once; onActivate saves the
 * viewer's selection filter and onDeactivate puts it back. On each preview update, the filter is
 * switched by the mediator's current interest area, and any row, column or layer direction
 * instances are added to the highlight selection.
 */
using com.renvonix.ui;
using com.renvonix.design.ui;
using com.renvonix.design.client;
using com.renvonix.utils;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.ui.directX;

namespace com.renvonix.design.app
{
    public sealed class LinearComponentPatternListener : ComponentPatternListener
    {
        private LinearComponentPatternMediator mediator;
        private int lastSelectionFilter;

        public LinearComponentPatternListener(DesignSceneViewer viewer)
            : this(viewer, viewer.getContext().getLinearComponentPatternMediator())
        {
        }

        /// <summary>
        /// The public constructor supplies the mediator from the viewer's own context.
        /// </summary>
        private LinearComponentPatternListener(
                     DesignSceneViewer viewer,
                     LinearComponentPatternMediator mediator)
            : base(viewer, mediator, LString.getLocalizedString("ACTION_LinearComponentListener"))
        {
            this.mediator = mediator;

            // The highlight selection must exist before activate runs, because preview updates add
            // to it.
            highlightSelection = new Selection();

            // Activating here means every new instance starts working immediately, with the
            // mediator field already set.
            activate();
        }

        public override void onActivate()
        {
            // Saved so onDeactivate can restore the filter that updatePreview overwrites.
            lastSelectionFilter = getViewer().getSelectionFilter();
            base.onActivate();
        }

        public override void onDeactivate()
        {
            getViewer().setSelectionFilter(lastSelectionFilter);

            base.onDeactivate();
        }

        public override void updatePreview(FrameAdapter previewBaseFrame)
        {
            base.updatePreview(previewBaseFrame);

            MatingInstance rowDirection = mediator.getRowDirectionInstance();
            MatingInstance columnDirection = mediator.getColumnDirectionInstance();
            MatingInstance layerDirection = mediator.getLayerDirectionInstance();

            // In the COMPONENT area picking is limited to filter value 4; otherwise edge, axis and
            // face mesh priorities are combined with two further flags.
            if (mediator.getCurrentInterestArea() == LinearComponentPatternMediator.COMPONENT)
            {
                getViewer().setSelectionFilter(4);
            }
            else
            {
                getViewer().setSelectionFilter(com.renvonix.design.ui.DesignSceneBuilder.EDGE_MESH_PRIORITY | 0x4000 | com.renvonix.design.ui.DesignSceneBuilder.AXIS_MESH_PRIORITY | com.renvonix.design.ui.DesignSceneBuilder.FACE_MESH_PRIORITY | 2);
            }

            // A direction the mediator has not set yet is null and is skipped, so only chosen
            // directions are highlighted.
            if (rowDirection != null)
            {
                highlightSelection.add(rowDirection);
            }

            if (columnDirection != null)
            {
                highlightSelection.add(columnDirection);
            }

            if (layerDirection != null)
            {
                highlightSelection.add(layerDirection);
            }
        }
    }
}
