/*
 * Base for plugins that insert a drawing table through the view-insertion flow. The preview frame
 * gets one visual for each table boundary of the table being placed. The first mouse move calls
 * setupContext once. Later moves update the preview while the interest area is the final-location
 * pick. terminate cancels the change transactions and removes the placement frame unless a
 * shutdown is already under way.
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
using com.renvonix.engineering.app;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.utils;

namespace com.renvonix.drawing.app
{
	using BlockListener = com.renvonix.engineering.app.BlockListener;
	using FrameAdapter = com.renvonix.ui.directX.FrameAdapter;
	using GeometryCanvas = com.renvonix.ui.directX.GeometryCanvas;
	using InterestArea = com.renvonix.utils.InterestArea;
	using IVisualAdapter = com.renvonix.ui.directX.IVisualAdapter;
	using LString = com.renvonix.executive.locale.LString;
	using Container = com.fenvovio.jgl.Container;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using InputIterator = com.fenvovio.jgl.InputIterator;
	
	public abstract class DrawingTablePlugin:ViewInsertionPlugin
	{
		/// <summary>
		/// Stays true until the first move has run setupContext; while true, terminate does not
		/// cancel the session's transaction.
		/// </summary>
		private bool firstMovePending;
		
		public DrawingTablePlugin(IBusyBodyContextObject busyBodyContextObj):base(busyBodyContextObj)
		{
			
			firstMovePending = true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public override FrameAdapter createPreviewFrame(System.Object @object)
		{
			GeometryCanvas canvas = getListener().getActiveCanvas();
			FrameAdapter frame = canvas.newFrameAdapter();
			
			// The object passed in must be an IDrawingTable, or the cast fails.
			DrawingTableAdapter drawTablePreview = new DrawingTableAdapter((IDrawingTable) @object);
			
			ForwardIterator fi = drawTablePreview.getTableBoundaryAdapters().start();
			while (!fi.atEnd())
			{
				TableBoundaryAdapter boundary = (TableBoundaryAdapter) fi.nextElement();
				IVisualAdapter visual = canvas.forceVisualForObject(boundary);
				frame.addVisual(visual);
			}
			return frame;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public override VectorUV getViewAdjustedMovementVector()
		{
			// Measures from the origin, so the movement equals the last point's coordinates; a
			// last point of (5, 3) gives the vector (5, 3).
			return new VectorUV(PointUV.ORIGIN_UV, getViewPlacementLastPoint());
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public override void  initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_DrawingTablePlugin");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public override void  initHints()
		{
			base.initHints();
			// Placement starts directly in the final-location mode.
			setCurrentInterestAreaAndStartMode(ViewInsertionPlugin.PICK_FINAL_VIEW_LOCATION);
			
			BlockListener listener = getListener();
			listener.addHintString(ViewInsertionPlugin.PICK_FINAL_VIEW_LOCATION, LString.getLocalizedString("LOCATE_DRAWING_TABLE"));
			listener.updateHint(getCurrentInterestArea());
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public override void  updateMoveLocation(int currentX, int currentY)
		{
			if (firstMovePending)
			{
				firstMovePending = false;
				// The context is set up from the first cursor position seen.
				setupContext(currentX, currentY);
			}
			
			InterestArea currentPlacement = getCurrentInterestArea();
			if (currentPlacement == ViewInsertionPlugin.PICK_FINAL_VIEW_LOCATION)
			{
				updateViewPreviewLocation(currentX, currentY);
			}
			getListener().updateHint(currentPlacement);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool isClickingOnRightObject(System.Object rolloverObject)
		{
			// Any rollover object is accepted as a valid click target.
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool isFirstMove()
		{
			return firstMovePending;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public override void  terminate()
		{
			if (!isShuttingDownPlugin())
			{
				cancelChangeTransaction();
				if (!isFirstMove())
				{
                    // The session transaction is cancelled only once setupContext has run on the
                    // first move.
                    getDrawingContext().getSession().cancelChangeTransaction();
				}
				cleanupViewPlacementFrame();
			}
			// Raised around base.terminate so that any call back into terminate during it skips
			// the cancellation and cleanup; it is reset afterwards.
			shuttingDownPlugin = true;
			base.terminate();
			shuttingDownPlugin = false;
		}
	}
}
