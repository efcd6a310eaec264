/*
 * Implements the shared behaviour for interactive sketch tools on a 3D sketch canvas: picking and
 * selecting objects, dragging a dimension's text point, lasso dragging, drawing guide lines and
 * preview symbols, and managing one change transaction on the sketch session. A host listener is
 * attached by initialize and detached by terminate, and almost every method goes through it for
 * the context, session, colours and canvases. Between those two calls, a position observer updates
 * the cursor text as the pointer moves. A selection filter callback is registered only while a
 * dimension is being dragged. Many hooks are empty or return fixed values so that concrete tools
 * can override them.
 */
using com.renvonix.utils;
using com.renvonix.design.client;
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using System;
using System.ComponentModel;
using com.renvonix.constraint;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.ms.wfc.ui;
using System.Windows.Forms;
using com.ms.vjsharp.lang;
using com.renvonix.design.app;

namespace com.renvonix.design.app.sketchXYZ
{
	[JavaInterfaces("1;com/renvonix/engineering/ui/ISketchPlugin;")]
    public abstract class SketchXYZPlugin : com.renvonix.engineering.ui.ISketchPlugin
	{
		/// <summary>
		/// Interest area used by initHints to register and show the default pick-objects hint.
		/// </summary>
		public static readonly InterestArea SketchXYZ_PICK_OBJECTS = new InterestArea();
		public static readonly InterestArea SketchXYZ_PICK_DRAG_SELECT = new InterestArea();
		/// <summary>
		/// Pen width for thin preview symbols; the chubby variant below is used for emphasised
		/// previews.
		/// </summary>
		public const System.Int32 PREVIEW_PENWIDTH = 0;
		public const System.Int32 PREVIEW_CHUBBY_PENWIDTH = 2;

		/// <summary>
		/// Set from outside through setBusyBodyContext; nothing else in this class reads it.
		/// </summary>
		[JavaFlags(4)]
		public com.renvonix.utils.IBusyBodyContextObject busyBodyContext;

		private Measurement angle;
		private bool canDrag = false;
		private bool canLassoDrag = false;
        private InterestArea currentInterestArea;
        private IDimensionPrimitiveXYZ dragDimension;
		private PointXYZ dragDimensionStartPoint;
        private HashMap interestAreaHintsMap = new HashMap();
		/// <summary>
		/// True while the tool waits for its first pick; reInitialize sets it back to true, and
		/// isInPickStartMode reports it.
		/// </summary>
		private bool inInitialPluginMode = true;
		private bool inStartLassoDragMode = true;
		private bool inEndLassoDragMode = false;
        private SketchXYZListener listener;
        /// <summary>
        /// Caches the first line pattern looked up by getPreviewSymbol; privateInitialize clears it
        /// so the next call looks it up again.
        /// </summary>
        private LinePattern lineDashedPattern = null;
        private Measurement distanceForCursor;
        private DimensionXYZ previewDimension;

		private bool draggingLasso = false;
		/// <summary>
		/// True while this plugin has an open change transaction on the session; it keeps open,
		/// close and cancel from being applied twice.
		/// </summary>
		private bool isReadyToCloseTransaction = false;

		private com.ms.wfc.ui.Point startLassoPoint;

		private ExtentXYZ selectionBox = null;
		private PointXYZ endPoint = null;
		private PointXYZ startPoint = null;

		private bool isSuspended;
		/// <summary>
		/// Set only for the duration of terminate(bool) and reset afterwards.
		/// </summary>
		private bool duringShutdown = false;

		/// <summary>
		/// Created once per instance so that initialize and terminate add and remove the same
		/// observer object.
		/// </summary>
		private java.util.Observer positionObserver;
		/// <summary>
		/// Registered as a selection filter only between startDimensionDragging and
		/// cancelDimensionDragging.
		/// </summary>
		private UnaryPredicate dragRolloverCallback;

		public SketchXYZPlugin()
		{
			positionObserver = new SketchXYZPlugin.CursorHintObserver(this);
			dragRolloverCallback = new SketchXYZPlugin.DragDimensionFilter(this);
		}

		public virtual void cancelChangeTransaction()
		{
			// Closing is skipped when no transaction is open, so this can be called repeatedly,
			// for example by onEscape, initialize and terminate.
			if (isReadyToCloseTransaction)
			{
                getSession().cancelChangeTransaction();
				isReadyToCloseTransaction = false;
			}
		}

		public virtual void closeChangeTransaction()
		{
			if (isReadyToCloseTransaction)
			{
                getSession().closeChangeTransaction();
				isReadyToCloseTransaction = false;
			}
		}

        public virtual System.Boolean getMultiSelect()
        {
            return false;
        }

		public virtual PlaneXYZ getElevatedPlane()
		{
			PlaneXYZ rv;
			// During a dimension drag, the dimension's own plane is used; otherwise the working
			// plane is shifted along its normal by the listener's elevation.
			if (dragDimension != null)
			{
				rv = dragDimension.getDimensionXYZ().getPlane();
			}
			else
			{
				rv = listener.getContext().getWorkingPlane().offset(listener.getElevation());
			}
			return rv;
		}
		
        public virtual DisplaySymbolXYZ getPreviewDashedSymbol(FigureXYZ figure)
		{
			return getPreviewSymbol(figure, LString.getLocalizedString("RENVONIX_DASHED"), listener.getLightPreviewColor(), PREVIEW_PENWIDTH);
		}

		public virtual DisplaySymbolXYZ getPreviewSymbol(FigureXYZ figure, System.String patternName, System.Int32 Color, System.Int32 penWidth)
		{
			DisplaySymbolXYZ symbol = new DisplaySymbolXYZ(figure);
			symbol.setColor(Color);
			symbol.setPenWidth(penWidth);
			// The pattern is looked up only once and then cached, so a later call with a different
			// patternName reuses the cached pattern until privateInitialize clears it. If the
			// lookup finds nothing, the symbol keeps its default line style.
			if (lineDashedPattern == null)
			{
				LineManager lineManager = new LineManager();
				lineDashedPattern = lineManager.getPatternById(patternName);
			}
			if (lineDashedPattern != null)
			{
				symbol.setLinePattern(lineDashedPattern);
			}
			return symbol;
		}

		public virtual DisplaySymbolXYZ getPreviewSolidSymbol(FigureXYZ figure)
		{
			DisplaySymbolXYZ symbol = new DisplaySymbolXYZ(figure);
			symbol.setColor(listener.getLightPreviewColor());
			symbol.setPenWidth(PREVIEW_PENWIDTH);
			return symbol;
		}

		public virtual DisplaySymbolXYZ getPreviewSolidChubbySymbol(FigureXYZ figure, System.Boolean lightColor)
		{
			DisplaySymbolXYZ symbol = new DisplaySymbolXYZ(figure);
            symbol.setColor(lightColor ? listener.getLightPreviewColor() : listener.getDarkPreviewColor());
			symbol.setPenWidth(PREVIEW_CHUBBY_PENWIDTH);
			return symbol;
		}

		public virtual System.Boolean isDirectCoordinateEntryAllowed()
		{
            return false;
        }

		public virtual System.Boolean isSelectAllAllowed()
		{
            System.Boolean rv = true;
			return rv;
		}

		public virtual System.String getCurrentInterestAreaHint()
		{
			// With no current interest area, this falls back to an empty hint rather than a map
			// lookup.
			return currentInterestArea == null ? "" : (string) interestAreaHintsMap.get(currentInterestArea);
		}

        public virtual System.Boolean getRestrictPick()
        {
            return true;
        }

        public virtual System.Boolean isInPickStartMode()
        {
            return inInitialPluginMode;
        }

        public virtual System.Boolean isInPointPickMode()
        {
            return false;
        }

        public virtual System.Boolean isInVectorPickMode()
        {
            return false;
        }

		public virtual void onEscape()
		{
			// The transaction is cancelled before the reset, so any uncommitted edits are rolled
			// back and are not left pending.
			cancelChangeTransaction();
			reInitialize();
		}

		public virtual System.Boolean reInitialize()
		{
			inInitialPluginMode = true;
			return privateInitialize();
		}

		public virtual void setBusyBodyContext(com.renvonix.utils.IBusyBodyContextObject busyBodyContext)
		{
			this.busyBodyContext = busyBodyContext;
		}

		public virtual void updateGuides(System.Object rolloverObject)
		{
            // A null rollover object leads to a null location, which clears the guides in the
            // overload below.
            PointXYZ guidesLocation = rolloverObject != null ? getListener().getSceneBuilder().getPickedPointForObject(rolloverObject) : null;
            updateGuides(guidesLocation);
		}

		public virtual void updateGuides(PointXYZ guidesLocation)
		{
			SketchXYZListener listener = getListener();
			// Guides are drawn only when the listener has them enabled and a location exists; in
			// every other case existing guide lines are removed.
			if (listener.showGuides() && guidesLocation != null)
			{
				Sequence guidePreview = getGuidePreview(guidesLocation);
				listener.updateGuideLines(guidePreview);
			}
			else
			{
				listener.clearGuideLines();
			}
		}

		[JavaFlags(0)]
        public virtual void cancelDragging() {}

		[JavaFlags(0)]
		public virtual void startDragging(System.Int32 currentX, System.Int32 currentY) {}

		[JavaFlags(0)]
		public virtual void stopDragging(System.Int32 currentX, System.Int32 currentY) {}

		[JavaFlags(0)]
		public virtual void updateDragLocation(System.Int32 currentX, System.Int32 currentY) {}

		[JavaFlags(0)]
		public virtual void doubleClick(System.Int32 currentX, System.Int32 currentY)
		{
			listener.clearInferences();
			// The base reInitialize always returns true, so setDefaultPlugin runs only when an
			// override returns false. The selection is cleared in both cases.
			if (reInitialize())
			{
				listener.updateAll();
			}
			else
			{
				listener.setDefaultPlugin();
			}
            listener.getContext().clearSelection();
		}

		[JavaFlags(0)]
		public virtual System.String getDefaultCursorID()
		{
            return "";
		}

		[JavaFlags(0)]
		public virtual Sequence getGuidePreview(PointXYZ currentPoint)
		{
			Sequence previewSymbols = new com.fenvovio.jgl.Array();
			PlaneXYZ workingPlane = getContext().getWorkingPlane();
			ColorScheme cScheme = listener.getColorScheme();
			System.Int32 colorX = cScheme.getColor(32);
			System.Int32 colorY = cScheme.getColor(32);
			System.Int32 colorZ = cScheme.getColor(31);
			// In elevation mode the listener supplies a base point; otherwise the current point is
			// used. Either one is projected onto the working plane.
			PointXYZ basePoint = listener.getElevationModeBasePoint(currentPoint);
			if (basePoint == null)
			{
				basePoint = workingPlane.project(currentPoint);
			}
			else
			{
				basePoint = workingPlane.project(basePoint);
			}
			PointUV projectedUV = workingPlane.mapXYZtoUV(basePoint);
			{
				// Line from the base point to the plane's V axis, at u = 0 with the same v. For
				// base UV (3, 4), it runs to UV (0, 4).
				DisplaySymbolXYZ projection = getPreviewSolidSymbol(new LineXYZ(basePoint, workingPlane.mapUVtoXYZ(new PointUV(0, projectedUV.v))));
				projection.setColor(colorX);
				previewSymbols.add(projection);
			}
			{
				// Line from the base point to the plane's U axis, at v = 0 with the same u. For
				// base UV (3, 4), it runs to UV (3, 0).
				DisplaySymbolXYZ projection = getPreviewSolidSymbol(new LineXYZ(basePoint, workingPlane.mapUVtoXYZ(new PointUV(projectedUV.u, 0))));
				projection.setColor(colorY);
				previewSymbols.add(projection);
			}
			AxisXYZ verticalAxis = new AxisXYZ(basePoint, workingPlane.normal);
			// Projects the actual point onto the normal through the base point, giving its height
			// above the working plane.
			PointXYZ deltaPoint = verticalAxis.getPointProjection(currentPoint);
			LineXYZ deltaLine = new LineXYZ(basePoint, deltaPoint);
			// The vertical segment is skipped when it is shorter than 1e-6, that is, when the
			// point lies on the working plane.
			if (deltaLine.getLength() > 1.0E-06)
			{
				DisplaySymbolXYZ projection = getPreviewSolidSymbol(deltaLine);
				projection.setColor(colorZ);
				previewSymbols.add(projection);
			}
			return previewSymbols;
		}

		[JavaFlags(16)]
		public java.util.Observer getPositionObserver()
		{
			return this.positionObserver;
		}

		[JavaFlags(0)]
		public virtual PointXYZ inferRelations(PointXYZ pickPoint, System.Double worldThreshold, IFigurePrimitiveXYZ coincidencePrimitive, Sequence alignmentHints)
		{
            // The base version applies no inference and returns the pick point unchanged.
            return pickPoint;
		}

		[JavaFlags(0)]
		public virtual void previewSelectedPoint(PointXYZ selectedPoint) {}

		[JavaFlags(0)]
		public virtual void previewSelectedVector(VectorXYZ selectedVector) {}

		[JavaFlags(0)]
		public virtual System.Boolean processKeyPress(com.ms.wfc.ui.KeyEvent @event)
		{
            return false;
		}

		[JavaFlags(0)]
		public virtual void setSelectedPoint(PointXYZ selectedPoint) {}

		[JavaFlags(0)]
		public virtual void setSelectedVector(VectorXYZ selectedVector) {}

		[JavaFlags(4)]
		public virtual void addInterestAreaHint(InterestArea interestArea, System.String hint)
		{
			interestAreaHintsMap.add(interestArea, hint);
		}

		[JavaFlags(4)]
		public virtual void initialize(SketchXYZListener listener, System.String actionTextResourceID)
		{
			// The listener must be stored first, because the calls that follow, and the context
			// lookups, go through it.
			this.listener = listener;
			cancelChangeTransaction();
			setPickStartMode(true);
			// The distance and angle measurements created here are reused by
			// getFormattedMeasurement and getFormattedAngle, so those need initialize to have run
			// first.
			distanceForCursor = new Measurement(0.0, listener.getContext().getDefaultDistanceFormat());
			// This registration is undone in terminate; without that, the observer would keep
			// updating the cursor after the tool is gone.
			listener.getPositionAlerter().addObserver(positionObserver);
			listener.setActionTextResourceIDOverride(actionTextResourceID);
            angle = listener.getContext().getAngleFactory().newMeasurement(0.0);
			updateGuides(null);
		}

		[JavaFlags(4)]
		public virtual void initialize(SketchXYZListener listener)
		{
			initialize(listener, null);
		}

		[JavaFlags(4)]
		public virtual void postInitialize()
		{
		}

		[JavaFlags(4)]
		public virtual void removeConstrainedPoint(IReferencePointXYZ constrainedPoint)
		{
			// Removes every constraint that the session reports for the point; a null result means
			// there is nothing to remove.
			Sequence constraints = listener.getSession().findConstraints(constrainedPoint);
			if (constraints != null)
			{
				ForwardIterator iterator = constraints.start();
				while (!iterator.atEnd())
				{
					IConstraintXYZ constraint = (IConstraintXYZ) iterator.get();
                    listener.getSession().removeConstraint(constraint);
					iterator.advance();
				}
			}
		}

		[JavaFlags(4)]
		public virtual void cancelDimensionDragging()
		{
			// Undoes what startDimensionDragging set up: it removes the rollover filter, clears
			// the preview, redraws the real dimension and forgets the drag state.
			if (dragDimension != null)
			{
                getContext().removeSelectionFilterCallback(dragRolloverCallback);
				listener.setDimensionPreview(null);
				listener.updateDimension(dragDimension);
				dragDimension = null;
				previewDimension = null;
			}
		}

		[JavaFlags(4)]
		public virtual void cancelLassoDragging()
		{
            // Does nothing unless a lasso drag is active. Otherwise it clears the selection
            // preview and resets the lasso state through privateInitialize.
            if (draggingLasso)
            {
                listener.clearSelectionPreview();
                listener.updateAll();
                privateInitialize();
                startLassoPoint = null;
                draggingLasso = false;
            }
		}

        [JavaFlags(4)]
		public virtual System.Boolean clearPreviewOnTerminate()
		{
            return true;
		}

		[JavaFlags(4)]
		public virtual void terminate()
		{
			// The steps run in order. The transaction is cancelled, the observer is removed, the
			// hint is reset, cursor text is cleared on every canvas, and the preview is cleared if
			// allowed. The listener is nulled last, so after this getContext returns null and
			// methods that use the listener can no longer work.
			cancelChangeTransaction();
			listener.getPositionAlerter().deleteObserver(positionObserver);
			listener.updateHint(Mediator.UNSPECIFIED);
			listener.processAllCanvases(new SketchXYZPlugin.CursorTextClearer(this));
			if (clearPreviewOnTerminate())
			{
				listener.clearPreview();
			}
			listener.setActionTextResourceIDOverride(null);
			listener = null;
		}

		[JavaFlags(4)]
		public virtual void terminate(System.Boolean duringShutdown)
		{
			// The flag is set only while terminate runs and is reset afterwards.
			this.duringShutdown = duringShutdown;
            terminate();
            this.duringShutdown = false;
		}

		[JavaFlags(4)]
		public virtual void click(System.Int32 currentX, System.Int32 currentY)
		{
			System.Object rolloverObject = listener.rolloverLocation(currentX, currentY);
			// Holding Control and Shift together picks in extended mode instead of selecting the
			// rollover object.
			if (listener.isControlling() && listener.isShifting())
			{
				listener.pickObjectExtended();
			}
			else
			{
				// The selection is replaced unless the listener's multiselect flag is set or Shift
				// is held, in which case the object is added.
				System.Boolean replace = (listener.getMultiselectFlag() || listener.isShifting()) ? false : true;
				listener.select(rolloverObject, replace, listener.getPointXYZ(currentX, currentY));
			}
		}

		[JavaFlags(4)]
		public virtual void constrainPrimitives(IFigurePrimitiveXYZ primitive1, IFigurePrimitiveXYZ primitive2, System.Int32 constraintType)
		{
			// Nothing is added when either primitive is null. Otherwise a two-element sequence,
			// primitive1 then primitive2, is passed to the session.
			if (primitive1 != null && primitive2 != null)
			{
				Sequence primitives = new com.fenvovio.jgl.Array(1, primitive1);
				primitives.add(primitive2);
                getSession().addSketchRelations(constraintType, primitives, true);
			}
		}

		[JavaFlags(4)]
		public virtual void enableDragging(System.Boolean canDrag)
		{
			this.canDrag = canDrag;
		}

		[JavaFlags(4)]
		public virtual void enableLassoDragging(System.Boolean canLassoDrag)
		{
			this.canLassoDrag = canLassoDrag;
		}

		[JavaFlags(4)]
		public virtual System.Boolean getChangeTransactionStatus()
		{
			return this.isReadyToCloseTransaction;
		}

		[JavaFlags(4)]
		public virtual SketchXYZContext getContext()
		{
			SketchXYZContext rv;
			// Returns null once terminate has cleared the listener.
			if (listener != null)
			{
				rv = listener.getContext();
			}
			else
			{
				rv = null;
			}
			return rv;
		}

		[JavaFlags(4)]
		public virtual ExtentXYZ getSelectionBox()
		{
			return this.selectionBox;
		}

		[JavaFlags(4)]
		public virtual InterestArea getCurrentInterestArea()
		{
			return this.currentInterestArea;
		}

		[JavaFlags(4)]
		public virtual System.String getFormattedAngle(System.Double value)
		{
			System.Boolean showUnits = getContext().getUnitOptions().getDefaultShowDimensionUnits();
			// Reuses the single angle measurement object, so its value is overwritten on every
			// call.
			angle.setValue(value);
			return angle.getLineString(showUnits);
		}

		[JavaFlags(4)]
		public virtual System.String getFormattedMeasurement(System.Double value)
		{
			System.Boolean showUnits = getContext().getUnitOptions().getDefaultShowDimensionUnits();
			distanceForCursor.setValue(value);
			return distanceForCursor.getLineString(showUnits);
		}

		[JavaFlags(4)]
		public virtual SketchXYZListener getListener()
		{
			return this.listener;
		}

		[JavaFlags(4)]
		public virtual System.Int32 getSelectionFilter()
		{
			return 2131673490;
		}

		[JavaFlags(4)]
		public virtual ISketchXYZSession getSession()
		{
			return listener.getSession();
		}

		[JavaFlags(4)]
		public virtual void initHints()
		{
            listener.addHintString(SketchXYZ_PICK_OBJECTS, LString.getLocalizedString("DLG_SketchXYZPlugin_973"));
			listener.updateHint(SketchXYZ_PICK_OBJECTS);
		}

		[JavaFlags(4)]
		public virtual System.Boolean isDraggable()
		{
            // Dragging needs canDrag to be true; in a collaborative session, it also needs this
            // user to hold the baton.
            System.Boolean rv = (canDrag && !( (getContext().isCollaborating()) && !getContext().isBatonHolder()));
			return rv;
		}

		[JavaFlags(4)]
		public virtual System.Boolean isDraggingDimension()
		{
			return dragDimension != null;
		}

		[JavaFlags(4)]
		public virtual System.Boolean isDraggingLasso()
		{
            System.Boolean rv = draggingLasso;
			return rv;
		}

		[JavaFlags(4)]
		public virtual System.Boolean isLassoDraggable()
		{
            System.Boolean rv = (canLassoDrag && !((getContext().isCollaborating()) && !getContext().isBatonHolder()));
			return rv;
		}

		[JavaFlags(4)]
		public virtual System.Boolean isMovingDimension()
		{
			return getListener().isShifting();
		}

		[JavaFlags(4)]
		public virtual void select(System.Object @object)
		{
			System.Boolean replace = true;
			// Same modifier handling as click, except that the listener's multiselect flag is not
			// taken into account here.
			if (listener.isControlling() && listener.isShifting())
			{
				listener.pickObjectExtended();
			}
			else
			{
				listener.select(@object, listener.isShifting() ? false : replace);
			}
		}

		[JavaFlags(4)]
		public virtual void setChangeTransactionStatus(System.Boolean transactionStatus)
		{
			this.isReadyToCloseTransaction = transactionStatus;
		}

		[JavaFlags(4)]
		public virtual void setCurrentInterestArea(InterestArea currentInterestArea)
		{
			this.currentInterestArea = currentInterestArea;
			// Shows the hint registered for this area through addInterestAreaHint.
			getListener().updatePointPageHint((string) interestAreaHintsMap.get(currentInterestArea));
		}

		[JavaFlags(4)]
		public virtual void setPickStartMode(System.Boolean inInitialPluginMode)
		{
			this.inInitialPluginMode = inInitialPluginMode;
		}

		[JavaFlags(4)]
		public virtual void setupChangeTransaction()
		{
			// Opens a transaction only if none is open, so repeated calls share one transaction
			// until it is closed or cancelled.
			if (!isReadyToCloseTransaction)
			{
                getSession().openChangeTransaction();
				isReadyToCloseTransaction = true;
			}
		}

		[JavaFlags(4)]
		public virtual System.Boolean startDimensionDragging(IDimensionPrimitiveXYZ dimension)
		{
			// While Shift is held, the current drag state is left untouched and the method only
			// reports whether a dimension is already being dragged.
			if (isMovingDimension())
			{
				return dragDimension != null;
			}
			dragDimension = dimension;
			if (dragDimension != null)
			{
				previewDimension = (DimensionXYZ) dragDimension.getDimensionXYZ();
				// Stores the original text location in world coordinates; stopDimensionDragging
				// passes it to the session as the starting point of the move.
				dragDimensionStartPoint = previewDimension.getPlane().mapUVtoXYZ(previewDimension.getDimension().getTextPoint());
				listener.processAllCanvases(new SketchXYZPlugin.DragDimensionFrameRemover(this));
                // The filter keeps the dimension being dragged out of rollover picks while the
                // preview follows the cursor.
                getContext().addSelectionFilterCallback(dragRolloverCallback);
				listener.setDimensionPreview(previewDimension);
			}
			return dragDimension != null;
		}

        [JavaFlags(4)]
		public virtual System.Boolean startLassoDragging(System.Int32 currentX, System.Int32 currentY)
		{
            // When lasso dragging is disabled, no state changes and the current draggingLasso flag
            // is returned.
            if (canLassoDrag)
            {
                privateInitialize();
                draggingLasso = true;
                startLassoPoint = new com.ms.wfc.ui.Point(currentX, currentY);
                PointXYZ sketchPoint = listener.getPointXYZ(currentX, currentY);
            }
            return draggingLasso;
		}

		[JavaFlags(4)]
		public virtual void stopDimensionDragging(System.Int32 currentX, System.Int32 currentY)
		{
			// The new text point is committed only when not collaborating or when holding the
			// baton. Otherwise the drag stays active and nothing is written.
			if (dragDimension != null && ((!getContext().isCollaborating()) || (getContext().isBatonHolder())))
			{
                getSession().modifyDimensionTextPoint(dragDimension, dragDimensionStartPoint, listener.getPointXYZ(currentX, currentY));
				cancelDimensionDragging();
			}
		}

		[JavaFlags(4)]
		public virtual void stopLassoDragging(System.Int32 currentX, System.Int32 currentY)
		{
			// The base version applies no lasso selection; it only ends the drag and clears its
			// preview.
			if (draggingLasso)
			{
				cancelLassoDragging();
			}
		}

		[JavaFlags(4)]
		public virtual System.String updateCursorHint(PointXYZ location)
		{
            return null;
		}

		[JavaFlags(4)]
		public virtual void updateDimensionDragging(System.Int32 currentX, System.Int32 currentY)
		{
			if (dragDimension != null)
			{
				// Moves the text point of the preview copy; the real dimension changes only when
				// stopDimensionDragging commits it.
				previewDimension.setTextPoint(listener.getPointXYZ(currentX, currentY));
				listener.setDimensionPreview(previewDimension, false);
			}
		}

		[JavaFlags(4)]
		public virtual void updateLassoDragging(System.Int32 currentX, System.Int32 currentY)
		{
		}

		[JavaFlags(4)]
		public virtual void updateMoveLocation(System.Int32 currentX, System.Int32 currentY)
		{
		}

		/// <summary>
		/// Shared reset used by reInitialize and by lasso start and cancel. It cancels any open
		/// transaction, clears the lasso and point state, the pattern cache and the inferences, and
		/// recreates both measurements. It always returns true.
		/// </summary>
		private System.Boolean privateInitialize()
		{
			cancelChangeTransaction();
			draggingLasso = false;
			inStartLassoDragMode = true;
			inEndLassoDragMode = false;
			startPoint = null;
			endPoint = null;
			selectionBox = null;
			lineDashedPattern = null;
			distanceForCursor = new Measurement(0.0, listener.getContext().getDefaultDistanceFormat());
			angle = listener.getContext().getAngleFactory().newMeasurement(0.0);
			getListener().clearInferences();
			return true;
		}

        private void processLassoPoint(PointXYZ point)
		{
		}

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone()
        {
            // Calls the ObjectImpl clone helper before returning the shallow copy made by
            // MemberwiseClone.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override System.String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

		[JavaInterfaces("1;java/util/Observer;")]
		[JavaFlags(32)]
		[InnerAttribute()]
		public class CursorHintObserver : java.util.Observer
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SketchXYZPlugin plugin;

			public virtual void update(java.util.Observable sender, System.Object argument)
			{
				// Reacts only to notifications that carry a PointXYZ; other arguments are ignored.
				if (argument is PointXYZ)
				{
					PointXYZ point = (PointXYZ)argument;
					SketchXYZListener listener = plugin.getListener();
					// Cursor text is left alone while the listener reports a drag in progress.
					if (!listener.isDragging())
					{
						// The text comes from updateCursorHint; the base version returns null, so
						// the cursor text is cleared.
						listener.getLastCanvas().setCursorText(plugin.updateCursorHint(point));
					}
				}
			}

			public CursorHintObserver(SketchXYZPlugin plugin)
			{
				this.plugin = plugin;
				if (plugin == null)
				{
					ObjectImpl.getClass(plugin);
				}
			}

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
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
		}

		[InnerAttribute()]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
		[JavaFlags(32)]
		public class DragDimensionFilter : UnaryPredicate
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SketchXYZPlugin plugin;

			public virtual System.Boolean execute(System.Object candidate)
			{
				System.Boolean flag = true;
				// XOR with true inverts the comparison, so every candidate except the dimension
				// being dragged passes the filter.
				return candidate.Equals(plugin.dragDimension) ^ flag;
			}

			public DragDimensionFilter(SketchXYZPlugin plugin)
			{
				this.plugin = plugin;
				if (plugin == null)
				{
					ObjectImpl.getClass(plugin);
				}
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
		}

		[InnerAttribute()]
		[JavaFlags(32)]
		public class CursorTextClearer : com.renvonix.ui.directX.GeometryCanvasFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SketchXYZPlugin plugin;

			/// <summary>
			/// Run on each canvas by terminate to remove any cursor text the plugin left behind.
			/// </summary>
			public override void executeCanvas(GeometryCanvas canvas)
			{
				canvas.setCursorText(null);
			}

			public CursorTextClearer(SketchXYZPlugin plugin)
			{
				this.plugin = plugin;
				if (plugin == null)
				{
					ObjectImpl.getClass(plugin);
				}
			}
		}

		[InnerAttribute()]
		[JavaFlags(32)]
		public class DragDimensionFrameRemover : com.renvonix.ui.directX.GeometryCanvasFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private SketchXYZPlugin plugin;

			public override void executeCanvas(GeometryCanvas canvas)
			{
				// Looks up the dragged dimension's frame on the listener's active canvas and
				// removes it, if one exists, so it is not shown during the drag.
				FrameAdapter frame = plugin.listener.getActiveCanvas().findFrameForObject(plugin.dragDimension);
				if (frame != null)
				{
					frame.remove();
				}
			}

			public DragDimensionFrameRemover(SketchXYZPlugin plugin)
			{
				this.plugin = plugin;
				if (plugin == null)
				{
					ObjectImpl.getClass(plugin);
				}
			}
		}
	}
}
