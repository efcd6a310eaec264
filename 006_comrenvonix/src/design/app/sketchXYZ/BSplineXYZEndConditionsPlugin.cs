/*
 * Drives the viewport side of B-spline end-condition editing: it draws a preview of the spline and
 * of tangent handles at its enabled ends, and lets the user drag those handles to change the
 * magnitudes. initialize stores the end-conditions mediator from the listener's context, builds an
 * observer on it, installs a selection filter and sets up preview colours and the drag cursor.
 * terminate removes the observer, filter and cursor sponsor and erases the preview. On each
 * mediator notification, the observer rebuilds the preview and redraws it, or switches the
 * listener to its default plugin once the mediator is inactive. A drag runs startDragging, then
 * updateDragLocation, then stopDragging.
 */
namespace com.renvonix.design.app.sketchXYZ
{
	using System;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.renvonix.design.client.sketchXYZ;
	using com.renvonix.design.sketchXYZ;
	using com.renvonix.geometry;
	using com.renvonix.ui.directX;
	using com.renvonix.tutorial;
	using com.renvonix.utils;
	using com.renvonix.ui;
	using com.ms.wfc.app;
	using com.ms.wfc.core;
	using com.ms.wfc.ui;
	using com.fenvovio.jgl;
	
	
	public class BSplineXYZEndConditionsPlugin:SelectionPlugin
	{
		
		[JavaFlags(12)]
		static BSplineXYZEndConditionsPlugin()
		{
			{
				// Cursor sponsor keyed on the DragPoint class, so the rollover helper can show the
				// move cursor over drag handles. It is shared by all plugin instances, registered
				// in initPreview and removed in terminate.
				dragPointSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(DragPoint)), "MOVE_CURSOR");
			}
		}

		private MediatorObserver mediatorObserver;
		private BSplineXYZEndConditionsMediator mediator;

		/// <summary>
		/// Display symbols that updatePreview rebuilds from scratch and erasePreview clears.
		/// </summary>
		[JavaFlags(4)]
		public Sequence previewSymbols;
		/// <summary>
		/// Hot spots for the drag handles. erasePreview removes each one from the scene before the
		/// list is cleared.
		/// </summary>
		[JavaFlags(4)]
		public Sequence previewHotSpots;
		
		/// <summary>
		/// Set by startDragging from the item under the cursor and cleared together by
		/// stopDragging. updateDragLocation does nothing while both are false.
		/// </summary>
		private bool isDraggingStartPoint;
		private bool isDraggingEndPoint;
		
		private const int MAGNITUDE_HOT_SPOT_PRIORITY = 1024 * 1024 * 16;
		/// <summary>
		/// Preview colours are static, so they are shared by every instance; initPreview reloads
		/// them from the listener's colour scheme each time a plugin initializes.
		/// </summary>
		[JavaFlags(12)]
		public static int INTERP_POINT_COLOR;
		[JavaFlags(12)]
		public static int SPLINE_COLOR;
		
		
		[JavaFlags(4)]
		public override void  initialize(SketchXYZListener listener)
		{
			base.initialize(listener);
			
			BSplineXYZEndConditionsMediator targetMediator = listener.getContext().getBSplineXYZEndConditionsMediator();
			initializeMediatorObserver(targetMediator);
			getContext().addSelectionFilterCallback(selectionFilterCallback);
			
			initPreview();
		}
		
		[JavaFlags(4)]
		public override int getSelectionFilter()
		{
			int selectionFilter = base.getSelectionFilter();
			selectionFilter |= com.renvonix.design.ui.DesignSceneBuilder.DIMENSION_MESH_PRIORITY;
			return selectionFilter;
		}
		
		[JavaFlags(4)]
		public override void  terminate()
		{
			mediator.deleteObserver(mediatorObserver);
			getContext().removeSelectionFilterCallback(selectionFilterCallback);
			
			getListener().getRolloverHelper().removeCursorSponsor(dragPointSponsor);
			
			erasePreview();
			
			base.terminate();
		}
		
		
		/// <summary>
		/// Marker objects that serve as the identities of the handle hot spots. startDragging tells
		/// the two ends apart by subclass, and the selection predicate always accepts them.
		/// </summary>
		[JavaFlags(34), InnerAttribute()]
		private class DragPoint
		{
		    [JavaFlags(2)]
			public DragPoint(BSplineXYZEndConditionsPlugin enclosingInstance)
			{
				this.outerInstance = enclosingInstance;
				if (enclosingInstance == null)
					ObjectImpl.getClass(enclosingInstance);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
			private BSplineXYZEndConditionsPlugin outerInstance;
		}
		[JavaFlags(34), InnerAttribute()]
		private class StartMagnitudeDragPoint:DragPoint
		{
		    [JavaFlags(2)]
		    public StartMagnitudeDragPoint(BSplineXYZEndConditionsPlugin enclosingInstance):base(enclosingInstance)
			{
				this.outerInstance = enclosingInstance;
				if (enclosingInstance == null)
					ObjectImpl.getClass(enclosingInstance);
			}
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private BSplineXYZEndConditionsPlugin outerInstance;
		}
		[JavaFlags(34), InnerAttribute()]
		private class EndMagnitudeDragPoint:DragPoint
		{
		    [JavaFlags(2)]
		    public EndMagnitudeDragPoint(BSplineXYZEndConditionsPlugin enclosingInstance):base(enclosingInstance)
			{
				this.outerInstance = enclosingInstance;
				if (enclosingInstance == null)
					ObjectImpl.getClass(enclosingInstance);
			}
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private BSplineXYZEndConditionsPlugin outerInstance;
		}
		
		/// <summary>
		/// One instance per end, created in the constructor. Each is passed to newHotSpotXYZ so
		/// that a rollover over a handle reports it.
		/// </summary>
		private StartMagnitudeDragPoint startMagnitudeDragPoint = null;
		private EndMagnitudeDragPoint endMagnitudeDragPoint = null;
		
		private static readonly CursorSponsor dragPointSponsor;
		
		
		[JavaFlags(4)]
		public override void  startDragging(int currentX, int currentY)
		{
			getListener().getRolloverHelper().rolloverLocation(currentX, currentY);
			System.Object item = getContext().getRollover();
			if (item is StartMagnitudeDragPoint)
				isDraggingStartPoint = true;
			else if (item is EndMagnitudeDragPoint)
				isDraggingEndPoint = true;
		}
		
		[JavaFlags(4)]
		public override void  stopDragging(int currentX, int currentY)
		{
			if (isDraggingStartPoint || isDraggingEndPoint)
			{
				updateDragLocation(currentX, currentY);
				isDraggingStartPoint = isDraggingEndPoint = false;
			}
		}
		
		[JavaFlags(4)]
		public override void  updateDragLocation(int currentX, int currentY)
		{
			if (!isDraggingEndPoint && !isDraggingStartPoint)
				return ;
			
			SketchXYZListener listener = getListener();

			listener.getRolloverHelper().rolloverLocation(currentX, currentY);
			
			// Do the math here since not all IRollovers will have access to our mediator.

			PointXYZ worldPoint = getListener().getPointXYZ(currentX, currentY);
			// The world point is used only for this check: positions that do not map to a finite
			// point are skipped, and the magnitude stays as it was.
			if (System.Double.IsNaN(worldPoint.x) || System.Double.IsNaN(worldPoint.y) || 
				System.Double.IsNaN(worldPoint.z) || (System.Double.IsInfinity(worldPoint.x) ||
				System.Double.IsInfinity(worldPoint.y) || System.Double.IsInfinity(worldPoint.z)))
			{
				return ;
			}

			// The inverted instance transform brings the world selection ray into the design
			// instance's frame before it is compared with the tangent axis.
			TransformXYZ worldToLocal = listener.getContext().getCurrentDesignInstance().getTransform().invert();

			AxisXYZ tangentAxis = null;
			if (isDraggingStartPoint)
			{
				VectorXYZ startTangent = mediator.getStartTangent().normalize();
				tangentAxis = new AxisXYZ(mediator.getStartPoint(), startTangent);
			}
			else
			{
				VectorXYZ endTangent = mediator.getEndTangent().negate().normalize();
				tangentAxis = new AxisXYZ(mediator.getEndPoint(), endTangent);
			}

			RayXYZ selectionRay = listener.getActiveCanvas().getSelectionRay(currentX, currentY);
			AxisXYZ selectionAxis = new AxisXYZ(selectionRay.start, selectionRay.end);
            selectionAxis = worldToLocal.transform(selectionAxis);
			// The point on the tangent axis nearest the mouse ray, taken as the closest point
			// between the two axes.
			PointXYZ closestPointOnTangentAxis = tangentAxis.getClosestPoint(selectionAxis);

			// Worked example: origin (0,0,0) and direction (1,0,0). A closest point of (3,0,0)
			// gives a magnitude of 3; a closest point of (-2,0,0) gives a distance of 2, which the
			// sign test below turns into -2.
			double magnitude = closestPointOnTangentAxis.distance(tangentAxis.origin);

			VectorXYZ tangentOffset = closestPointOnTangentAxis.subtract(tangentAxis.origin).asVector();
			if (tangentAxis.direction.dotProduct(tangentOffset) < 0)
				magnitude = - magnitude;

			if (isDraggingStartPoint)
				mediator.setStartMagnitude(magnitude);
			else
				mediator.setEndMagnitude(magnitude);
		}
		
		[JavaFlags(4)]
		virtual public void  initPreview()
		{
            initPreviewColorSchemes(getListener().getColorScheme());

            getListener().getRolloverHelper().registerCursorSponsor(dragPointSponsor);
		}
		
		[JavaFlags(4)]
		virtual public void  erasePreview()
		{
			ForwardIterator hotSpotsIterator = previewHotSpots.start();
			while (!hotSpotsIterator.atEnd())
			{
				HotSpotXYZ previewHotSpot = (HotSpotXYZ)hotSpotsIterator.nextElement();
				if (previewHotSpot != null)
				{
					previewHotSpot.remove();
				}
			}
			previewHotSpots.clear();
			getListener().clearPreview();
			previewSymbols.clear();
		}
		
		[JavaFlags(4)]
		virtual public void  updatePreview()
		{
			erasePreview();
			
			BSplineCurveXYZ previewBSpline = mediator.getPreviewBSpline();
			// If we previewed a primitive which didn't create the correct figure (since we support
			// multiple primitives, it is conceivable that the selected primitive is not a B-spline)...
			if (previewBSpline != null)
			{
				DisplaySymbolXYZ symbolXYZ = getPreviewSolidSymbol(previewBSpline);
				symbolXYZ.setColor(SPLINE_COLOR);
				previewSymbols.add(symbolXYZ);
			}
			
			if (mediator.isStartEnabled())
			{
				VectorXYZ tangent = mediator.getStartTangent().normalize();
				tangent = tangent.scale(mediator.getStartMagnitude());
				PointXYZ p1 = mediator.getStartPoint();
				PointXYZ p2 = p1.add(tangent.asPoint());
                LineXYZ line = new LineXYZ(p1, p2);
				DisplaySymbolXYZ displaySymbolXYZ = getPreviewSolidSymbol(line);
				displaySymbolXYZ.setColor(SPLINE_COLOR);
				previewSymbols.add(displaySymbolXYZ);
				HotSpotXYZ previewHotSpot = getListener().newHotSpotXYZ(startMagnitudeDragPoint, p2);
				previewHotSpot.setColor(INTERP_POINT_COLOR);
				previewHotSpot.setHotSpotType(HotSpotXYZ.HOT_SPOT_RECTANGLE);
				previewHotSpot.setHotSpotPenWidth(2);
				previewHotSpots.add(previewHotSpot);
			}
			
			if (mediator.isEndEnabled())
			{
				VectorXYZ tangent = mediator.getEndTangent().normalize();
				// The end magnitude is negated, so a positive end magnitude draws the handle back
				// along the end tangent from the end point.
				tangent = tangent.scale(- mediator.getEndMagnitude());
				PointXYZ p1 = mediator.getEndPoint();
				PointXYZ p2 = p1.add(tangent.asPoint());
                LineXYZ line = new LineXYZ(p1, p2);
				DisplaySymbolXYZ symbolXYZ = getPreviewSolidSymbol(line);
				symbolXYZ.setColor(SPLINE_COLOR);
				previewSymbols.add(symbolXYZ);
				HotSpotXYZ previewHotSpot = getListener().newHotSpotXYZ(endMagnitudeDragPoint, p2);
				previewHotSpot.setColor(INTERP_POINT_COLOR);
				previewHotSpot.setHotSpotType(HotSpotXYZ.HOT_SPOT_RECTANGLE);
				previewHotSpot.setHotSpotPenWidth(2);
				previewHotSpots.add(previewHotSpot);
			}
			
			// Hands the rebuilt symbols to the listener for display; the hot spots are created
			// through newHotSpotXYZ as they are built.
			getListener().updatePreview(previewSymbols);
		}
		
		
		/// <summary>
		/// Selection filter callback. Drag handles always pass. Other candidates pass only while
		/// the page's curve list has the interest area, and then only primitives whose figure is a
		/// BSplineCurveXYZ.
		/// </summary>
		[JavaFlags(32), InnerAttribute()]
		public class AnonymousClassUnaryPredicate:UnaryPredicate
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private BSplineXYZEndConditionsPlugin outerInstance;
			
			public AnonymousClassUnaryPredicate(BSplineXYZEndConditionsPlugin enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(BSplineXYZEndConditionsPlugin enclosingInstance)
			{
				this.outerInstance = enclosingInstance;
				if (enclosingInstance == null)
					ObjectImpl.getClass(enclosingInstance);
			}
			
			public  virtual bool execute(System.Object candidate)
			{
				if (candidate is DragPoint)
					return true;
				
				InterestArea currentInterestArea = outerInstance.getMediator().getCurrentInterestArea();
				if (currentInterestArea.Equals(BSplineXYZEndConditionsMediator.SET_CURVE))
				{
					return (candidate is IFigurePrimitiveXYZ && (((IFigurePrimitiveXYZ) candidate).getFigure() is BSplineCurveXYZ?true:false));
				}

				return false;
			}
		}
		private UnaryPredicate selectionFilterCallback;
		/// <summary>
		/// Mediator observer. While the mediator is active, each notification redraws the preview
		/// on every canvas; once it is inactive, the listener switches back to its default plugin.
		/// </summary>
		[JavaFlags(32), InnerAttribute()]
		public class AnonymousClassMediatorObserver:MediatorObserver
		{
			[JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private BSplineXYZEndConditionsPlugin outerInstance;
			
			public AnonymousClassMediatorObserver(BSplineXYZEndConditionsPlugin enclosingInstance, Mediator dummy0):base(dummy0)
			{
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(BSplineXYZEndConditionsPlugin enclosingInstance)
			{
				this.outerInstance = enclosingInstance;
				if (enclosingInstance == null)
					ObjectImpl.getClass(enclosingInstance);
			}
			
			public override void  updateMediatorObserver(Mediator source, System.Object argument)
			{
				if (!outerInstance.mediator.isActive())
				{
					outerInstance.getListener().setDefaultPlugin();
					return ;
				}
				
				outerInstance.updatePreview();
				outerInstance.getListener().invalidateAllCanvases();
			}
		}
		
		/// <summary>
		/// The observer is built with the mediator it watches; terminate later deletes it from that
		/// mediator.
		/// </summary>
		private void  initializeMediatorObserver(BSplineXYZEndConditionsMediator targetMediator)
		{			
            mediator = targetMediator;

            mediatorObserver = new AnonymousClassMediatorObserver(this, mediator);
		}

        private void initPreviewColorSchemes(ColorScheme colorScheme)
        {
            INTERP_POINT_COLOR = colorScheme.getColor(ColorScheme.SKETCH3D_BLOCK_POINT_COLOR_INDEX);
            SPLINE_COLOR = colorScheme.getColor(ColorScheme.PREVIEW_COLOR_INDEX);
        }
        
        /// <summary>
        /// The drag points and the filter predicate are created here, so they already exist before
        /// initialize installs the callback and updatePreview uses the handles.
        /// </summary>
        public BSplineXYZEndConditionsPlugin()
        {
            mediatorObserver = null;
            previewSymbols = new com.fenvovio.jgl.Array();
            previewHotSpots = new com.fenvovio.jgl.Array();
            isDraggingStartPoint = false;
            isDraggingEndPoint = false;
            startMagnitudeDragPoint = new StartMagnitudeDragPoint(this);
            endMagnitudeDragPoint = new EndMagnitudeDragPoint(this);
            selectionFilterCallback = new AnonymousClassUnaryPredicate(this);
        }
        
        /// <summary>
        /// Used by the selection predicate to read the current interest area.
        /// </summary>
        [JavaFlags(4)]
		public virtual BSplineXYZEndConditionsMediator getMediator()
		{
			return mediator;
		}
	}
}
