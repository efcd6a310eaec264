using com.renvonix.designer.document.client;
using com.renvonix.designer.ui.client;
using com.renvonix.ui.directX;
using com.renvonix.designer.colorcenter;
using com.renvonix.geometry;
using com.renvonix.geometry.directX;
using com.renvonix.designer.document;
using com.renvonix.plato.imodeler.Topology;
using com.renvonix.designer.shapes.adapter;
using com.renvonix.designer.application;
using com.renvonix.designer.application.plato;
using com.renvonix.designer.client;
using com.renvonix.intellishape.controler;
using com.renvonix.designer.shapes.plato;
using com.renvonix.intellishape.relation;
using com.renvonix.designer.shapes.dimension;
using com.renvonix.plato;
using com.renvonix.designer.relation;
using com.renvonix.designer.application.plato.controlers;
using com.renvonix.jgl.server;
using com.renvonix.designer.shapes.canvas;
using com.renvonix.designer.application.plato.filters;
using com.renvonix.designer.shapes.edge;
using com.renvonix.designer.document.shapes;
using com.renvonix.ui.directX.adapter;
using com.renvonix.designer.document.stream;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.design.ui.directX;
using com.renvonix.design.ui.directX.adapter;
using com.renvonix.design.ui.directX.tools;
using com.renvonix.design.ui.adapter;
using com.renvonix.client.api;
using System.Runtime.CompilerServices;
using com.renvonix.mass;
using com.renvonix.executive;
using com.ms.vjsharp.cor;
using com.renvonix.minimodel;
using TopologyHelper = com.renvonix.design.ui.TopologyHelper;

namespace com.renvonix.design.app
{
    /// <summary>
    /// Selection tool for the draft feature. It switches the viewer's selection filter depending on
    /// which field of the draft page has focus.
    /// </summary>
    public sealed class DraftListener : PreviewTopologyListener
    {
        private DraftMediator mediator;
        private int lastSelectionFilter;

        public DraftListener(DesignSceneViewer viewer)
            : this(viewer, viewer.getContext().getDraftMediator())
        {
        }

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
            // The face list accepts several picks with filter 32; the other fields restore the
            // user's own filter and single selection.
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
            // The user's filter must be saved before the base activation runs, because that
            // activation can call updatePreview, which replaces the filter.
            lastSelectionFilter = getViewer().getSelectionFilter();
            base.onActivate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void onDeactivate()
        {
            // Put back the filter saved on activation before the base class tears down.
            getViewer().setSelectionFilter(lastSelectionFilter);
            base.onDeactivate();
        }
    }
}
