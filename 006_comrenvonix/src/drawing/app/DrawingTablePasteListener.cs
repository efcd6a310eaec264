/*
 * Lets the user place a copy of a drawing table on the active sheet while a preview follows the
 * mouse. The constructor takes the canvas and preview frame from the viewer's scene builder and
 * clears the frame. It wraps the table in an adapter, activates the listener and sets the table's
 * position from the cursor. It then builds and positions the preview. Mouse moves reposition the
 * table and its preview, and a click adds a copy to the session. Escape, the popup menu and
 * deactivation erase the preview and clear the hint.
 */
using System;

using com.ms.com;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;

using com.renvonix.drawing.client;
using com.renvonix.drawing.ui;
using com.renvonix.engineering.ui;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.drawing.app
{
	using FrameAdapter = com.renvonix.ui.directX.FrameAdapter;
	using InterestArea = com.renvonix.utils.InterestArea;
	using IVisualAdapter = com.renvonix.ui.directX.IVisualAdapter;
	using LString = com.renvonix.executive.locale.LString;
	using Container = com.fenvovio.jgl.Container;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using InputIterator = com.fenvovio.jgl.InputIterator;
	/// <summary> Handles placement of drawing table views on a drawing sheet.
	/// </summary>
	public class DrawingTablePasteListener:DrawingListener
	{
		private com.renvonix.ui.directX.GeometryCanvas canvas;

		private static readonly InterestArea PASTE_DRAWING_TABLE = new InterestArea();
		private FrameAdapter previewFrame;
		private DrawingTableAdapter drawingTableAdapter;
		public DrawingTablePasteListener(SheetViewer viewer, IDrawingTable drawingTable): base(viewer, "ACTION_DrawingTableListener")
		{
			DrawingTablePasteListener thisInstance = this;
			DrawingSceneBuilder sceneBuilder = viewer.getDrawingSceneBuilder();
			canvas = sceneBuilder.getCanvas();
			previewFrame = sceneBuilder.getPreviewFrame();
			// Removes any earlier preview children so that only the adapter created in
			// createPreview is left in the frame.
			previewFrame.removeAllChildren();
			drawingTableAdapter = new DrawingTableAdapter(drawingTable);
			thisInstance.activate();
			initHints();
			
			com.ms.wfc.ui.Point cp = canvas.pointToClient(Control.getMousePosition());
			/* Convert mouse position to drawing position */
			if (!canvas.getClientRect().contains(cp))
			{
				// The cursor is outside the canvas, so the table starts under the canvas centre;
				// on an 800x600 canvas that is the plane point under pixel (400, 300).
				PointHolderXYZ pointHolder = this.getPointHolderOnPlane(canvas.getWidth() / 2, canvas.getHeight() / 2);
				drawingTable.setPosition(pointHolder.getPoint().get2DPoint());
			}
			else
			{
				PointHolderXYZ pointHolder2 = this.getPointHolderOnPlane(cp.x, cp.y);
				drawingTable.setPosition(pointHolder2.getPoint().get2DPoint());
			}
			
			thisInstance.createPreview();
			thisInstance.updatePreviewLocation();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public override void  initHints()
		{
			base.initHints();
			addHintString(PASTE_DRAWING_TABLE, LString.getLocalizedString("PASTE_DRAWING_TABLE"));
			updateHint(PASTE_DRAWING_TABLE);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public override void  onActivate()
		{
			base.onActivate();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public override void  onDeactivate()
		{
			this.erasePreview();
			base.onDeactivate();
			((DrawingBrowser) getViewer().getBrowser()).clearHint();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public override void  onEscape()
		{
			base.onEscape();
			this.erasePreview();
			((DrawingBrowser) getViewer().getBrowser()).clearHint();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public override void  updateMoveLocation(int currentX, int currentY)
		{
			DrawingTablePasteListener thisInstance = this;
			/* Handle mouse leaving the drawing region here */
			com.ms.wfc.ui.Point cp = canvas.pointToClient(Control.getMousePosition());
			// Only acts when the reported coordinates match the cursor's current client position;
			// any other pair leaves the table and preview where they were.
			if (!cp.Equals(new com.ms.wfc.ui.Point(currentX, currentY)))
			{
				return ;
			}
			
			PointUV pointUV = thisInstance.getPointHolderOnPlane(currentX, currentY).getPoint().get2DPoint();
			drawingTableAdapter.getDrawingTable().setPosition(pointUV);
			thisInstance.updatePreviewLocation();
			thisInstance.updateHint(PASTE_DRAWING_TABLE);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public override void  executeClickCommand(int currentX, int currentY)
		{
            // A copy is added, so the adapter's table keeps tracking the cursor afterwards; the
            // position comes from the click point, not from the table.
            getContext().getSession().addGeneralTable(drawingTableAdapter.getDrawingTable().copy(), getContext().getActiveDrawingSheet(), getPointHolderOnPlane(currentX, currentY).getPoint().get2DPoint());
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool executePopupMenuCommand(int currentX, int currentY)
		{
			// A right-click is handled like escape and reported as handled.
			this.onEscape();
			return true;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void  erasePreview()
		{
			if (previewFrame != null)
			{
				previewFrame.removeAllChildren();
			}
            canvas.invalidate();
		}
		private void  createPreview()
		{
			// updatePreviewLocation casts every child of previewFrame to DrawingTableFrameAdapter,
			// so the frame is expected to hold only such adapters.
			DrawingTableFrameAdapter frameAdapter = new DrawingTableFrameAdapter(canvas, drawingTableAdapter, previewFrame);
			// we don't want to rebuild the source everytime the location moves
			frameAdapter.updateSource(false);
            canvas.invalidate();
		}
		
		private void  updatePreviewLocation()
		{
			if (previewFrame != null)
			{
				/* update all preview frames pictures */
				for (int i = 0; i < previewFrame.countChildren(); i++)
				{
					DrawingTableFrameAdapter frameAdapter = (DrawingTableFrameAdapter) previewFrame.getChild(i);
					// Moves each preview to the table's current position without rebuilding its
					// source.
					frameAdapter.updatePosition();
				}
			}
            canvas.invalidate();
		}
	}
}
