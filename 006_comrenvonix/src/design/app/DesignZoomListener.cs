using com.renvonix.ui.directX;
using com.ms.wfc.ui;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.executive;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.renvonix.design.client;
using com.renvonix.design.ui;

namespace com.renvonix.design.app
{
    /// <summary>
    /// Zoom tool: dragging vertically scales the view about the rotation point.
    /// </summary>
    public sealed class DesignZoomListener : DesignListener
    {
        private Cursor previousCursor;
        private bool wasRemedialRendering;
        /// <summary>Whether the next drag step fetches the zoom centre (the scene builder's rotation point) again.</summary>
        private bool recomputeRotationPoint = true;
        /// <summary>The centre the drag zooms about.</summary>
        private PointXYZ origin;

        public DesignZoomListener(DesignSceneViewer viewer)
            : base(viewer, "ACTION_DesignZoomListener")
        {
            activate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool isStackable()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override bool executePopupMenuCommand(int currentX, int currentY)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void cancelDragging()
        {
            // A cancelled drag is ended as a finished one; stopDragging does not read the point.
            stopDragging(0, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void executeClickCommand(int currentX, int currentY)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override Cursor getCurrentCursor()
        {
            return (Cursor) com.renvonix.executive.locale.LImage.getLocalizedImage("ZOOM_CURSOR");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void onActivate()
        {
            base.onActivate();

            // Remember whether remedial rendering was on so that onDeactivate can restore it; the
            // tool keeps it off while it is active.
            wasRemedialRendering = getActiveCanvas().isRemedialRenderingEnabled();
            getActiveCanvas().enableRemedialRendering(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void onDeactivate()
        {
            base.onDeactivate();

            // Restore the state saved in onActivate, whatever stopDragging switched on in the
            // meantime.
            getActiveCanvas().enableRemedialRendering(wasRemedialRendering);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void startDragging(int currentX, int currentY)
        {
            // Remedial rendering and mesh refinement are held off for the whole drag; stopDragging
            // undoes each step in reverse order.
            getActiveCanvas().enableRemedialRendering(false);
            getActiveCanvas().setWantRemedial(false);
            getViewer().startChangingView(true);
            getActiveCanvas().suspendMeshRefinements();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void updateMoveLocation(int currentX, int currentY)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void updateDragLocation(int currentX, int currentY)
        {
            //location the orientation center point to zoom to it
            if (recomputeRotationPoint)
            {
                // The zoom centre is fetched once per drag and reused for every move after that,
                // until stopDragging sets the flag again.
                origin = getSceneBuilder().getRotationPoint();
                recomputeRotationPoint = false;
            }

            // Each step zooms by the vertical movement since the last event, at about 1% per pixel.
            // For example, a move of 10 px down gives a factor of about 1.105, and 10 px up about
            // 0.905. The factor stays positive for any move.
            int deltaY = currentY - getLastLocation().y;
            getViewer().zoom(System.Math.Exp(deltaY / 100.0), origin);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void stopDragging(int currentX, int currentY)
        {
            getActiveCanvas().resumeMeshRefinements();
            getViewer().stopChangingView();
            // Turns remedial rendering on even if it was off when the tool was activated;
            // onDeactivate later puts back the saved state.
            getActiveCanvas().enableRemedialRendering(true);
            getActiveCanvas().setWantRemedial(true);
            // Makes the next drag pick up the current rotation point again.
            recomputeRotationPoint = true;
        }
    }
}
