/*
 * Places bill-of-materials table views. createViews asks the session how the BOM table splits into
 * row ranges and makes one view per range, laid out left to right from the placement start point.
 * The first pointer move calls setupContext once, and later moves drag the preview.
 * commitDrawingViewPosition then shifts every created view by the drag and closes the transaction
 * and changing session, while terminate cancels them instead.
 */
using System;

namespace com.renvonix.drawing.app
{
	
	using IDrawingSessionReplicated = com.renvonix.drawing.IDrawingSessionReplicated;
	using IDrawingSheet = com.renvonix.drawing.IDrawingSheet;
	using ISheetInhabitant = com.renvonix.drawing.ISheetInhabitant;
	
	
	using IBusyBodyContextObject = com.renvonix.utils.IBusyBodyContextObject;
	using InterestArea = com.renvonix.utils.InterestArea;
	using IBOMView = com.renvonix.drawing.IBOMView;
	using DrawingContext = com.renvonix.drawing.client.DrawingContext;
	using DrawingListener = com.renvonix.drawing.ui.DrawingListener;
	using IEngineeringSession = com.renvonix.engineering.IEngineeringSession;
	using IEngineeringSessionReplicated = com.renvonix.engineering.IEngineeringSessionReplicated;
	using PointUV = com.renvonix.geometry.PointUV;
	using VectorUV = com.renvonix.geometry.VectorUV;
	
	
	using Sequence = com.fenvovio.jgl.Sequence;
	using Array = com.fenvovio.jgl.Array;
	using Pair = com.fenvovio.jgl.Pair;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using Integer = java.lang.Integer;
	
	public class BOMViewPlugin : ViewInsertionPlugin
	{
		/// <summary>
		/// True until the first pointer move clears it, so setupContext runs once and isFirstMove
		/// reports whether it has run.
		/// </summary>
		private bool firstMove = true;
		/// <summary>
		/// Width of the view made last; it is kept between loop passes and between calls.
		/// </summary>
		private double viewWidth;

		
		public BOMViewPlugin(IBusyBodyContextObject busyBodyContext):base(busyBodyContext)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void initialize(com.renvonix.engineering.app.BlockListener listener)
		{
			base.initialize(listener, "ACTION_BOMViewPlugin");
		}
		/// <summary>
		/// Moves every created view by the drag displacement, then closes the transaction and the
		/// changing session that setupContext opened before createViews.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void commitDrawingViewPosition()
		{
			cleanupViewPlacementFrame();
			IDrawingSession session = this.getDrawingContext().getSession();
			VectorUV viewDisplacement = getViewAdjustedMovementVector();
			for (ForwardIterator viewIterator = this.getViews().start(); !viewIterator.atEnd(); )
			{
				ISheetInhabitant sheetInhabitant = (ISheetInhabitant) viewIterator.nextElement();
                // Each view derives its own movement vector from the shared drag displacement.
                session.offsetSheetInhabitant(sheetInhabitant, sheetInhabitant.getMovementVector(viewDisplacement).asPoint());
			}
            session.getRootSession().resetLoadingStatus();
			this.closeChangeTransaction();
            session.stopChangingSession();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override Sequence createViews()
		{
			DrawingContext dc = this.getDrawingContext();
			IDrawingSession session = dc.getSession();
			IDrawingSheet drawingSheet = dc.getActiveDrawingSheet();
			Sequence createdViews = new Array();
            session.startChangingSession();
			// Each split is a Pair of Integer values passed as the row arguments of newBOMView. A
			// null result creates no views but still closes the changing session.
			Sequence bomSplits = session.getBOMViewSplitRows(session.getBOMTableSession(), false, - 1.0);
			if (bomSplits != null)
			{
				
				// we're using the future drawing view value together with the
				// expected view width to find
				// where the following view in this loop would be.
				// thus we will be a little off each time we go around
				// the loop.
				PointUV nextViewLocation = this.getViewPlacementStartPoint();
				int offsetMultiplier = 0;
				for (ForwardIterator splits = bomSplits.start(); splits.hasMoreElements(); )
				{
					Pair split = (Pair) splits.nextElement();
					// The offset is 1.05 times the last view's width times the view's index. With
					// a start u of 10 and a first view 50 wide, view 0 sits at u = 10 and view 1
					// at 10 + 1.05·50·1 = 62.5. If view 1 is 40 wide, view 2 goes to 10 +
					// 1.05·40·2 = 94.
					PointUV viewLocation = new PointUV(nextViewLocation.u + (1.05 * this.viewWidth * offsetMultiplier), nextViewLocation.v);
					
					String newDrawingViewName = getNewIndexedName(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BOMViewPlugin_771"));
					IBOMView newBOMView = session.newBOMView(drawingSheet, viewLocation, newDrawingViewName, 1.0, 1.0, ((Integer) split.first).intValue(), ((Integer) split.second).intValue());
					this.viewWidth = newBOMView.getExtents().getWidth();
					createdViews.add(newBOMView);
					offsetMultiplier++;
				}
			}
            session.stopChangingSession();
			return createdViews;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void initHints()
		{
			base.initHints();
			// There is no figure-picking step: the mode starts at choosing the final location.
			setCurrentInterestAreaAndStartMode(ViewInsertionPlugin.PICK_FINAL_VIEW_LOCATION);
			DraftingListener draftingListener = (DraftingListener) getListener();
			draftingListener.addHintString(ViewInsertionPlugin.PICK_FINAL_VIEW_LOCATION, com.renvonix.executive.locale.LString.getLocalizedString("DLG_BOMViewPlugin_772"));
			draftingListener.updateHint(getCurrentInterestArea());
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void updateMoveLocation(int currentX, int currentY)
		{
			if (firstMove)
			{
				firstMove = false;
				setupContext(currentX, currentY);
			}
			InterestArea ia = getCurrentInterestArea();
			// The preview follows the pointer only in the location step, but the hint is refreshed
			// on every move.
			if (ia == ViewInsertionPlugin.PICK_FINAL_VIEW_LOCATION)
			{
				updateViewPreviewLocation(currentX, currentY);
			}
			getListener().updateHint(ia);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override bool isClickingOnRightObject(object rolloverObject)
		{
			// Any object is accepted, since only a location is needed.
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override bool isFirstMove()
		{
			return firstMove;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void terminate()
		{
			// The cancels run only when isShuttingDownPlugin is false. The session's own
			// transaction is cancelled only after the first move, once setupContext has run.
			if (!isShuttingDownPlugin())
			{
				this.cancelChangeTransaction();
				if (!isFirstMove())
				{
                    this.getDrawingContext().getSession().cancelChangeTransaction();
				}
				this.cleanupViewPlacementFrame();
			}
			// shuttingDownPlugin is true only while base.terminate runs.
			this.shuttingDownPlugin = true;
			base.terminate();
			this.shuttingDownPlugin = false;
		}
	}
}
