/*
 * Zooms a sheet viewer's active canvas as the mouse is dragged vertically. startDragging marks the
 * viewer as changing view, then saves the remedial-rendering state and turns it off. Each drag
 * update zooms by a factor taken from the vertical movement since the last location. stopDragging
 * and cancelDragging both restore the saved remedial setting and end the view change. stopDragging
 * also forces a render and refreshes the rollover, the viewer and the scene's zoom.
 */
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;
using GeometryCanvas = com.renvonix.ui.directX.GeometryCanvas;
namespace com.renvonix.drawing.ui {
	public sealed class DrawingZoomListener:DrawingListener {
		private bool wasRemedialRendering;
		private Cursor previousCursor;
		
		public DrawingZoomListener(SheetViewer viewer)
			: base(viewer, "ACTION_DrawingZoomListener") {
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
		public override void cancelDragging() {
			stopRendering();
			getActiveCanvas().enableRemedialRendering(wasRemedialRendering);
			getViewer().stopChangingView();
		}
		[JavaFlags(0x4)] 
		public override Cursor getCurrentCursor() {
			return (Cursor) LImage.getLocalizedImage("ZOOM_CURSOR");
		}
		[JavaFlags(0x4)] 
		public override void onActivate() {
			base.onActivate();
		}
		[JavaFlags(0x4)] 
		public override void onDeactivate() {
			base.onDeactivate();
		}
		[JavaFlags(0x4)] 
		public override void startDragging(int currentX, int currentY) {
			getViewer().startChangingView();
			wasRemedialRendering = getActiveCanvas().isRemedialRenderingEnabled();
			getActiveCanvas().enableRemedialRendering(false);
		}
		[JavaFlags(0x4)] 
		public override void updateDragLocation(int currentX, int currentY) {
			// move up or down, zoom in or out (opposite from screen)
			int deltaY = currentY - getLastLocation().y;
			// Each pixel of vertical movement changes the zoom by about 1%; for example 10 pixels
			// down gives a factor of about 1.105. The factor stays positive for any move.
			getActiveCanvas().zoom(System.Math.Exp(deltaY / 100.0));
		}
		[JavaFlags(0x4)] 
		public override void updateMoveLocation(int currentX, int currentY) {
		}
		[JavaFlags(0x4)] 
		public override void stopDragging(int currentX, int currentY) {
			getActiveCanvas().enableRemedialRendering(wasRemedialRendering);
			getActiveCanvas().forceUpdateRender();
			getViewer().getRolloverHelper().resetRollover();
			getViewer().invalidate();
			getViewer().getDrawingSceneBuilder().updateZoom();
			getViewer().stopChangingView();
		}
	}
}
