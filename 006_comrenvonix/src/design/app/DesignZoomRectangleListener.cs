/*
 * Lets the user drag a rectangle on the active canvas and then zooms the viewer to it.
 * startDragging opens a view change and records the start pixel and the canvas width-to-height
 * ratio. Each updateDragLocation renders the canvas and draws a rubber-band rectangle that is
 * widened or heightened to that ratio. stopDragging repeats the same fit in front-plane UV
 * coordinates, zooms to the resulting extent, closes the view change and calls activateLast. Both
 * fits depend on the aspectRatio captured at drag start.
 */
using System;
using com.renvonix.ui.directX;
using com.renvonix.geometry;
using com.renvonix.design.ui;
using com.renvonix.utils;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.ms.wfc.ui;

namespace com.renvonix.design.app
{
    public sealed class DesignZoomRectangleListener : DesignListener
    {
        private PlaneXYZ rectanglePlane;
        private Point startPoint;
        private FrameAdapter rectangleFrame;
        private static int FOREGROUND_RECT_COLOR;
        private double aspectRatio;

        public DesignZoomRectangleListener(DesignSceneViewer viewer)
            : base(viewer, "ACTION_DesignZoomRectangleListener")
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
        public override void executeClickCommand(int currentX, int currentY)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override Cursor getCurrentCursor()
        {
            return (Cursor)LImage.getLocalizedImage("ZOOM_RECTANGLE_CURSOR");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void onActivate()
        {
            base.onActivate();

            // A rendering thread still running when this tool is activated is stopped first.
            if (getRenderingThread() != null && getRenderingThread().isAlive())
            {
                stopRendering();
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void startDragging(int currentX, int currentY)
        {
            getViewer().startChangingView();
            startPoint = new Point(currentX, currentY);
            GeometryCanvas canvas = getActiveCanvas();
            // For example, an 800 by 400 canvas gives 2.0; this value is then fixed for the rest
            // of the drag.
            aspectRatio = java.lang.Math.abs(canvas.getWidth() / ((double)canvas.getHeight()));
            rectangleFrame = getActiveCanvas().getRoot().newChild();
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void stopDragging(int currentX, int currentY)
        {
            GeometryCanvas canvas = getActiveCanvas();
            PointUV startPointUV = canvas.getFrontPoint(startPoint.x, startPoint.y);
            PointUV endPointUV = canvas.getFrontPoint(currentX, currentY);
            double width = System.Math.Abs(endPointUV.u - startPointUV.u);
            double height = System.Math.Abs(endPointUV.v - startPointUV.v);
            // Whichever side is too short is grown so the box matches the canvas ratio. For
            // example, with a ratio of 2 and a drag 100 wide and 80 tall, 1.25 < 2, so the width
            // becomes 160.
            if (width / height < aspectRatio)
            {
                width = height * aspectRatio;
            }
            else
            {
                height = (width / aspectRatio);
            }

            // The box grows away from the start point toward the drag direction, so the start
            // corner stays put. For example, start u = 10, end u = 4 and width 8 give minU = 2.
            double minU = (endPointUV.u < startPointUV.u) ? startPointUV.u - width : startPointUV.u;
            double minV = (endPointUV.v < startPointUV.v) ? startPointUV.v - height : startPointUV.v;

            getViewer().zoomToExtents(new ExtentUV(minU, minV, minU + width, minV + height));
            getViewer().stopChangingView();
            // Runs once the zoom is done.
            activateLast();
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
            GeometryCanvas canvas = getActiveCanvas();
            int width = System.Math.Abs(currentX - startPoint.x);
            int height = System.Math.Abs(currentY - startPoint.y);
            // This is the same fit as stopDragging, done in pixels and rounded with doubleToInt,
            // so the outline shows the area the zoom will cover.
            if ((width) / ((double)height) < aspectRatio)
            {
                width = Utilities.doubleToInt(height * aspectRatio);
            }
            else
            {
                height = Utilities.doubleToInt(width / aspectRatio);
            }

            // This anchors the box at the start pixel in the same way as the UV box in
            // stopDragging.
            int minX = (currentX < startPoint.x) ? startPoint.x - width : startPoint.x;
            int minY = (currentY < startPoint.y) ? startPoint.y - height : startPoint.y;

            // do rendering now
            canvas.render();

            // update the display
            canvas.drawForegroundRectangle(new Rectangle(minX, minY, width, height));
        }
    }
}
