/*
 * Draws a live preview for a design tool, under its own child of the scene's preview frame, while
 * a mediator drives the operation. onActivate records the active canvas, creates and colours that
 * frame, and calls initPreview. It then creates a PreviewObserver on the mediator and activates
 * the mediator. Each notification rebuilds the preview if the observed mediator changed, refreshes
 * it while the mediator is active, and hands control to the default listener once the mediator is
 * inactive. Subclasses draw through initPreview, erasePreview and updatePreview, and each of them
 * receives the same frame.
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
using com.ms.wfc.core;


namespace com.renvonix.design.app
{
	public abstract class PreviewTopologyListener : DesignListener
	{
		/// <summary>
		/// PreviewObserver replaces this with the mediator it observes whenever the two differ.
		/// </summary>
		private Mediator mediator = null;
		private MediatorObserver helper = null;
		/// <summary>
		/// Created in onActivate and null until then, so the preview methods and onDeactivate
		/// depend on onActivate having run.
		/// </summary>
		private FrameAdapter previewBase = null;
		/// <summary>The canvas the preview is drawn on: the active canvas of the viewer.</summary>
		private GeometryCanvas previewCanvas = null;

		public abstract void initPreview( FrameAdapter previewBase );

		public abstract void erasePreview( FrameAdapter previewBase );

		public abstract void updatePreview( FrameAdapter previewBase );

		public PreviewTopologyListener( DesignSceneViewer viewer, com.renvonix.utils.Mediator mediator, string actionTextResourceID ) : base( viewer, actionTextResourceID )
		{
			this.mediator = mediator;
		}


		public override InterestArea getCurrentInterestArea()
		{
			return mediator.getCurrentInterestArea();
		}
		
		
		public override void executeDoubleClickCommand( int currentX, int currentY )
		{			
		}

		public virtual GeometryCanvas getPreviewCanvas()
		{
			return previewCanvas;
		}

		public override void onActivate()
		{
			base.onActivate();
			previewCanvas = getViewer().getActiveCanvas();
			previewBase = getViewer().getDesignSceneBuilder().getPreviewFrame().newChild();
			previewBase.setColor( getViewer().getSceneBuilder().getColorScheme().getColor( 22 ) );
			previewBase.setColorOverride( true );
			previewBase.setTransform( TransformXYZ.IDENTITY_TRANSFORM );
			initPreview( previewBase );
			// The observer is created only after initPreview, so any notification raised by
			// activate() finds an initialised preview.
			helper = new PreviewObserver(this, mediator);
			mediator.activate();
		}

		/// <summary>
		/// Erases while the old canvas is still recorded, records the new one, rebuilds and
		/// refreshes the preview there, then repaints.
		/// </summary>
		protected override void onActiveCanvasChanged()
		{
			this.erasePreview( previewBase );
			this.previewCanvas = getViewer().getActiveCanvas();
			this.initPreview( previewBase );
			this.updatePreview( previewBase );
			this.previewCanvas.invalidate();
		}

		public override void onDeactivate()
		{
			erasePreview( previewBase );
			previewBase.clearRecursive();
			previewCanvas.invalidate();
			mediator.deleteObserver( helper );
			mediator.cancel();
			base.onDeactivate();
		}


		public virtual void onObserve()
		{
		}


		/// <summary>
		/// Draws the shaft, a circle and two head lines as wire meshes, and returns without drawing
		/// if any argument is null. The size is the model distance between the back points of
		/// screen positions 0,0 and 0,20. Example: with indent 4, normal (0,0,1), start at z 10 and
		/// end at z 0, start minus end has a positive dot product, so indent becomes -4. The circle
		/// centre is then at z 6 on the axis through start, with radius 2, and the head lines run
		/// to its points at parameters 0.20 and 0.70.
		/// </summary>
		public virtual void addArrow( FrameAdapter arrowFrame, PointXYZ start, PointXYZ end, VectorXYZ normal )
		{
			if ( arrowFrame == null || start == null || end == null || normal == null )
				return;
			GeometryCanvas canvas = getViewer().getActiveCanvas();
			double indent = System.Math.Abs( canvas.getBackPointXYZ( 0, 0 ).distance( canvas.getBackPointXYZ( 0, 20 ) ) );
			VectorXYZ verticalOffset = start.subtract( end ).asVector();
			if ( verticalOffset.dotProduct( normal ) >= 0.0 )
				indent = -indent;
			AxisXYZ vertical = new AxisXYZ( start, normal.normalize() );
			PointXYZ center = vertical.getPointAtOffset( indent );
			PlaneXYZ arrowPlane = new PlaneXYZ( center, normal );
			CircleXYZ circle = new CircleXYZ( arrowPlane, System.Math.Abs( indent / 2.0 ) );
			PointXYZ arrowPoint1 = circle.getParametricPoint( 0.20 );
			PointXYZ arrowPoint2 = circle.getParametricPoint( 0.70 );
			arrowFrame.newWireMesh( new LineXYZ( start, end ), true );
			arrowFrame.newWireMesh( circle, true );
			arrowFrame.newWireMesh( new LineXYZ( start, arrowPoint1 ), true );
			arrowFrame.newWireMesh( new LineXYZ( start, arrowPoint2 ), true );
		}

		/// <summary>
		/// Uses the scene builder of the preview canvas for the colours, then updates the viewer;
		/// it does nothing unless both frames are given.
		/// </summary>
		public virtual void highlightArrow( FrameAdapter arrowFrame, FrameAdapter depthHotSpotFrame, bool highlight )
		{
			if ( arrowFrame != null && depthHotSpotFrame != null )
			{
				if ( highlight == true )
				{
					DesignSceneBuilder builder = getViewer().getDesignSceneBuilderForCanvas( getPreviewCanvas() );
					arrowFrame.setColor( builder.getRolloverColor() );
					depthHotSpotFrame.setColor( builder.getRolloverColor() );
				}
				else
				{
					DesignSceneBuilder builder = getViewer().getDesignSceneBuilderForCanvas( getPreviewCanvas() );
					arrowFrame.setColor( builder.getColorScheme().getColor( 22 ) );
					depthHotSpotFrame.setColor( builder.getColorScheme().getColor( 22 ) );
				}
				getViewer().update();
			}
		}
		
		public class PreviewObserver : MediatorObserver
		{
			private PreviewTopologyListener outer;

			public override void updateMediatorObserver( Mediator source, Object argument )
			{
				// A notification from a different mediator makes that mediator the listener's own
				// and rebuilds the preview from a cleared frame.
				if ( outer.mediator != getMediator() )
				{
					outer.mediator = getMediator();
					outer.previewBase.clearRecursive();
					outer.initPreview( outer.previewBase );
				}
				// An inactive mediator gets the preview erased and the default listener activated;
				// an active one gets the preview refreshed and every canvas invalidated.
				if ( outer.mediator.isActive() == false )
				{
					outer.erasePreview( outer.previewBase );
					outer.activateDefault();
				}
				else
				{
					outer.updatePreview( outer.previewBase );
					outer.invalidateAllCanvases();
				}
				outer.updateHint( outer.mediator.getCurrentInterestArea() );
				outer.onObserve();
			}

			
			public PreviewObserver(PreviewTopologyListener enclosingInstance, Mediator dummy0) : base(dummy0)
			{
				outer = enclosingInstance;
			}
		}
	}
}
