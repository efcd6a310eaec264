/*
 * Lets the user adjust a broken view by dragging the two breaker figures a BrokenViewMediator
 * supplies. On activation it registers a move cursor and frame sponsor for its drag marker class,
 * adds a bit to the viewer's selection filter, makes a preview frame and starts observing the
 * mediator. Each mediator change redraws both figures as wire meshes under the preview frame or,
 * once the mediator is inactive, erases the preview and returns to the default listener. Dragging
 * a figure's frame sends the pointer location to the mediator as that figure's offset.
 * onDeactivate undoes these steps and cancels the mediator.
 */
using System;

namespace com.renvonix.drawing.app
{
	using SheetViewer = com.renvonix.drawing.ui.SheetViewer;
	using DrawingSceneBuilder = com.renvonix.drawing.ui.DrawingSceneBuilder;
	using DrawingListener = com.renvonix.drawing.ui.DrawingListener;
	using CursorSponsor = com.renvonix.ui.CursorSponsor;
	using FrameAdapter = com.renvonix.ui.directX.FrameAdapter;
	using SceneViewer = com.renvonix.engineering.ui.SceneViewer;
	using EngineeringContext = com.renvonix.engineering.client.EngineeringContext;
	using DisplaySymbol = com.renvonix.engineering.app.DisplaySymbol;
	using BrokenViewMediator = com.renvonix.drawing.client.BrokenViewMediator;
	using PointUV = com.renvonix.geometry.PointUV;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using TransformXYZ = com.renvonix.geometry.TransformXYZ;
	using FactorySponsor = com.renvonix.utils.FactorySponsor;
	using IMeshProducer = com.renvonix.utils.IMeshProducer;
	using InterestArea = com.renvonix.utils.InterestArea;
	using Mediator = com.renvonix.utils.Mediator;
	using MediatorObserver = com.renvonix.utils.MediatorObserver;
	using Cursor = com.ms.wfc.ui.Cursor;
	using Control = com.ms.wfc.ui.Control;
	using Observer = java.util.Observer;
	
	public class BrokenViewListener : DrawingListener
	{
		private DrawingSceneBuilder sceneBuilder;
		private com.renvonix.ui.directX.GeometryCanvas canvas;

		/// <summary>
		/// Serves both as the default mesh ID of the two figure frames and as a bit ORed into the
		/// viewer's selection filter while active.
		/// </summary>
		private const int BROKEN_FIGURE_PRIORITY = 16777216;
		
		/// <summary>
		/// Selection filter in force before activation, restored in onDeactivate.
		/// </summary>
		private int previousFilter;
		
		private BrokenViewMediator mediator;
		
		private FrameAdapter previewFrame;
		
		private MediatorObserver mediatorObserver;
		
		/// <summary>
		/// Child frames of previewFrame holding the wire meshes of breaker figures 1 and 2; null
		/// before the first preview and after erasePreview.
		/// </summary>
		private FrameAdapter previewFigureFrame1;
		
		private FrameAdapter previewFigureFrame2;
		
		private FactorySponsor brokenFigureFrameSponsor;
		
		/// <summary>
		/// Two distinct marker objects, one per figure. Each figure frame is created for its
		/// marker, so a rollover returns the marker and a reference comparison tells which figure
		/// is under the pointer.
		/// </summary>
		private BrokenFigureForDrag brokenFigureForDrag1;
		
		private BrokenFigureForDrag brokenFigureForDrag2;
		
		/// <summary>
		/// startDragging sets at most one of these flags and stopDragging clears both.
		/// </summary>
		private bool isDragingBrokenFigure1 = false;
		
		private bool isDragingBrokenFigure2 = false;
		
		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(34)]
		private class BrokenFigureForDrag
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private BrokenViewListener Enclosing_Instance;
			[com.ms.vjsharp.cor.JavaFlags(2)]
			public BrokenFigureForDrag(BrokenViewListener enclosing_Instance)
			{
				Enclosing_Instance = enclosing_Instance;
				if (enclosing_Instance == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(enclosing_Instance);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Shows the move cursor over any object of the marker class.
		/// </summary>
		private static readonly CursorSponsor brokenFigureSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(BrokenFigureForDrag)), "MOVE_CURSOR");
		
		public BrokenViewListener(SheetViewer viewer, BrokenViewMediator mediator):base(viewer, "ACTION_BrokenViewListener")
		{
			this.brokenFigureForDrag1 = new BrokenFigureForDrag(this);
			this.brokenFigureForDrag2 = new BrokenFigureForDrag(this);
			this.mediator = mediator;
			this.sceneBuilder = viewer.getDrawingSceneBuilder();
			this.canvas = sceneBuilder.getCanvas();
			// activate is called last, after the markers, mediator, scene builder and canvas are
			// stored.
			activate();
		}
		
		public virtual DisplaySymbol getPreviewSymbol(FigureUV figure)
		{
			return new DisplaySymbol(figure);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  updatePreview(FrameAdapter previewFrame)
		{
			// Nothing is drawn while the mediator is inactive; when it cannot commit, the preview
			// is erased instead.
			if (!mediator.isActive())
			{
				return ;
			}
			if (!mediator.canCommit())
			{
				erasePreview();
				return ;
			}
			
			previewFrame.setZBufferOverride(true);
			
			// Each figure frame is made once, attached under the given frame and then reused.
			// Later updates only release its old meshes and add a wire mesh for the mediator's
			// current figure.
			if (previewFigureFrame1 == null)
			{
				previewFigureFrame1 = getActiveCanvas().newFrameForObject(brokenFigureForDrag1);
				previewFrame.addChild(previewFigureFrame1);
			}
			else
			{
				previewFigureFrame1.releaseAllMeshes();
			}
			previewFigureFrame1.setDefaultMeshID(BROKEN_FIGURE_PRIORITY);
			previewFigureFrame1.newWireMesh(mediator.getBreakerFigure1());
			
			if (previewFigureFrame2 == null)
			{
				previewFigureFrame2 = getActiveCanvas().newFrameForObject(brokenFigureForDrag2);
				previewFrame.addChild(previewFigureFrame2);
			}
			else
			{
				previewFigureFrame2.releaseAllMeshes();
			}
			previewFigureFrame2.setDefaultMeshID(BROKEN_FIGURE_PRIORITY);
			previewFigureFrame2.newWireMesh(mediator.getBreakerFigure2());
			
			// Invalidate followed by update redraws the canvas at once.
			this.canvas.invalidate();
			this.canvas.update();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onActivate()
		{
			getViewer().getRolloverHelper().registerCursorSponsor(brokenFigureSponsor);
			brokenFigureFrameSponsor = getActiveCanvas().addFrameSponsorForClass(java.lang.Class.FromType(typeof(BrokenFigureForDrag)));
			
			base.onActivate();
			// The old filter is saved before the broken-figure bit is added, so onDeactivate can
			// restore it exactly.
			previousFilter = getViewer().getSelectionFilter();
			getViewer().setSelectionFilter(previousFilter | BROKEN_FIGURE_PRIORITY);
			ensurePreviewFrame();
			
			// observe the mediator to keep the preview up to date
			mediatorObserver = new AnonymousClassMediatorObserver(this, mediator);
			mediator.activate();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  updateMoveLocation(int currentX, int currentY)
		{
			// The rollover is only updated while no pick list is showing.
			if (!isPickListActive())
			{
				updateRollover(currentX, currentY);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onDeactivate()
		{
			// The preview is erased before the observer is removed and the mediator cancelled;
			// afterwards the filter and both sponsors are put back.
			erasePreview();
			this.canvas.invalidate();
			
			mediator.deleteObserver(mediatorObserver);
			mediator.cancel();
			getViewer().setSelectionFilter(previousFilter);
			getViewer().getRolloverHelper().removeCursorSponsor(brokenFigureSponsor);
			getActiveCanvas().removeFrameSponsor(brokenFigureFrameSponsor);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  startDragging(int currentX, int currentY)
		{
			// Hit-tests at the press point, and the identity of the rollover picks the figure. Any
			// other object leaves both flags false, so later drag updates do nothing.
			getViewer().getRolloverHelper().rolloverLocation(currentX, currentY);
			System.Object rollover = getContext().getRollover();
			if (rollover is BrokenFigureForDrag)
			{
				if (rollover == brokenFigureForDrag1)
				{
					isDragingBrokenFigure1 = true;
				}
				else
				{
					if (rollover == brokenFigureForDrag2)
					{
						isDragingBrokenFigure2 = true;
					}
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  stopDragging(int currentX, int currentY)
		{
			if (isDragingBrokenFigure1 || isDragingBrokenFigure2)
			{
				// The release point is applied before the flags are cleared, so it becomes the
				// figure's last offset.
				updateDragLocation(currentX, currentY);
				isDragingBrokenFigure1 = false;
				isDragingBrokenFigure2 = false;
			}
			base.stopDragging(currentX, currentY);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  updateDragLocation(int currentX, int currentY)
		{
			PointUV location = getPoint(currentX, currentY);
			// Points with NaN or infinite coordinates are dropped, so the mediator only receives
			// finite offsets.
			if (System.Double.IsNaN(location.u) || System.Double.IsNaN(location.v) || System.Double.IsInfinity(location.u) || System.Double.IsInfinity(location.v))
			{
				return ;
			}
			if (isDragingBrokenFigure1)
			{
				mediator.setFigure1Offset(location);
			}
			else if (isDragingBrokenFigure2)
			{
				mediator.setFigure2Offset(location);
			}
		}
		
		private void  erasePreview()
		{
			// Child frames are removed before their parent. All three references are cleared so
			// that ensurePreviewFrame and updatePreview build new frames next time.
			if (previewFigureFrame1 != null)
			{
				previewFigureFrame1.remove();
			}
			if (previewFigureFrame2 != null)
			{
				previewFigureFrame2.remove();
			}
			if (previewFrame != null)
			{
				previewFrame.remove();
			}
			previewFigureFrame1 = null;
			previewFigureFrame2 = null;
			previewFrame = null;
		}
		
		/// <summary>
		/// Makes the preview frame when there is none: at activation, and again after erasePreview
		/// dropped it while the listener stays active.
		/// </summary>
		private void  ensurePreviewFrame()
		{
			if (previewFrame == null)
			{
				previewFrame = sceneBuilder.getPreviewFrame().newChild();
				
				// set common appearance settings for our "previewFrame"
				//
				// first: set the color for the entire frame
				previewFrame.setColor(getViewer().getSceneBuilder().getColorScheme().getColor(22));
				// second: ensure that the above color selection cascades down through all
				// objects in the frame tree
				previewFrame.setColorOverride(true);
				// finaly: start the frame with the Identity transform (no object group transforms)
				previewFrame.setTransform(TransformXYZ.IDENTITY_TRANSFORM);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  executeClickCommand(int currentX, int currentY)
		{
		}
		
		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
		public class AnonymousClassMediatorObserver : MediatorObserver
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private BrokenViewListener Enclosing_Instance;
			
			public AnonymousClassMediatorObserver(BrokenViewListener enclosing_Instance, Mediator mediator):base(mediator)
			{
				Enclosing_Instance = enclosing_Instance;
				if (enclosing_Instance == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(enclosing_Instance);
			}
			
			public override void  updateMediatorObserver(Mediator source, object argument)
			{
				// Once the mediator is inactive, the preview is erased and control passes back to
				// the default listener. Otherwise the frame is remade if it was erased, its
				// visuals are cleared and both figures are redrawn.
				if (!Enclosing_Instance.mediator.isActive())
				{
					Enclosing_Instance.erasePreview();
					Enclosing_Instance.activateDefault();
				}
				else
				{
					Enclosing_Instance.ensurePreviewFrame();
					Enclosing_Instance.previewFrame.removeAllVisuals();
					Enclosing_Instance.updatePreview(Enclosing_Instance.previewFrame);
					Enclosing_Instance.invalidateAllCanvases();
				}
			}
		}
	}
}
