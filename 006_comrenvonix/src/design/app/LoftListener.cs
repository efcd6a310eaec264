/*
 * Manages selection while a loft is being defined and draws no preview geometry of its own. The
 * LoftMediator's current interest area chooses the selection filter: sketches for profiles, or
 * edges and 3D sketches for the path. Multi-select is on in both areas. On activation it saves the
 * viewer's filter and registers a predicate that limits face picks to the current part.
 * Deactivation undoes each of these steps.
 */
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.design.ui;
using com.renvonix.design.client;
using com.renvonix.ui;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.ms.win32;
using com.ms.wfc;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using System.Windows.Forms;

namespace com.renvonix.design.app
{
    public sealed class LoftListener : PreviewTopologyListener
    {
        /// <summary>
        /// Typed reference to the mediator given to the base class, read to find the current
        /// interest area.
        /// </summary>
        private LoftMediator mediator;
        /// <summary>
        /// Viewer selection filter saved by onActivate and put back by onDeactivate.
        /// </summary>
        private int lastSelectionFilter;
        private MediatorObserver helper;
        /// <summary>
        /// Created once in the constructor, so the same object is both added and removed as a
        /// selection callback.
        /// </summary>
        private UnaryPredicate currentPartSelectionFilter;

        /// <summary>
        /// Initializes a new instance of the LoftListener class with the specified scene viewer and a default <see cref="LoftMediator"/>
        /// </summary>
        /// <param name="viewer">The DesignSceneViewer that should host this LoftListener</param>
        public LoftListener(DesignSceneViewer viewer)
            : this(viewer, viewer.getContext().getLoftMediator())
        {
        }

        /// <summary>
        /// Initializes a new instance of the LoftListener class with the specified scene viewer and <see cref="LoftMediator"/>
        /// </summary>
        /// <param name="viewer">The DesignSceneViewer that should host this LoftListener</param>
        /// <param name="mediator">The LoftMediator to use to interpret user actions.</param>
        private LoftListener(DesignSceneViewer viewer, LoftMediator mediator)
            : base(viewer, mediator, "ACTION_LoftListener")
        {
            currentPartSelectionFilter = new CurrentPartSelectionPredicate(this);

            this.mediator = mediator;
            activate();
        }

        /// <summary>
        /// Left empty because the loft adds no preview frames that need clearing or setting up.
        /// </summary>
        [JavaFlags(4)]
        public override void erasePreview(FrameAdapter previewBaseFrame)
        {
        }

        [JavaFlags(4)]
        public override void initPreview(FrameAdapter previewBaseFrame)
        {
        }

        [JavaFlags(4)]
        public override void updatePreview(FrameAdapter previewBaseFrame)
        {
            // Interest areas other than these two leave the filter and multi-select state as they
            // were.
            if (mediator.getCurrentInterestArea() == LoftMediator.SELECT_SKETCH)
            {
                getViewer().setSelectionFilter(com.renvonix.design.ui.DesignSceneBuilder.SKETCH_MESH_PRIORITY);
                setMultiSelecting(true);
            }
            else if (mediator.getCurrentInterestArea() == LoftMediator.SELECT_3DPATH)
            {
                // The two priority flags are combined with a bitwise OR so that either edges or 3D
                // sketches can be picked as the path.
                getViewer().setSelectionFilter(com.renvonix.design.ui.DesignSceneBuilder.EDGE_MESH_PRIORITY | com.renvonix.design.ui.DesignSceneBuilder.SKETCHXYZ_MESH_PRIORITY);
                setMultiSelecting(true);
            }
        }

        [JavaFlags(4)]
        public override void onActivate()
        {
            lastSelectionFilter = getViewer().getSelectionFilter();

            base.onActivate();

            // Sketches are made pickable straight away, matching the profile-selection area.
            getViewer().setSelectionFilter(com.renvonix.design.ui.DesignSceneBuilder.SKETCH_MESH_PRIORITY);

            getContext().addSelectionFilterCallback(currentPartSelectionFilter);
        }

        [JavaFlags(4)]
        public override void onDeactivate()
        {
            base.onDeactivate();

            getViewer().setSelectionFilter(lastSelectionFilter);

            getContext().removeSelectionFilterCallback(currentPartSelectionFilter);

            // Multi-select is turned off here because updatePreview leaves it on in both interest
            // areas.
            setMultiSelecting(false);
        }

        public class CurrentPartSelectionPredicate : UnaryPredicate
        {
            public virtual bool execute(object item)
            {
                // Anything that is not a face passes. A face passes only when its part is the
                // current one.
                return !(item is FaceInstance) || ((FaceInstance)item).getPart().isCurrent();
            }

            public CurrentPartSelectionPredicate(LoftListener loftlistener)
            {
                owner = loftlistener;
            }

            private LoftListener owner;
        }
    }
}
