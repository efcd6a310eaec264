using com.renvonix.design.client;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.design.app;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
namespace com.renvonix.design.ui
{
    /// <summary>
    /// Base listener for design views. Rotation, movement and zoom are on from construction, and
    /// section picking is off each time the listener activates.
    /// </summary>
    public abstract class DesignListener : PropertyAnnotationListener
    {
        internal DesignSceneViewer viewer;


        public DesignListener(DesignSceneViewer viewer, string actionTextResourceID) 
            : base(viewer,actionTextResourceID)
        {		
            this.viewer = viewer;
            enableRotation();
            enableMovement();
            enableZoom();
        }

        public override void cancel()
        {
            // Cancelling leaves this listener by switching the viewer back to its default
            // listener.
            activateDefault();
        }

        /// <summary>The point of the active canvas's front plane under the screen point (NaN where the view maps none).</summary>
        public PointUV getPoint(int x, int y)
        {
            return getActiveCanvas().getFrontPoint(x, y);
        }

        /// <summary>The plane through the point that faces the viewer: its normal is the pick ray at the screen point.</summary>
        public PlaneXYZ getParallelPlane(PointXYZ point, int x, int y)
        {
            return new PlaneXYZ(point, getRay(x, y).getVector().normalize());
        }

        /// <summary>
        /// Turns the scene by the mouse travel since the last location: about the builder's rotation
        /// axis when it is an axis, else about the rotation point, a sideways travel about the
        /// screen's up direction and an up or down travel about its right direction; the canvas's
        /// width of travel is a full turn.
        /// </summary>
        public void rotateScene(int currentX, int currentY)
        {
            if (!isRotationEnabled())
                return;
            GeometryCanvas canvas = getActiveCanvas();
            com.ms.wfc.ui.Point last = getLastLocation();
            double radiansPerPixel = 2 * System.Math.PI / System.Math.Max(1, canvas.getWidth());
            double turnX = (currentX - last.x) * radiansPerPixel;
            double turnY = (currentY - last.y) * radiansPerPixel;
            object rotationObject = getSceneBuilder().getRotationObject();
            if (rotationObject is AxisXYZ)
            {
                canvas.rotateScene((AxisXYZ)rotationObject, turnX);
                return;
            }
            PointXYZ center = rotationObject is PointXYZ ? (PointXYZ)rotationObject : PointXYZ.ORIGIN_XYZ;
            TransformXYZ screenToWorld = canvas.getSceneTransform().rotationComponent().invert();
            if (turnX != 0)
                canvas.rotateScene(new AxisXYZ(center, screenToWorld.transform(VectorXYZ.UNIT_NORMAL_Y)), turnX);
            if (turnY != 0)
                canvas.rotateScene(new AxisXYZ(center, screenToWorld.transform(VectorXYZ.UNIT_NORMAL_X)), turnY);
        }

        /// <summary>
        /// Turns a participant's arrow so that its tail follows the pointer: it then points from the
        /// pointer (on the plane through its interest point that faces the viewer) at the interest point.
        /// </summary>
        public void rotateArrow(com.renvonix.collaboration.ParticipantArrow arrow, int currentX, int currentY)
        {
            PointXYZ interestPoint = arrow.getInterestPoint();
            PointXYZ tail = getParallelPlane(interestPoint, currentX, currentY).getRayIntersectXYZ(getRay(currentX, currentY));
            if (tail != null && !tail.Equals(interestPoint))
                arrow.setArrowDirection(new VectorXYZ(tail, interestPoint).normalize());
        }

        public virtual DesignContext getContext()
        {
            return viewer.getContext();
        }

        public virtual DesignInstance getDesign()
        {
            return getContext().getCurrentDesign();
        }

        public virtual IDesignSession getSession()
        {
            return getContext().getCurrentSession();
        }

        public virtual DesignSceneViewer getViewer()
        {
            return viewer;
        }

        public void disableSectionPicking()
        {
            viewer.setCanPickSectionedTopology(false);
        }

        public void enableSectionPicking()
        {
            viewer.setCanPickSectionedTopology(true);
        }

        protected override void executeSpaceBallButtonClick(SpaceBallController.SpaceBallEvent @event)
        {
            int buttonID = @event.getButtonID();

            // Only this second read of the button ID picks the action. Buttons 16, 1024, 2048 and
            // 31 are fully handled here and never reach the base handler.
            int actionButtonID = @event.getButtonID();
            switch (actionButtonID)
            {
                default:
                    break;
                case 16:
                    DesignEditor designEditor = (DesignEditor)getViewer().getBrowser();
                    // Rotating the part needs the editor's edit permission. Without it the press
                    // is used up with no effect.
                    if (designEditor.canEdit())
                    {
                        ViewCommandFactory.newRotatePart(designEditor).execute();
                    }
                    return;
                case 1024:                  
                    viewer.previousView();
                    return;
                case 2048:                  
                    viewer.nextView();
                    return;
                case 31:                
                    viewer.zoomToFit();
                    return;
            }
            base.executeSpaceBallButtonClick(@event);
        }

        public virtual PointXYZ getAnnotationAnchorPoint(Annotation annotation, int currentX, int currentY)
        {
            // Only the first leader's target point anchors the annotation, so the annotation must
            // have at least one leader.
            Leader leader = (Leader)annotation.getLeaders().front();
            IPointProducerXYZ toPoint = leader.getToPoint();
            PointXYZ point = toPoint.getPoint();
            return getAnnotationAnchorPoint(point, currentX, currentY);
        }

        public virtual PointXYZ getAnnotationAnchorPoint(PointXYZ root, int currentX, int currentY)
        {
            RayXYZ ray = getRay(currentX, currentY);
            // The plane passes through the root and is normal to the view ray, so the anchor moves
            // in a plane facing the viewer at the root's depth.
            PlaneXYZ planeXYZ = new PlaneXYZ(root, ray.getVector());
            PointXYZ rayIntersectXYZ = planeXYZ.getRayIntersectXYZ(ray);
            return rayIntersectXYZ;
        }

        public virtual ExtentXYZ getPreviewExtents()
        {
            // Returning null here means no preview extents; subclasses override this to supply
            // them.
            return null;
        }

        public override void onActivate()
        {
            base.onActivate();
            // This runs after the base activation, so section picking stays off even if the base
            // turns it on.
            disableSectionPicking();
        }

        public override bool rotateViewAroundPickedPoint()
        {
            return true;
        }

        public override void wheelRoll(double delta)
        {
            // Both wheel overloads put the base zoom between start and stop calls, so the viewer
            // treats the roll as one view change.
            getViewer().startChangingView();
            base.wheelRoll(delta);
            getViewer().stopChangingView();
        }

        public override void wheelRoll(double delta, int currentX, int currentY)
        {
            getViewer().startChangingView();
            base.wheelRoll(delta, currentX, currentY);
            getViewer().stopChangingView();
        }
    }
}
