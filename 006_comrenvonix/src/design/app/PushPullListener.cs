/*
 * Runs one push/pull tool that either moves a face through MoveFaceMediator and MoveFaceListener
 * or extrudes a sketch through ExtrudeSketchMediator and ExtrudeSketchListener, depending on what
 * the user clicks. The base class receives the extrude mediator. setMoveFace records which
 * sub-listener owns the shared preview frame, and preview, erase and highlight calls go to that
 * one. Clicking a face while face mode is inactive, or a sketch while sketch mode is inactive,
 * commits or resets the other mode's preview, hands over its observers and copies its shading,
 * auto-commit and snap settings across. Drags go to whichever mediator is active, and the viewer's
 * selection filter follows whether a depth hot spot is being dragged.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.design.ui;
using com.renvonix.utils;
using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.design.client;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.executive;
using com.renvonix.engineering.client;
using com.renvonix.topology;
using com.renvonix.engineering.ui;
using vjsharp = com.ms.vjsharp;


namespace com.renvonix.design.app
{
	public sealed class PushPullListener : PreviewTopologyListener
	{
		public readonly static InterestArea PICK_OBJECTS = new InterestArea( "Pick Objects" );

		private readonly RolloverStatus STATUS_SELECTION_PLANAR = 
			new RolloverStatus( LString.getLocalizedString("PUSH_PULL_SELECTION_PLANAR_AND_SKETCH"),
			LString.getLocalizedString("PUSH_PULL_SELECTION_PLANAR_S")
			);
		private readonly RolloverStatus STATUS_SELECTION_SKETCH = 
			new RolloverStatus( LString.getLocalizedString("PUSH_PULL_SELECTION_PLANAR_AND_SKETCH"),
			LString.getLocalizedString("PUSH_PULL_SELECTION_SKETCH_S")
			);
		private readonly RolloverStatus STATUS_HOTSPOT = 
			new RolloverStatus( LString.getLocalizedString("PUSH_PULL_SELECTION_HOTSPOT"),
			LString.getLocalizedString("PUSH_PULL_SELECTION_HOTSPOT_S")
			);
		
		/// <summary>
		/// Returned when the rolled-over object offers nothing to push or pull.
		/// </summary>
		private readonly RolloverStatus STATUS_NULL = new RolloverStatus("","");

		private InterestArea oldInterestArea = Mediator.UNSPECIFIED;
		private DesignSceneViewer viewer = null;
		private MoveFaceMediator faceMediator = null;
		private ExtrudeSketchMediator sketchMediator = null;
		private MoveFaceListener faceListener = null;
		private ExtrudeSketchListener sketchListener = null;
		/// <summary>
		/// Depth increment given to the face mediator on each switch to face mode. It is set from
		/// the unit options in the constructor and taken from the face mediator on each switch to
		/// sketch mode.
		/// </summary>
		private double snapIncrement = 0.1;
		/// <summary>
		/// True while the face listener owns the preview and false while the sketch listener does;
		/// it starts false.
		/// </summary>
		private bool setMoveFace = false;
		/// <summary>
		/// Set when a depth drag ends, so that the next move event skips its rollover update once.
		/// </summary>
		private bool stopMoveRollover = false;
		/// <summary>
		/// True from a drag that starts on a depth hot spot until stopDragging; otherwise drag
		/// updates and the drag end are ignored.
		/// </summary>
		private bool isDraggingDepthPoint = false;
		/// <summary>
		/// The viewer's selection filter, saved in onActivate and put back in onDeactivate.
		/// </summary>
		private int lastSelectionFilter;

		/// <summary>
		/// Selection filter used while a depth hot spot is being dragged.
		/// </summary>
		private const int DEPTH_HOT_SPOT_PRIORITY = 16777216;
		private FactorySponsor depthPointFrameSponsor = null;
		public DepthDragPoint depthDragPoint = null;
		private static readonly CursorSponsor depthPointSponsor = null;



		/// <summary>
		/// Hands the extrude sketch mediator to the base class as the mediator it observes.
		/// </summary>
		public PushPullListener( DesignSceneViewer viewer )
            : this(viewer, viewer.getContext().getExtrudeSketchMediator())
		{}
		
		private PushPullListener(DesignSceneViewer viewer, Mediator mediator)
		: base(viewer, mediator, "ACTION_MoveFaceListener")
		{
			depthDragPoint = new DepthDragPoint( this );
			this.viewer = viewer;
			sketchMediator = viewer.getContext().getExtrudeSketchMediator();
			faceMediator = viewer.getContext().getMoveFaceMediator();
			setMoveFace = false;
			faceListener = new MoveFaceListener( viewer, false );
			sketchListener = new ExtrudeSketchListener( viewer, false );
			snapIncrement = getContext().getUnitOptions().getDefaultDistanceIncrement();
			// Runs after every field is set, so activation finds both mediators and both
			// sub-listeners in place.
			activate();
		}
		
		public override void executeClickCommand( int currentX, int currentY )
		{
			// Refreshes the rollover at the click point, so getRollover returns the clicked
			// object.
			updateRollover( currentX, currentY );
			EngineeringContext context = getContext();
			Object rolledOverObject = context.getRollover();
			// Switching to face mode: the sketch mediator's shading, auto-commit and snap settings
			// are read first, then copied onto the face mediator below.
			if ( rolledOverObject is FaceInstance && faceMediator.isActive() == false )
			{
				bool autoCommitState = sketchMediator.isAutoCommit();
				bool shadedPreviewState = sketchMediator.isShadedPreview();
				bool sketchSnap = sketchMediator.isEnableSnap();
				bool sketchSnapGeometry = sketchMediator.isSnapGeometry();
				bool sketchSnapIncrement = sketchMediator.isSnapIncrement();
				faceMediator.setCurrentInterestArea( MoveFaceMediator.SELECT_MOVE_FACES );
				// A committable extrusion is applied and otherwise its preview is reset. Either
				// way the sketch mediator's observers are unhooked onto the face mediator, and
				// only the reset path selects the clicked face.
				if ( sketchMediator.canCommit() == true )
				{
					sketchMediator.applyPreviewOperation();
					setMoveFace = true;
					sketchMediator.unhookObservers( faceMediator );
					faceMediator.setIsUpdatingAutoCommit( true );									// This will force an auto commit update above to be discarded.
				}
				else
				{
					sketchMediator.resetPreviewOperation();
					setMoveFace = true;
					sketchMediator.unhookObservers( faceMediator );
					context.select( rolledOverObject );
				}
				faceMediator.setName( faceMediator.getIndexedName( LString.getLocalizedString("LopMoveFace") ) );
				faceMediator.setCurrentInterestArea( MoveFaceMediator.SELECT_MOVE_FACES );
				faceMediator.setIsShadedPreview( shadedPreviewState );
				faceMediator.setIsAutoCommit( autoCommitState );
				faceMediator.setIsEnableSnap( sketchSnap );
				faceMediator.setIsSnapIncrement( sketchSnapIncrement );
				faceMediator.setIsSnapGeometry( sketchSnapGeometry );
				// snapIncrement holds the face mediator's own value from the last switch away from
				// it, or the unit default before any switch.
				faceMediator.setDepthIncrement( snapIncrement );
				// Passes the click that chose the face on to the face mediator.
				faceMediator.updateClickPosition( currentX, currentY );
			}
			else if ( rolledOverObject is IDesignSketch && sketchMediator.isActive() == false )
			{
				bool autoCommitState = faceMediator.isAutoCommit();
				bool shadedPreviewState = faceMediator.isShadedPreview();
				bool faceSnap = faceMediator.isEnableSnap();
				bool faceSnapGeometry = faceMediator.isSnapGeometry();
				bool faceSnapIncrement = faceMediator.isSnapIncrement();
				// Switching to sketch mode: keeps the face mediator's depth increment for a later
				// switch back, then copies its other settings the same way.
				snapIncrement = faceMediator.getDepthIncrement();
				sketchMediator.setIsOverlayControl( true );
				sketchMediator.setCurrentInterestArea( SketchOperationMediator.SELECT_SKETCH );
				// The commit and reset paths both select the clicked sketch.
				if ( faceMediator.canCommit() == true )
				{
					faceMediator.applyPreviewOperation();
					setMoveFace = false;
					faceMediator.unhookObservers( sketchMediator );
					context.select( rolledOverObject );
				}
				else
				{
					faceMediator.resetPreviewOperation();
					setMoveFace = false;
					faceMediator.unhookObservers( sketchMediator );
					context.select( rolledOverObject );
				}
				sketchMediator.setName( sketchMediator.getIndexedName( LString.getLocalizedString("DLG_ExtrudeSketchPage_502") ) );
				sketchMediator.setCurrentInterestArea( SketchOperationMediator.SELECT_SKETCH );
				sketchMediator.setIsShadedPreview( shadedPreviewState );
				sketchMediator.setIsAutoCommit( autoCommitState );
				sketchMediator.setIsEnableSnap( faceSnap );
				sketchMediator.setIsSnapIncrement( faceSnapIncrement );
				sketchMediator.setIsSnapGeometry( faceSnapGeometry );
			}
			else
			{
				// Clicks on anything else go to each active mediator, and then the object is
				// selected.
				if ( faceMediator.isActive() == true )
				{
					faceMediator.updateClickPosition( currentX, currentY );
				}
				if ( sketchMediator.isActive() == true )
				{
					sketchMediator.updateClickPosition( currentX, currentY );
				}
				context.select( rolledOverObject );
			}
		}

		/// <summary>
		/// Sub-listeners get their parameters before base.onActivate, which calls initPreview and
		/// so reaches them. The selection filter is saved first, so that onDeactivate can restore
		/// it.
		/// </summary>
		public override void onActivate()
		{
				faceListener.setParameters( viewer, faceMediator, depthPointFrameSponsor, getActiveCanvas(), getPreviewCanvas() );
                sketchListener.setParameters( viewer, sketchMediator, depthPointFrameSponsor, getActiveCanvas(), getPreviewCanvas() );
				getViewer().getRolloverHelper().setCompareRollover( true );
				lastSelectionFilter = getViewer().getSelectionFilter();
				base.onActivate();

                getActiveCanvas().enableRemedialRendering(true);
		}

		public override void onDeactivate()
		{
			// base.onDeactivate erases the preview through the current sub-listener before their
			// parameters are removed.
			base.onDeactivate();
			faceListener.removeParameters();
			sketchListener.removeParameters();
			getViewer().getRolloverHelper().setCompareRollover( false );
			getViewer().setSelectionFilter( lastSelectionFilter );
            getActiveCanvas().enableRemedialRendering(false);
		}

		public override RolloverStatus findRolloverStatus( Object rolledOverObject )
		{
			// During a depth drag only the cursor text is set; no highlighting or status lookup
			// happens.
			if ( isDraggingDepthPoint == true )
			{
				this.getViewer().getActiveCanvas().setCursorText(LString.getLocalizedString("PUSH_PULL_SELECTION_HOTSPOT_S"));
				return ROLLOVER_DEFAULT;
			}
			highlightArrow( rolledOverObject );
			if ( rolledOverObject is MoveFaceListener.DepthDragPoint || rolledOverObject is ExtrudeSketchListener.DepthDragPoint )
			{
				return STATUS_HOTSPOT;
			}
			else if ( rolledOverObject is FaceInstance )
			{
				// A face gets a status only when the face mediator's move type is 4 and the face
				// has a normal plane. A sketch gets one only when the sketch mediator reports it
				// available.
				if ( faceMediator.getMoveType() == 4 )
				{
					IFace face = ((FaceInstance)rolledOverObject).getFace();
					if ( face != null && face.hasNormalPlane() == true )
					{
						return STATUS_SELECTION_PLANAR;
					}
				}
			}
			else if ( rolledOverObject is IDesignSketch )
			{
				if ( sketchMediator.isSketchAvailable( (IDesignSketch)rolledOverObject ) == true )
				{
					return STATUS_SELECTION_SKETCH;
				}
			}
			return STATUS_NULL;
		}

		
		/// <summary>
		/// Only the sub-listener that owns the preview is told, with true when the object is that
		/// listener's depth drag point.
		/// </summary>
		public void highlightArrow( Object rolledOverObject )
		{
			if ( setMoveFace == true )
			{
				faceListener.highlightArrow( rolledOverObject is MoveFaceListener.DepthDragPoint );
			}
			else
			{
				sketchListener.highlightArrow( rolledOverObject is ExtrudeSketchListener.DepthDragPoint );
			}
		}

		public override void erasePreview( FrameAdapter previewBaseFrame )
		{
			if ( this.setMoveFace == true )
			{
				faceListener.erasePreview( previewBaseFrame );
			}
			else
			{
				sketchListener.erasePreview( previewBaseFrame );
			}
		}

		public override void initPreview( FrameAdapter previewBaseFrame )
		{
			// Nothing happens if the owning sub-listener is null.
			if ( setMoveFace == true && faceListener != null )
			{
				faceListener.initPreview( previewBaseFrame );
			}
			else if ( setMoveFace == false && sketchListener != null )
			{
				sketchListener.initPreview( previewBaseFrame );
			}
		}

		public override void updatePreview( FrameAdapter previewBaseFrame )
		{
			if ( setMoveFace == true )
			{
				faceListener.updatePreview( previewBaseFrame );
			}
			else
			{
				sketchListener.updatePreview( previewBaseFrame );
			}
			// The selection filter is reapplied after every preview update.
			setSelectionFilter();

		}

		public override void stopDragging( int currentX, int currentY )
		{
			// Ignored unless the drag began on a depth hot spot; the face mediator takes
			// precedence when both are active.
			if ( isDraggingDepthPoint == false )
				return;
			isDraggingDepthPoint = false; 
			if ( faceMediator.isActive() == true )
			{
				faceListener.stopDragging( currentX, currentY );
			}
			else if ( sketchMediator.isActive() == true )
			{
				sketchListener.stopDragging( currentX, currentY );
			}
			// The next move event skips its rollover update, and the arrow highlight is redone for
			// the current rollover.
			stopMoveRollover = true;
			setSelectionFilter();
			this.highlightArrow( getContext().getRollover() );
		}

		/// <summary>
		/// Skips exactly one rollover update after a depth drag ends, clearing the flag as it does.
		/// </summary>
		public override void updateMoveLocation(int currentX, int currentY )
		{
			if ( stopMoveRollover == false )
			{
				base.updateMoveLocation( currentX, currentY );
			}	
			else
			{
				stopMoveRollover = false;
			}	
		}

		public override void startDragging( int currentX, int currentY )
		{
			// Rolls over at the press point so the hot spot test sees the object under the cursor.
			// Drags that start off a hot spot are still forwarded, but updateDragLocation and
			// stopDragging then ignore them.
			this.getViewer().getRolloverHelper().rolloverLocation( currentX, currentY );
			Object rolledOverObject = getContext().getRollover();
			if ( rolledOverObject is MoveFaceListener.DepthDragPoint || rolledOverObject is ExtrudeSketchListener.DepthDragPoint )
				isDraggingDepthPoint = true;
			if ( faceMediator.isActive() == true )
			{
				// A mediator that cannot push or pull gets no drag start.
				if ( !faceMediator.canPushPull() )
					return;
				faceListener.startDragging( currentX, currentY );
			}
			else if ( sketchMediator.isActive() == true )
			{
				if ( !sketchMediator.canPushPull() )
					return;
				sketchListener.startDragging( currentX, currentY );
			}
		}
		
		public override void updateDragLocation( int currentX, int currentY )
		{
			if ( isDraggingDepthPoint == false )
				return;
			if ( faceMediator.isActive() == true )
			{
				faceListener.updateDragLocation( currentX, currentY );
			}
			else if ( sketchMediator.isActive() == true )
			{
				sketchListener.updateDragLocation( currentX, currentY );
			}
		}

		/// <summary>
		/// Uses DEPTH_HOT_SPOT_PRIORITY during a depth drag and a fixed filter otherwise.
		/// </summary>
		private void setSelectionFilter()
		{
			if ( isDraggingDepthPoint == true )
			{
				getViewer().setSelectionFilter( DEPTH_HOT_SPOT_PRIORITY );
			}
			else
			{
				getViewer().setSelectionFilter( 16785440 );
			}
		}

		/// <summary>
		/// Holds only a reference to the listener that created it.
		/// </summary>
		public class DepthDragPoint
		{
			private PushPullListener outer = null;

			public DepthDragPoint(PushPullListener outer) : base()
			{
				this.outer = outer;
			}
		}
	}
}
