/*
 * Drives the viewer's selection settings while the draft operation runs. The draft mediator's
 * current interest area decides whether the filter is changed: for the face list, the filter is
 * set to 32 and multi-select is turned on. The filter in force at activation is saved and put back
 * on deactivation. The preview hooks draw nothing.
 */
using com.renvonix.ui.directX;
using com.renvonix.geometry;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using System.Runtime.CompilerServices;
using com.renvonix.executive;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.app
{
    public sealed class DraftListener : PreviewTopologyListener
    {
        private DraftMediator mediator;
        private int lastSelectionFilter;

        public DraftListener(DesignSceneViewer viewer)
            : this(viewer, viewer.getContext().getDraftMediator())
        {
        }

        /// <summary>
        /// The public constructor passes the draft mediator from the viewer's context, so this
        /// listener and its base share one mediator.
        /// </summary>
        private DraftListener(DesignSceneViewer viewer, DraftMediator mediator)
            : base(viewer, mediator, "ACTION_DraftListener")
        {
            this.mediator = mediator;
            activate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void erasePreview(FrameAdapter previewBaseFrame)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void initPreview(FrameAdapter previewBaseFrame)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void updatePreview(FrameAdapter previewBaseFrame)
        {
            // Any other interest area puts back the filter saved in onActivate and turns
            // multi-select off.
            if (mediator.getCurrentInterestArea() == DraftMediator.FACE_BASED_ENTITIES)
            {
                getViewer().setSelectionFilter(32);
                setMultiSelecting(true);
            }
            else
            {
                getViewer().setSelectionFilter(lastSelectionFilter);
                setMultiSelecting(false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void onActivate()
        {
            // The filter is read before base.onActivate runs.
            lastSelectionFilter = getViewer().getSelectionFilter();
            base.onActivate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void onDeactivate()
        {
            // The filter is restored before base.onDeactivate runs.
            getViewer().setSelectionFilter(lastSelectionFilter);
            base.onDeactivate();
        }
    }
}
