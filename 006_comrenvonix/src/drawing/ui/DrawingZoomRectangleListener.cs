/*
 * Zooms a sheet viewer to a rectangle dragged with the mouse. startDragging records the start
 * point. Each drag update stretches the dragged box to the canvas's aspect ratio, stores its far
 * corner and draws the box over a fresh render. stopDragging maps the start point and the stored
 * corner to sheet coordinates and zooms to that rectangle's extents. It then refreshes the viewer
 * and returns to the previous listener through activateLast.
 */
using System;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.ms.wfc.ui;
using GeometryCanvas = com.renvonix.ui.directX.GeometryCanvas;
namespace com.renvonix.drawing.ui {
	
	public sealed class DrawingZoomRectangleListener:DrawingListener {
		private Point startPoint;
		private int oppositeCornerX;
		private int oppositeCornerY;
		
		public DrawingZoomRectangleListener(SheetViewer viewer)
			: base(viewer, "ACTION_DrawingZoomRectangleListener") {
			this.activate();
		}
		
		public override bool isStackable() {
			return true;
		}
		[JavaFlags(0x4)] 
		public override bool executePopupMenuCommand(int currentX, int currentY) {
			return false;
		}
		[JavaFlags(0x4)] 
		public override Cursor getCurrentCursor() {
			return (Cursor) LImage.getLocalizedImage("ZOOM_RECTANGLE_CURSOR");
		}
		[JavaFlags(0x4)] 
		public override void onActivate() {
			base.onActivate();
			// A rendering thread that is still running when the listener activates is stopped
			// first.
			if (getRenderingThread() != null && getRenderingThread().isAlive()) {
				stopRendering();
			}
		}
		[JavaFlags(0x4)] 
		public override void startDragging(int currentX, int currentY) {
			getViewer().startChangingView();
			startPoint = new Point(currentX, currentY);
		}
		[JavaFlags(0x4)] 
		public override void stopDragging(int currentX, int currentY) {
			GeometryCanvas canvas = getActiveCanvas();
			// The three screen corners (the start point, its horizontal partner and the opposite
			// corner) are mapped to sheet points by getFrontPoint.
			PointUV lower = canvas.getFrontPoint(startPoint.x, startPoint.y);
			PointUV other1 = canvas.getFrontPoint(oppositeCornerX, startPoint.y);
			PointUV upper = canvas.getFrontPoint(oppositeCornerX, oppositeCornerY);
			RectangleUV zoomedRectangle = new RectangleUV(lower, other1, upper);
			canvas.zoom(zoomedRectangle.getExtents());
			SheetViewer sheetViewer = getViewer();
			sheetViewer.getRolloverHelper().resetRollover();
			sheetViewer.invalidate();
			sheetViewer.getDrawingSceneBuilder().updateZoom();
			activateLast(true);
			getViewer().stopChangingView();
		}
		[JavaFlags(0x4)] 
		public override void updateDragLocation(int currentX, int currentY) {
			GeometryCanvas canvas = getActiveCanvas();
			double defaultAspectRatio = java.lang.Math.abs(canvas.getWidth() / (double) canvas.getHeight()); // drawing canvas' aspect ratio
			int lenghtOfXSide = java.lang.Math.abs(currentX - startPoint.x); // lenght of the side to be draw
			int lenghtOfYSide = java.lang.Math.abs(currentY - startPoint.y); // lenght of the side to be draw
			// The side that is short relative to the canvas ratio is lengthened. With an 800 by
			// 600 canvas (ratio about 1.333) and a 100 by 100 drag, X grows to 133. A zero Y
			// length gives an infinite or NaN ratio, which is never below the canvas ratio, so Y
			// is derived from X instead.
			if (lenghtOfXSide / (double) lenghtOfYSide < defaultAspectRatio)
				lenghtOfXSide = Utilities.doubleToInt(lenghtOfYSide * defaultAspectRatio);
			else lenghtOfYSide = Utilities.doubleToInt(lenghtOfXSide / defaultAspectRatio);
			// When the cursor is left of or above the start, the box extends back from the start
			// point, so the start stays a corner and the width and height stay non-negative.
			int rectLeftX = currentX >= startPoint.x ? startPoint.x : startPoint.x - lenghtOfXSide; // the cursor to the left of the start point
			int rectTopY = currentY >= startPoint.y ? startPoint.y : startPoint.y - lenghtOfYSide; // the cursor above the start point
			// The stored corner is the one opposite the start point, and stopDragging reads it.
			oppositeCornerX = currentX >= startPoint.x ? rectLeftX + lenghtOfXSide : rectLeftX;
			oppositeCornerY = currentY >= startPoint.y ? rectTopY + lenghtOfYSide : rectTopY;
			// paint
			canvas.render();
			canvas.drawForegroundRectangle(new Rectangle(rectLeftX, rectTopY, lenghtOfXSide, lenghtOfYSide));
		}
		[JavaFlags(0x4)] 
		public override void updateMoveLocation(int currentX, int currentY) {
		}
	}
}
