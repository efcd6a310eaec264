/*
 * Turns mouse, keyboard and drag input on the design canvases into 3D sketch edits. Each event
 * goes to the active SketchXYZPlugin, and screen positions become sketch points through rollover
 * picking, reference-point reuse, elevation mode and grid snapping. Each canvas gets its own
 * SketchXYZSubScene, built on first use and kept in a map. Display changes go out to every canvas
 * through processAllSubScenes with small function objects. The constructor ends by calling
 * activate. onActivate pushes the context, fetches the session, installs the default plugin and
 * attaches the observers. onDeactivate undoes these steps, and the observers feed context, profile
 * and position changes back into updateListener and updateAll.
 */
using System.Runtime.CompilerServices;
using com.renvonix.constraint;
using com.renvonix.design.client;
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.design.sketchXYZ;
using com.renvonix.design.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using WFCPoint = com.ms.wfc.ui.Point;
using Control = com.ms.wfc.ui.Control;
using Form = com.ms.wfc.ui.Form;
using Cursor = com.ms.wfc.ui.Cursor;
using Button = com.ms.wfc.ui.Button;
using CreateParams = com.ms.wfc.ui.CreateParams;
using DialogResult = com.ms.wfc.ui.DialogResult;
using FormBorderStyle = com.ms.wfc.ui.FormBorderStyle;
using FormStartPosition = com.ms.wfc.ui.FormStartPosition;
using Graphics = com.ms.wfc.ui.Graphics;
using Key = com.ms.wfc.ui.Keys;
using KeyEvent = com.ms.wfc.ui.KeyEvent;
using KeyEventHandler = com.ms.wfc.ui.KeyEventHandler;
using Event = com.ms.wfc.core.Event;
using CancelEvent = com.ms.wfc.core.CancelEvent;
using EventHandler = com.ms.wfc.core.EventHandler;
using SystemInformation = com.ms.wfc.app.SystemInformation;

namespace com.renvonix.design.app.sketchXYZ
{
	[JavaInterfaces("1;com/renvonix/engineering/ui/ISketchListener;")]
	public partial class SketchXYZListener : SceneListener, ISketchListener
	{
		/// <summary>
		/// Uses the fixed action-text resource id "ACTION_SketchListener"; otherwise it sets up the
		/// listener the same way as the three-argument form.
		/// </summary>
		public SketchXYZListener(DesignEditor designEditor, SketchXYZContext context) : this(designEditor, context, "ACTION_SketchListener")
		{
		}

		/// <summary>
		/// The order of steps matters. rolloverHelper must exist before registerCursorSponsors,
		/// selector before the adapter sponsors are registered, and context before the mediator and
		/// consort that read it. activate() comes last, once every field it may touch has been
		/// assigned.
		/// </summary>
		public SketchXYZListener(DesignEditor designEditor, SketchXYZContext context, string actionTextResourceID) : base(designEditor.getActiveSceneViewer(), actionTextResourceID)
		{
			modeAlerter = new Alerter();
			positionAlerter = new Alerter();
			inferenceAlerter = new Alerter();
			constraintSymbolAlerter = new Alerter();
			rolloverHelper = new RolloverHelper((Cursor) LImage.getLocalizedImage("EDITSKETCH_CURSOR"));
			// Starts as true, so cancelDragging and stopDragging still reach the plugin if they
			// arrive before any startDragging has recorded a value.
			isValidOrientationForDragging = true;
			alignmentHintAdapters = new Array();
			SketchXYZSubSceneMap = new HashMap();
			selector = new AdapterSelector();
			lastPoint = PointXYZ.ORIGIN_XYZ;
			// Both conversion factors stay at 1.0 until updateSegmentFormat copies the real ones
			// from the status-bar measurement format.
			displayUnitConversionFactorInListener = 1.0;
			arrowScaleFactor = 1.0;
			unitConversionFactorInListener = 1.0;
			includeReferencePointsInArea = false;
			// The three observers are only created here. onActivate attaches them to the position
			// alerter, the user profile and the context, and onDeactivate detaches them again.
			positionObserver = new PositionObserver(this);
			profileObserver = new ProfileObserver(this);
			contextObserver = new ContextObserver(this);
			sceneViewer = designEditor.getActiveSceneViewer();
			this.designEditor = designEditor;
			this.context = context;
			equationEditorMediator = new EquationEditorMediator(context, context.getMediatorContext());
			inferenceConsort = new SketchXYZInferenceConsort(this);
			constraintSymbolFrameBuilder = new ConstraintSymbolFrameBuilder(this, getProfileOptionsKey());
			enableRotation();
			enableZoom();
			enableMovement();
			registerPopups();
			registerCursorSponsors();
			SketchXYZAdapterSponsorFactory.registerAllSponsors(selector, this);
			// currentCursorId has not been assigned yet, so unless a subclass overrides
			// getCurrentCursorId, the default sketch cursor is used. The same cursor becomes the
			// rollover default and the active canvas cursor.
			Cursor cursor = (Cursor) LImage.getLocalizedImage(getCurrentCursorId() != null ? getCurrentCursorId() : "EDITSKETCH_CURSOR");
			rolloverHelper.setDefaultCursor(cursor);
            getActiveCanvas().setCursor(cursor);
			activate();
		}

		/// <summary>
		/// Adds the hot spot to the sub-scene of every canvas, creating a sub-scene for any canvas
		/// that has none yet.
		/// </summary>
		public virtual void addConstraintHotSpot(IReferencePointXYZ refPoint)
		{
			processAllSubScenes(new AddConstraintHotSpotFunction(this, refPoint));
		}

		/// <summary>
		/// The context cancels its pending work first, then the listener hands control back to the
		/// default scene action.
		/// </summary>
		public override void cancel()
		{
			context.cancel();
			activateDefault();
		}

		/// <summary>
		/// Clears guide lines on the active canvas only; ClearGuideLinesFunction does the same for
		/// all canvases. invalidate followed by update repaints at once instead of waiting for the
		/// next paint.
		/// </summary>
		[JavaFlags(17)]
		public void clearGuideLines()
		{
			SketchXYZListener sketchXyzListener = this;
			SketchXYZSubScene subSceneForCanvas = sketchXyzListener.getSubSceneForCanvas(sketchXyzListener.getActiveCanvas());
			subSceneForCanvas.guideLinesSetFrame.clearRecursive();
			subSceneForCanvas.canvas.invalidate();
			subSceneForCanvas.canvas.update();
		}

		[JavaFlags(17)]
		public void clearPreview()
		{
			SketchXYZListener sketchXyzListener = this;
			// Empties the preview tool frame on every canvas and repaints each one right away.
			sketchXyzListener.processAllSubScenes(new ClearPreviewFunction(this));
		}

		public virtual void clearInferenceHotSpot()
		{
			// Only does work when a hot spot exists. The hot spot is removed and the reference
			// dropped before the canvases are invalidated, so repeated calls are cheap and a
			// second call does nothing.
			SketchXYZListener sketchXyzListener = this;
			if (inferenceHotSpot != null)
			{
                inferenceHotSpot.remove();
				inferenceHotSpot = null;
				sketchXyzListener.processAllSubScenes(new InvalidateCanvasFunction(this));
			}
		}

		[JavaFlags(17)]
		public void clearSelectionPreview()
		{
			SketchXYZListener sketchXyzListener = this;
			// Empties the selection-preview frame, both children and visuals, on every canvas and
			// repaints at once.
			sketchXyzListener.processAllSubScenes(new ClearSelectionPreviewFunction(this));
		}

		public virtual void editDimension(IDimensionPrimitiveXYZ dimensionPrimitive)
		{
			// Null and non-driving dimensions are ignored. editingDimension is set before the
			// window opens because getParameterSession and the equation decorator both read it
			// while the edit runs.
			SketchXYZListener sketchXyzListener = this;
			if (dimensionPrimitive == null)
				return;
			UnitOptions unitOptions = getContext().getUnitOptions();
			DimensionUV dimension = dimensionPrimitive.getDimension();
			if (!dimension.isDriving())
				return;
			sketchXyzListener.setEditingDimension(dimensionPrimitive);
			MeasurementEdit measurementEdit;
			// Angular dimensions get an angle editor; every other dimension kind gets a distance
			// editor, and only the distance editor receives the spinner increment from the unit
			// options.
			if (dimension is AngularDimensionUV)
				measurementEdit = new AngleEdit();
			else
				measurementEdit = new DistanceEdit();
			measurementEdit.setContext(this.getContext());
			DistanceEdit distanceEdit;
			double spinnerIncrement;
			if (measurementEdit is DistanceEdit)
			{
				distanceEdit = (DistanceEdit) measurementEdit;
				spinnerIncrement = getDistanceSpinnerIncrement();
				distanceEdit.setSpinnerIncrement(spinnerIncrement);
			}
			string emptyString = "";
			object driver = dimension.getDriver();
			// The annotation's format is copied, so the raised trailing precision for editing
			// never changes how the dimension itself is displayed.
			MeasurementFormat measurementFormat = dimension.getMeasurementAnnotation().getPrimaryMeasurement().getFormat().copy();
			measurementFormat.setTrailingPrecision(DIMENSION_EDIT_TRAILING_PRECISION);
			measurementFormat.setTrailingZerosStatus(2);
			measurementEdit.setFormat(measurementFormat);
			DimensionEditWindow dimensionEditWindow = new DimensionEditWindow(this, measurementEdit, emptyString);
			GeometryCanvas activeCanvas = sketchXyzListener.getActiveCanvas();
			// The return value is discarded. The call only makes sure the active canvas has a
			// sub-scene before the edit window opens.
			sketchXyzListener.getSubSceneForCanvas(activeCanvas);
			// The text point goes from the dimension plane's UV space into sketch XYZ, then
			// through the context transform into world space, then to canvas client pixels and
			// finally to screen pixels for the dialog.
			PointXYZ pointXyz = dimensionPrimitive.getDimensionXYZ().getPlane().mapUVtoXYZ(dimension.getTextPoint());
			WFCPoint worldToScreen = activeCanvas.worldToScreen(context.getTransform().transform(pointXyz));
			WFCPoint point = activeCanvas.pointToScreen(worldToScreen);
			dimensionEditWindow.setOwner(activeCanvas.getForm());
			// showCentered shows the window modally and disposes it afterwards, so this method
			// returns only when the edit is finished.
			dimensionEditWindow.showCentered(point);
		}

		/// <summary>
		/// Picks with the scene builder of the last canvas that saw input, not the active one.
		/// Objects the context refuses to select are dropped, hit order is kept, and an empty Array
		/// comes back when nothing selectable is hit.
		/// </summary>
		public virtual Container findObjectsAtLocation(int currentX, int currentY)
		{
			Sequence sequence = new Array();
			java.util.Enumeration enumeration = getSceneBuilderForCanvas(getLastCanvas()).findObjectsAtLocation(currentX, currentY).elements();
			while (enumeration.hasMoreElements())
			{
				object current = enumeration.nextElement();
				if (context.canSelectObject(current))
					sequence.add(current);
			}
			return sequence;
		}

		/// <summary>
		/// Returns the first selectable dimension primitive in container order, or null.
		/// </summary>
		public virtual IDimensionPrimitiveXYZ findFirstDimension(Container objects)
		{
			ForwardIterator begin = objects.start();
		    while (!begin.atEnd())
		    {
		        object candidate = begin.nextElement();
		        if (candidate is IDimensionPrimitiveXYZ && context.canSelectObject(candidate))
		            return (IDimensionPrimitiveXYZ) candidate;
		    }
			return null;
		}

		/// <summary>
		/// Like findFirstPrimitive, but the hit must also be among the sketch definition's normal
		/// primitives, so construction primitives under the cursor are skipped even when they come
		/// first.
		/// </summary>
		public virtual IFigurePrimitiveXYZ findFirstNormalPrimitive(int screenX, int screenY)
		{
			Container objects = findObjectsAtLocation(screenX, screenY);
			Sequence normalPrimitives = context.getDefinition().getNormalPrimitives();
			ForwardIterator begin = objects.start();
		    while (!begin.atEnd())
		    {
		        object candidate = begin.nextElement();
		        if (candidate is IFigurePrimitiveXYZ && context.canSelectObject(candidate) && normalPrimitives.contains(candidate))
		            return (IFigurePrimitiveXYZ) candidate;
		    }
			return null;
		}

		public virtual IFigurePrimitiveXYZ findFirstPrimitive(int screenX, int screenY)
		{
			return findFirstPrimitive(findObjectsAtLocation(screenX, screenY));
		}

		/// <summary>
		/// Returns the first selectable figure primitive in container order, or null when there is
		/// none.
		/// </summary>
		public virtual IFigurePrimitiveXYZ findFirstPrimitive(Container objects)
		{
			ForwardIterator begin = objects.start();
		    while (!begin.atEnd())
		    {
		        object candidate = begin.nextElement();
		        if (candidate is IFigurePrimitiveXYZ && context.canSelectObject(candidate))
		            return (IFigurePrimitiveXYZ) candidate;
		    }
		    return null;
		}

		/// <summary>
		/// Collects every figure primitive in hit order. With onlySelectables false the context's
		/// selectability test is skipped entirely.
		/// </summary>
		public virtual Sequence findAnyPrimitives(Container objects, bool onlySelectables)
		{
			Sequence sequence = new Array();
			ForwardIterator begin = objects.start();
		    while (!begin.atEnd())
		    {
		        object candidate = begin.nextElement();
		        if (candidate is IFigurePrimitiveXYZ)
		        {
		            if (onlySelectables && !context.canSelectObject(candidate))
		                continue;
		            sequence.add(candidate);
		        }
		    }
			return sequence;
		}

		/// <summary>
		/// Steps with get and advance instead of nextElement. Finding a match has a side effect:
		/// the match becomes the rollover object before it is returned.
		/// </summary>
		public virtual IReferencePointXYZ findFirstReferencePoint(Container objects)
		{
			ForwardIterator begin = objects.start();
		    while (!begin.atEnd())
		    {
		        object candidate = begin.get();
		        if (candidate is IReferencePointXYZ && context.canSelectObject(candidate))
		        {
		            getRolloverHelper().rolloverObject(candidate);
		            return (IReferencePointXYZ) candidate;
		        }
		        begin.advance();
		    }
			return null;
		}

		[JavaFlags(4)]
		public override bool rotateViewAroundPickedPoint()
		{
			return true;
		}

		/// <summary>
		/// One selectable reference point is returned as is. With several, the first one whose
		/// primary-reference-geometry primitive exists and has a non-null source wins; otherwise
		/// the first hit wins. Example: hits [A, B], A has no such primitive and B's primitive has
		/// a source, so B is returned. Whichever point is returned also becomes the rollover
		/// object.
		/// </summary>
		private IReferencePointXYZ findPrioritizedReferencePoint(Container objects)
		{
			Sequence sequence = new Array();
			ForwardIterator begin = objects.start();
			while (!begin.atEnd())
			{
				object candidate = begin.get();
				if (candidate is IReferencePointXYZ && context.canSelectObject(candidate))
					sequence.add(candidate);
				begin.advance();
			}
			if (sequence.isEmpty())
				return null;
			if (sequence.size() == 1)
			{
				getRolloverHelper().rolloverObject(sequence.front());
				return (IReferencePointXYZ) sequence.front();
			}
			ForwardIterator iterator = sequence.start();
		    while (!iterator.atEnd())
		    {
		        IReferencePointXYZ refPoint = (IReferencePointXYZ) iterator.get();
		        IFigurePrimitiveXYZ primitiveForPrimaryReferenceGeometry = session.findPrimitiveForPrimaryReferenceGeometry(refPoint);
		        if (primitiveForPrimaryReferenceGeometry != null && primitiveForPrimaryReferenceGeometry.getSource() != null)
		        {
		            getRolloverHelper().rolloverObject(refPoint);
		            return refPoint;
		        }
		        iterator.advance();
		    }
			getRolloverHelper().rolloverObject(sequence.front());
			return (IReferencePointXYZ) sequence.front();
		}

		/// <summary>
		/// Same filtering pattern as findAnyPrimitives, applied to reference points.
		/// </summary>
		public virtual Sequence findReferencePoints(Container objects, bool onlySelectables)
		{
			Sequence sequence = new Array();
			ForwardIterator begin = objects.start();
			while (!begin.atEnd())
			{
				object candidate = begin.nextElement();
				if (candidate is IReferencePointXYZ)
				{
					if (onlySelectables && !context.canSelectObject(candidate))
						continue;
					sequence.add(candidate);
				}
			}
			return sequence;
		}

		public virtual SketchXYZPlugin getActivePlugin()
		{
			return activePlugin;
		}

		public virtual ColorScheme getColorScheme()
		{
			// Uses the scene builder of the active canvas, so colours follow whichever canvas is
			// active.
			return getSceneBuilder().getColorScheme();
		}

		public virtual IReferencePointXYZ getConstrainedPoint(Container objects, int screenX, int screenY, bool leaveConstrained)
		{
			// Considers only the first two selectable primitives under the cursor, and never a
			// spline. If neither is a spline, an intersection point is tried first and returned
			// when one is produced.
			SketchXYZListener sketchXyzListener = this;
			Sequence primitives = sketchXyzListener.findAnyPrimitives(objects, true);
			sketchXyzListener.clearInferenceHotSpot();
			int primitiveCount = primitives.size();
			IFigurePrimitiveXYZ nearestToReferencePoint = null;
			IReferencePointXYZ intersectionPoint = null;
			if (primitiveCount > 1)
			{
				IFigurePrimitiveXYZ pickedObject1 = (IFigurePrimitiveXYZ) primitives.at(0);
				IFigurePrimitiveXYZ pickedObject2 = (IFigurePrimitiveXYZ) primitives.at(1);
				if (!(pickedObject1.getFigure() is SplineXYZ) && !(pickedObject2.getFigure() is SplineXYZ))
				{
					intersectionPoint = sketchXyzListener.createIntersectionPoint(pickedObject1, pickedObject2, screenX, screenY, leaveConstrained);
					if (intersectionPoint != null)
						return intersectionPoint;
				}
				// Falls back to the first non-spline of the two. Example: hits [spline, arc] give
				// the arc; two splines leave nothing, and null is returned.
				if (!(pickedObject1.getFigure() is SplineXYZ))
				{
					nearestToReferencePoint = pickedObject1;
				}
				else
				{
				    if (!(pickedObject2.getFigure() is SplineXYZ))
				        nearestToReferencePoint = pickedObject2;
				}
			}
			else if (primitiveCount == 1)
			{
				nearestToReferencePoint = (IFigurePrimitiveXYZ) primitives.front();
				if (nearestToReferencePoint.getFigure() is SplineXYZ)
				    nearestToReferencePoint = null;
			}
			if (nearestToReferencePoint != null)
			{
				if (intersectionPoint == null)
				{
					// Creates a point coincident with the primitive's primary reference figure at
					// the cursor's sketch position, and switches the desired cursor to the
					// nearest-point cursor.
					intersectionPoint = session.newCoincidentPoint(nearestToReferencePoint.getPrimaryReferenceFigure(), null, sketchXyzListener.getPointXYZ(screenX, screenY), leaveConstrained);
					sketchXyzListener.setDesiredCursorId("NEAREST_CURSOR");
				}
				return intersectionPoint;
			}
			return null;
		}

		public virtual ConstraintSymbolConsort getConstraintSymbolConsort()
		{
			return getContext().getConstraintSymbolConsort();
		}

		public virtual SketchXYZContext getContext()
		{
			return context;
		}

		public virtual Sequence getConstraintHotSpots()
		{
			SketchXYZListener sketchXyzListener = this;
			// Active canvas only; other canvases keep their own hot-spot lists.
			return sketchXyzListener.getSubSceneForCanvas(sketchXyzListener.getActiveCanvas()).getConstraintHotSpots();
		}

		public virtual Alerter getConstraintSymbolAlerter()
		{
			return constraintSymbolAlerter;
		}

		public virtual FrameAdapter getCurrentHotSpotFrame()
		{
			SketchXYZListener sketchXyzListener = this;
			// The hot-spot frame of the active canvas's sub-scene, created on demand.
			return sketchXyzListener.getSubSceneForCanvas(sketchXyzListener.getActiveCanvas()).hotSpotFrame;
		}

		public virtual Sequence getDisplayPrimitives()
		{
			return getNormalPrimitives();
		}

		public virtual Sequence getNormalPrimitives()
		{
			return getSession().getSketch().getNormalPrimitives();
		}

		[JavaFlags(4)]
		public virtual double getDistanceSpinnerIncrement()
		{
			return getContext().getUnitOptions().getDefaultDistanceIncrement();
		}

		public virtual DesignEditor getEditor()
		{
			// Walks up the parent chain of the active canvas until it reaches a DesignEditor. The
			// loop has no other stop, so the active canvas must sit inside one.
			GeometryCanvas activeCanvas = getActiveCanvas();
			Control parent;
			for (parent = activeCanvas.getParent(); !(parent is DesignEditor); parent = parent.getParent())
			{
			}
			return (DesignEditor) parent;
		}

		public virtual PlaneXYZ getElevatedPlane()
		{
			// An active plugin supplies the elevated plane. Without one, the working plane is
			// offset by the current elevation; with elevation 0 that is the working plane itself.
			PlaneXYZ elevatedPlane;
			if (activePlugin != null)
			{
				elevatedPlane = activePlugin.getElevatedPlane();
			}
			else
			{
				PlaneXYZ workingPlane = context.getWorkingPlane();
				double offsetDistance = elevation;
				elevatedPlane = workingPlane.offset(offsetDistance);
			}
			return elevatedPlane;
		}

		public virtual EquationEditorMediator getEquationEditorMediator()
		{
			return this.equationEditorMediator;
		}

		public virtual Alerter getInferenceAlerter()
		{
			return inferenceAlerter;
		}

		public virtual Sequence getGuidePrimitives()
		{
			return getConstructionPrimitives();
		}

		public virtual Sequence getConstructionPrimitives()
		{
			return getSession().getSketch().getConstructionPrimitives();
		}

		public virtual PointXYZ getLastPoint()
		{
			return lastPoint;
		}

		public virtual MeasurementToolMediator getMeasurementToolMediator()
		{
			return measurementToolMediator;
		}

		public virtual ConstraintSymbolFrameBuilder getConstraintSymbolFrameBuilder()
		{
			return constraintSymbolFrameBuilder;
		}

		public virtual Alerter getModeAlerter()
		{
			return modeAlerter;
		}

		public virtual double getMaximumExtents()
		{
			// Screen height plus width, divided by the canvas scale factor. Example: an 800 by 600
			// screen extent at scale factor 2 gives 700.
			return (getActiveCanvas().getScreenExtents().getHeight() + getActiveCanvas().getScreenExtents().getWidth()) / getActiveCanvas().getScaleFactor();
		}

		public virtual bool getMultiselectFlag()
		{
			// Only a plugin can turn on multi-select; with no active plugin it is always off.
			bool multiSelect;
			if (activePlugin != null)
			{
				multiSelect = activePlugin.getMultiSelect();
			}
			else
			{
				multiSelect = false;
			}
			return multiSelect;
		}

		public virtual IEngineeringSession getParameterSession()
		{
			// While a dimension is being edited, the parameter session is scoped to that
			// dimension; otherwise the general one is returned.
			IEngineeringSession engineeringSession;
			if (editingDimension == null)
			{
				engineeringSession = getContext().getSession().getParameterSession();
			}
			else
			{
				engineeringSession = getContext().getSession().getParameterSession(editingDimension);
			}
			return engineeringSession;
		}

		public virtual bool honorRollover(object rolloverObject)
		{
			// Null is always honoured, so a rollover can be cleared. Faces are refused before
			// anything else is checked. While Ctrl and Shift are both held, every other object is
			// refused. After that, only the listed point, figure, edge, block and hot-spot types
			// are honoured.
			bool honored;
			if (rolloverObject == null)
			{
				honored = true;
			}
			else if (rolloverObject is FaceInstance)
			{
				honored = false;
			}
			else if (isControlling() & isShifting())
			{
				honored = false;
			}
			else if (rolloverObject is IPointProducerXYZ || rolloverObject is IReferencePointXYZ || (rolloverObject is VertexInstance || rolloverObject is IFigurePrimitiveXYZ) || rolloverObject is EdgeInstance || (rolloverObject is SketchBlockPrimitive || rolloverObject is SketchBlockPoint) || rolloverObject is HotSpotXYZ)
			{
				honored = true;
			}
			else
			{
				honored = false;
			}
			return honored;
		}

		[JavaFlags(17)]
		public PointXYZ getPointXYZ(int screenX, int screenY)
		{
		    // Ctrl+Shift ignores everything under the cursor and takes the raw elevation point.
		    // Otherwise the rollover object supplies an exact point, and only when it supplies
		    // none does the free elevation point with optional grid snapping apply.
		    SketchXYZListener sketchXyzListener = this;
			PointXYZ point = null;
			if (isControlling() & isShifting())
			{
				point = getElevationPoint(screenX, screenY);
			}
			else
			{
				object rolloverObject = sketchXyzListener.rolloverLocation(screenX, screenY);
				if (rolloverObject is IPointProducerXYZ)
				{
					point = ((IPointProducerXYZ) rolloverObject).getPoint();
				}
				else if (rolloverObject is IReferencePointXYZ)
				{
					point = ((IReferencePointXYZ) rolloverObject).getPoint();
				}
				else if (rolloverObject is VertexInstance)
				{
					point = ((VertexInstance) rolloverObject).getPoint();
				}
				else if (rolloverObject is IFigurePrimitiveXYZ || rolloverObject is EdgeInstance)
				{
					// The pick is rerun at this location so the scene builder's picked point for
					// the rollover object is current. That world point is then taken back into
					// sketch space through the inverted context transform.
					sketchXyzListener.getSceneBuilder().findObjectsAtLocation(screenX, screenY);
					PointXYZ worldPickedPoint = sketchXyzListener.getSceneBuilder().getPickedPointForObject(rolloverObject);
					point = getContext().getTransform().invert().transform(worldPickedPoint);
				}
				else if (rolloverObject is SketchBlockPrimitive)
				{
					SketchBlockPrimitive blockPrimitive = (SketchBlockPrimitive) rolloverObject;
					RayXYZ rayXyz = sketchXyzListener.getLastCanvas().getSelectionRay(screenX, screenY);
					rayXyz = getContext().getTransform().invert().transform(rayXyz);
					// For a block primitive, the selection ray is moved into sketch space and met
					// with the plane of the block's own sketch, not the working plane.
					point = blockPrimitive.sketch.getPlane().getRayIntersectXYZ(rayXyz);
				}
				else if (rolloverObject is SketchBlockPoint)
				{
					SketchBlockPoint sketchBlockPoint = (SketchBlockPoint) rolloverObject;
					point = sketchBlockPoint.sketch.getPlane().mapUVtoXYZ(sketchBlockPoint.blockPoint.getPoint());
				}
				else if (rolloverObject is HotSpotXYZ)
				{
					point = ((HotSpotXYZ) rolloverObject).getHotPoint();
				}
				if (point != null)
				{
					// A point taken from an object reports its elevation to the open elevation
					// page without grid snapping, and it is returned unsnapped.
					if (isShowingElevationPage())
					{
						double pointElevation = sketchXyzListener.calculateElevation(point, true);
						elevationPage.updatePage(new java.lang.Double(pointElevation));
					}
					return point;
				}
				point = getElevationPoint(screenX, screenY);
				// Snapping applies when exactly one of Ctrl and grid snapping is on. Grid on with
				// Ctrl up snaps; grid on with Ctrl down does not; grid off with Ctrl down does.
				if (sketchXyzListener.isControlling() ^ sketchXyzListener.getSceneBuilder().snapToGrid())
					point = sketchXyzListener.getSceneBuilder().findClosestGridPoint(point);
			}
			// Every path that reaches this point, the Ctrl+Shift one and the free-point one, sets
			// the elevation page's value to null.
			if (isShowingElevationPage())
				elevationPage.updatePage(null);
			return point;
		}

		public virtual bool inElevationMode()
		{
			// Both conditions are needed: elevation must be enabled through enableElevationMode,
			// and startElevationMode must have set elevationPoint. stopElevationMode clears
			// elevationPoint again.
			int inMode;
			if (!enableElevation || elevationPoint == null)
				inMode = 0;
			else
				inMode = 1;
			return inMode != 0;
		}

		public virtual double getElevation()
		{
			return elevation;
		}

		public virtual PointXYZ getElevationModeBasePoint(PointXYZ currentPoint)
		{
			// currentPoint is not read. The base point is the stored elevation point while in
			// elevation mode, and null otherwise.
			PointXYZ pointXyz;
			if (inElevationMode())
			{
				pointXyz = elevationPoint;
			}
			else
			{
				pointXyz = null;
			}
			return pointXyz;
		}

		/// <summary>
		/// The cursor ray met with the working plane, in that plane's coordinates, without any
		/// snapping.
		/// </summary>
		public virtual PointUV getUnsnappedPoint(int u, int v)
		{
			RayXYZ ray = getContext().getCurrentDesignInstance().getTransform().invert().transform(getLastCanvas().getSelectionRay(u, v));
			return context.getWorkingPlane().getRayIntersectUV(ray);
		}

		public virtual PointXYZ getElevationPoint(int screenX, int screenY)
		{
		    // The selection ray is taken out of world space through the inverted design-instance
		    // transform, so every later calculation is in sketch coordinates.
		    SketchXYZListener sketchXyzListener = this;
		    RayXYZ ray1 = sketchXyzListener.getLastCanvas().getSelectionRay(screenX, screenY);
			ray1 = getContext().getCurrentDesignInstance().getTransform().invert().transform(ray1);
			PointXYZ pickedPoint;
			if (inElevationMode())
			{
				PlaneXYZ workingPlane = context.getWorkingPlane();
				// In elevation mode the point is confined to the axis through elevationPoint along
				// the working-plane normal. The point on that axis closest to the cursor ray is
				// used, so moving the mouse raises or lowers it.
				AxisXYZ elevationAxis = new AxisXYZ(elevationPoint, workingPlane.normal);
				AxisXYZ rayAxis = new AxisXYZ(ray1.start, ray1.end);
				PointXYZ closestPoint = elevationAxis.getClosestPoint(rayAxis);
				if (closestPoint != null)
				{
					if (isShowingElevationPage())
					{
						double pointElevation = sketchXyzListener.calculateElevation(closestPoint, false);
						elevationPage.updatePage(new java.lang.Double(pointElevation));
					}
					pickedPoint = closestPoint;
				}
				else
					pickedPoint = elevationPoint;
			}
			else
			{
				PlaneXYZ elevatedPlane = getElevatedPlane();
				// Outside elevation mode, the ray meets the elevated plane: the plugin's plane, or
				// the working plane offset by the elevation.
				pickedPoint = elevatedPlane.getRayIntersectXYZ(ray1);
			}
			return pickedPoint;
		}

		public virtual Alerter getPositionAlerter()
		{
			return positionAlerter;
		}

		public virtual FrameAdapter getPreviewFrame()
		{
			return getSubScenePreviewFrame();
		}

		public virtual int getLightPreviewColor()
		{
			// The three preview colours are fixed slots of the active colour scheme, so they
			// follow scheme changes.
			return getColorScheme().getColor(22);
		}

		public virtual int getDarkPreviewColor()
		{
			return getColorScheme().getColor(23);
		}

		public virtual int getBlockSelectPreviewColor()
		{
			return getColorScheme().getColor(24);
		}

		public virtual IReferencePointXYZ getCoincidentReferencePoint(IReferencePointXYZ refPoint)
		{
			// Makes a new point at the same location and adds a sketch relation of type 64 over
			// the pair [refPoint, new point]; Array(1, refPoint) starts the sequence with the
			// existing point. The new point is returned, and the original is left as it was.
			IReferencePointXYZ referencePointXyz = session.newReferencePoint(refPoint.getPoint());
			Sequence sequence = new Array(1, refPoint);
			sequence.add(referencePointXyz);
            session.addSketchRelations(64, sequence, true);
			return referencePointXyz;
		}

		public virtual double getDisplayUnitConversionFactorFromListener()
		{
			return displayUnitConversionFactorInListener;
		}

		public virtual string getFormattedMeasurement(double value, bool forceSuppressUnits)
		{
			// Writes into the shared statusBarDistanceFormat measurement before formatting. That
			// object is created in onActivate, so this needs an active listener, and the value of
			// a previous call is overwritten.
			statusBarDistanceFormat.setValue(value);
			string formatted;
			// With forceSuppressUnits the line string is built by getLineString(false, true);
			// otherwise the default show-units option decides.
			if (forceSuppressUnits)
			{
				formatted = statusBarDistanceFormat.getLineString(false, true);
			}
			else
			{
				bool showDimensionUnits = getContext().getUnitOptions().getDefaultShowDimensionUnits();
				formatted = statusBarDistanceFormat.getLineString(showDimensionUnits);
			}
			return formatted;
		}

		public virtual SketchXYZInferenceConsort getInferenceConsort()
		{
			return this.inferenceConsort;
		}

		public virtual IReferencePointXYZ getReferencePoint(int screenX, int screenY)
		{
		    // Finds or creates a reference point without duplicating an existing one and without
		    // adding a hot spot.
		    IReferencePointXYZ referencePointXyz = getReferencePoint(screenX, screenY, false, false);
			return referencePointXyz;
		}

		public virtual IReferencePointXYZ getReferencePoint(PointXYZ targetPoint)
		{
			// Always creates a new reference point at targetPoint; nothing under the cursor is
			// consulted.
			return session.newReferencePoint(targetPoint);
		}

		public virtual IReferencePointXYZ getReferencePoint(int screenX, int screenY, bool duplicateExisting, bool addHotSpot)
		{
			// Steps are tried in order: Ctrl+Shift free point; an existing reference point under
			// the cursor; an edge, vertex, design point or block item under the cursor; a grid
			// point; a projected point with inference. Inferences are reset first so that the last
			// step starts clean.
			SketchXYZListener sketchXyzListener = this;
			IReferencePointXYZ existingPoint = null;
			IReferencePointXYZ resultPoint = null;
			SceneBuilder sceneBuilderForCanvas = sketchXyzListener.getSceneBuilderForCanvas(sketchXyzListener.getLastCanvas());
			bool controlling = sketchXyzListener.isControlling();
			bool shifting = sketchXyzListener.isShifting();
			bool gridSnapping = sceneBuilderForCanvas.snapToGrid();
			inferenceConsort.resetInferences();
			// Ctrl+Shift creates a point at the raw elevation point. It only gets a hot spot and
			// updates lastPoint when the matching flags ask for that.
			if (controlling & shifting)
			{
				resultPoint = session.newReferencePoint(sketchXyzListener.getPointXYZ(screenX, screenY));
				if (addHotSpot)
					addConstraintHotSpot(resultPoint);
				if (duplicateExisting)
					sketchXyzListener.setLastPoint(new PointXYZ(resultPoint.getPoint()));
				return resultPoint;
			}
			Container location = findObjectsAtLocation(screenX, screenY);
			if (!location.isEmpty())
			{
				existingPoint = sketchXyzListener.findPrioritizedReferencePoint(location);
			}
			if (existingPoint != null)
			{
				// With duplicateExisting, a new coincident copy is returned and becomes lastPoint;
				// otherwise the existing point itself is returned and lastPoint stays as it was.
				if (duplicateExisting)
				{
					resultPoint = getCoincidentReferencePoint(existingPoint);
					sketchXyzListener.setLastPoint(new PointXYZ(resultPoint.getPoint()));
					return resultPoint;
				}
				return existingPoint;
			}
			object rolloverObject = sketchXyzListener.rolloverLocation(screenX, screenY);
			// Model edges, vertices, design points and block items under the cursor become new
			// primitive nodes created at the picked sketch-space point. The node's primary
			// reference figure is returned. These branches neither add a hot spot nor update
			// lastPoint.
			if (rolloverObject is EdgeInstance)
			{
				EdgeInstance edgeInstance = (EdgeInstance) rolloverObject;
				PointXYZ pickedPoint = sceneBuilderForCanvas.getPickedPointForObject(rolloverObject);
				PointXYZ sketchPoint = getContext().getTransform().invert().transform(pickedPoint);
				IFigurePrimitiveXYZ nodeForObject = session.newPrimitiveNodeForObject(edgeInstance.getMember(), edgeInstance.getEdge(), sketchPoint, true, true, false, null, false);
				return (IReferencePointXYZ) nodeForObject.getPrimaryReferenceFigure();
			}
			if (rolloverObject is VertexInstance)
			{
				VertexInstance vertexInstance = (VertexInstance) rolloverObject;
				PointXYZ pickedPoint = sceneBuilderForCanvas.getPickedPointForObject(rolloverObject);
				PointXYZ sketchPoint = getContext().getTransform().invert().transform(pickedPoint);
				IFigurePrimitiveXYZ nodeForObject = session.newPrimitiveNodeForObject(vertexInstance.getMember(), vertexInstance.getVertex(), sketchPoint, true, true, false, null, false);
				return (IReferencePointXYZ) nodeForObject.getPrimaryReferenceFigure();
			}
			if (rolloverObject is PointInstance)
			{
				PointInstance pointInstance = (PointInstance) rolloverObject;
				PointXYZ pickedPoint = sceneBuilderForCanvas.getPickedPointForObject(rolloverObject);
				PointXYZ sketchPoint = getContext().getTransform().invert().transform(pickedPoint);
				IFigurePrimitiveXYZ nodeForObject = session.newPrimitiveNodeForObject(pointInstance.getMember(), pointInstance.getDesignPoint(), sketchPoint, true, true, false, null, false);
				return (IReferencePointXYZ) nodeForObject.getPrimaryReferenceFigure();
			}
			if (rolloverObject is SketchBlockPrimitive)
			{
				SketchBlockPrimitive blockPrimitive = (SketchBlockPrimitive) rolloverObject;
				PointXYZ pickedPoint = sceneBuilderForCanvas.getPickedPointForObject(rolloverObject);
				PointXYZ sketchPoint = getContext().getTransform().invert().transform(pickedPoint);
				IFigurePrimitiveXYZ nodeForObject = session.newPrimitiveNodeForObject(null, blockPrimitive.primitive, sketchPoint, true, true, false, blockPrimitive.sketch, false);
				return (IReferencePointXYZ) nodeForObject.getPrimaryReferenceFigure();
			}
			if (rolloverObject is SketchBlockPoint)
			{
				SketchBlockPoint sketchBlockPoint = (SketchBlockPoint) rolloverObject;
				PointXYZ pickedPoint = sceneBuilderForCanvas.getPickedPointForObject(rolloverObject);
				PointXYZ sketchPoint = getContext().getTransform().invert().transform(pickedPoint);
				IFigurePrimitiveXYZ nodeForObject = session.newPrimitiveNodeForObject(null, sketchBlockPoint.blockPoint, sketchPoint, true, true, false, sketchBlockPoint.sketch, false);
				return (IReferencePointXYZ) nodeForObject.getPrimaryReferenceFigure();
			}
			// Grid snapping uses the same exclusive-or of Ctrl and grid state as getPointXYZ.
			if (controlling ^ gridSnapping)
			{
				resultPoint = sketchXyzListener.getGridReferencePoint(screenX, screenY, duplicateExisting);
				if (addHotSpot)
					addConstraintHotSpot(resultPoint);
				if (activePlugin != null)
					activePlugin.inferRelations(resultPoint.getPoint(), 1.0E-06, null, null);
				if (duplicateExisting)
					sketchXyzListener.setLastPoint(new PointXYZ(resultPoint.getPoint()));
				return resultPoint;
			}
			// The last step can yield null when no projected point comes back; every other step
			// returns a point.
			PointXYZ projectedPoint = sketchXyzListener.getProjectedPoint(screenX, screenY, null);
			if (projectedPoint != null)
			{
				resultPoint = session.newReferencePoint(projectedPoint);
			}
			if (resultPoint != null && addHotSpot)
				addConstraintHotSpot(resultPoint);
			if (duplicateExisting && resultPoint != null)
				sketchXyzListener.setLastPoint(new PointXYZ(resultPoint.getPoint()));
			return resultPoint;
		}

		public virtual object getContextRollover()
		{
			return context.getRollover();
		}

		public virtual int getSelectionFilter()
		{
			return sceneViewer.getSelectionFilter();
		}

		public virtual ISketchXYZSession getSession()
		{
			return session;
		}

		public virtual ISketchConstraintSession getSketchConstraintSession()
		{
			// Casts the session. The session object must also implement ISketchConstraintSession,
			// or this throws an invalid cast.
			return (ISketchConstraintSession) session;
		}

		public virtual bool getSuspendUpdates()
		{
			return suspendUpdates;
		}

		public virtual IReferencePointXYZ getGridReferencePoint(int screenX, int screenY, bool createNew)
		{
			// The free elevation point is snapped to the nearest grid point, which is then
			// projected back to the active canvas so that a pick at that pixel can reuse an
			// existing reference point lying on the grid point.
			IReferencePointXYZ existingPoint = null;
			GeometryCanvas activeCanvas = getActiveCanvas();
			PointXYZ elevationPoint = getElevationPoint(screenX, screenY);
			PointXYZ closestGridPoint = getSceneBuilderForCanvas(activeCanvas).findClosestGridPoint(elevationPoint);
			WFCPoint worldToScreen = activeCanvas.worldToScreen(closestGridPoint);
			Container location = findObjectsAtLocation(worldToScreen.x, worldToScreen.y);
			if (!location.isEmpty())
			{
				existingPoint = findFirstReferencePoint(location);
			}
			IReferencePointXYZ resultPoint;
			if (existingPoint != null)
			{
				// If a point already sits on the grid point, createNew makes a coincident copy of
				// it and false reuses it. With no point there, a new one is always created.
				if (createNew)
					resultPoint = getCoincidentReferencePoint(existingPoint);
				else
					resultPoint = existingPoint;
			}
			else
			{
				resultPoint = session.newReferencePoint(closestGridPoint);
			}
			return resultPoint;
		}

		public virtual double getUnitConversionFactorFromListener()
		{
			return this.unitConversionFactorInListener;
		}

		public virtual bool getIncludeReferencePointsInSelectionArea()
		{
			return includeReferencePointsInArea;
		}

		public virtual bool sketchHasNormalBSplinePrimitives()
		{
			return session.getSketch().hasBSplineNormalPrimitives();
		}

		public virtual void includeReferencePointsInSelectionArea(bool include)
		{
			includeReferencePointsInArea = include;
		}

		public virtual bool isPluginAvailable(java.lang.Class pluginClass)
		{
			return true;
		}

		public virtual bool isSketching()
		{
			return true;
		}

		public virtual HotSpotXYZ newHotSpotXYZ(object source, PointXYZ hotSpotPoint)
		{
			// hotSpotPoint is in sketch space and is mapped to world space with the context
			// transform before the hot spot is built. The flag value 536870912 is passed through
			// unchanged, and the hot spot takes the light preview colour.
			PointXYZ pointXyz = getContext().getTransform().transform(hotSpotPoint);
			HotSpotXYZ hotSpotXyz = new HotSpotXYZ(getActiveCanvas(), source, pointXyz, 536870912);
			hotSpotXyz.setColor(getLightPreviewColor());
			return hotSpotXyz;
		}

		public virtual void onStartChangingView()
		{
			// Alignment overlays are dropped as soon as the view starts changing; they only come
			// back when updateVisuals runs again.
			removeAlignmentVisuals();
		}

		public virtual void onStopChangingView()
		{
		}

		public virtual void processPoint(object input)
		{
			// Only objects that produce a point are passed on to the active plugin, and only when
			// there is one.
			if (!(input is IPointProducerXYZ) || activePlugin == null)
				return;
			activePlugin.setSelectedPoint(((IPointProducerXYZ) input).getPoint());
		}

		public virtual void removeAlignmentVisuals()
		{
			// Removes each overlay from its canvas, then empties the list, so repeated calls do
			// nothing.
			java.util.Enumeration enumeration = alignmentHintAdapters.elements();
			while (enumeration.hasMoreElements())
			{
				FigureOverlayAdapter overlayAdapter = (FigureOverlayAdapter) enumeration.nextElement();
				overlayAdapter.remove();
			}
            alignmentHintAdapters.clear();
		}

		/// <summary>
		/// Points the rollover helper at the last canvas's scene builder, lets it process the
		/// location, then returns whatever the context reports as the rollover.
		/// </summary>
		[JavaFlags(17)]
		public object rolloverLocation(int currentX, int currentY)
		{
			getRolloverHelper().rolloverLocation(currentX, currentY);
			return context.getRollover();
		}

		[JavaFlags(17)]
		public void rolloverObject(object @object)
		{
			getRolloverHelper().rolloverObject(@object);
		}

		/// <summary>
		/// Passes a null helper point to the context, together with the clear-first flag.
		/// </summary>
		[JavaFlags(17)]
		public void select(object selectedObject, bool clearFirst)
		{
			context.select(selectedObject, null, clearFirst);
		}

		[JavaFlags(17)]
		public void select(object selectedObject, bool clearFirst, PointXYZ helperPoint)
		{
			PointXYZ pointXyz = helperPoint;
			context.select(selectedObject, pointXyz, clearFirst);
		}

		public virtual void setDefaultPlugin()
		{
			setPlugin(defaultPlugin);
		}

		public virtual void setDesiredCursorId(string desiredCursorId)
		{
			this.desiredCursorId = desiredCursorId;
		}

		/// <summary>
		/// Applies to every canvas. createBitmap is forwarded to DimensionPreviewFunction, which
		/// decides whether the preview frame is fully rebuilt or only moved.
		/// </summary>
		[JavaFlags(17)]
		public void setDimensionPreview(DimensionXYZ dimension, bool createBitmap)
		{
			SketchXYZListener sketchXyzListener = this;
			sketchXyzListener.processAllSubScenes(new DimensionPreviewFunction(this, dimension, createBitmap));
		}

		[JavaFlags(17)]
		public void setDimensionPreview(DimensionXYZ dimension)
		{
			// The one-argument form always asks for a full rebuild of the preview frame.
			setDimensionPreview(dimension, true);
		}

		public virtual void setElevation(PointXYZ elevationPoint)
		{
			// The elevation is the point's distance from the working plane multiplied by the
			// plane's side value, which gives it its sign.
			PlaneXYZ workingPlane = getContext().getWorkingPlane();
			double signedDistance = workingPlane.distance(elevationPoint) * workingPlane.side(elevationPoint);
			setElevation(signedDistance);
		}

		public virtual void setElevation(double targetElevation)
		{
			setElevation(targetElevation, true);
		}

		public virtual void setElevation(double targetElevation, bool updateElevationPage)
		{
			// Exits early when the value is exactly equal, so the elevation page is only refreshed
			// by real changes and only when asked to be.
			if (targetElevation == elevation)
				return;
			elevation = targetElevation;
			if (!updateElevationPage || elevationPage == null)
				return;
			elevationPage.updatePage(null);
		}

		public virtual void setPlugin(ISketchPlugin activePlugin)
		{
			// Anything that isn't a SketchXYZPlugin, null included, is ignored.
			if (!(activePlugin is SketchXYZPlugin))
				return;
			setPlugin((SketchXYZPlugin) activePlugin);
		}

		public virtual void setPlugin(SketchXYZPlugin newPlugin)
		{
			// stackedOut is true when the active plugin is stacked on top of newPlugin, so this
			// call pops back to the base plugin; the base is then neither initialized nor
			// post-initialized again. Pushing a stacked plugin saves the current selection filter
			// and makes the active plugin its base without terminating it.
			SketchXYZListener sketchXyzListener = this;
			sketchXyzListener.activate();
			bool previousSuspendUpdates = suspendUpdates;
			int num;
			if (!(activePlugin is StackedXYZPlugin) || ((StackedXYZPlugin) activePlugin).getBasePlugin() != newPlugin)
				num = 0;
			else
				num = 1;
			bool stackedOut = num != 0;
			if (activePlugin != null)
			{
				if (newPlugin is StackedXYZPlugin)
				{
					stackParentSelectionFilter = sceneViewer.getSelectionFilter();
					((StackedXYZPlugin) newPlugin).setBasePlugin(activePlugin);
				}
				else
				{
					// Moving away from a stacked plugin to an unrelated one terminates both the
					// stacked plugin and its base. When popping back, only the stacked plugin is
					// terminated, so the base stays live.
					if (activePlugin is StackedXYZPlugin && !stackedOut)
					{
						SketchXYZPlugin basePlugin = ((StackedXYZPlugin) activePlugin).getBasePlugin();
						activePlugin.terminate();
						basePlugin.terminate();
					}
					else
					{
						activePlugin.terminate();
					}
					int i;
					if (activePlugin.getListener() != null)
						i = 0;
					else
						i = 1;
					// After termination, a plugin must have let go of its listener.
					ErrorHandling.assert(i != 0);
				}
				activePlugin = null;
				invalidateAllCanvases();
				// Clearing suspendUpdates here, and remembering the previous value, lets the
				// default-plugin branch below notice that updates were suspended and run one full
				// updateDefinition to catch up.
				suspendUpdates = false;
			}
			activePlugin = newPlugin;
			if (activePlugin != null)
			{
				updateSelectionRestriction(activePlugin.getRestrictPick());
				if (!stackedOut)
				{
					activePlugin.initialize(this);
					sceneViewer.setSelectionFilter(activePlugin.getSelectionFilter());
				}
				else
				{
					// Returning to the base restores the selection filter saved when the stacked
					// plugin was pushed, instead of asking the base for its filter.
					sceneViewer.setSelectionFilter(stackParentSelectionFilter);
				}
				int j;
				if (activePlugin.getListener() == null)
					j = 0;
				else
					j = 1;
				// Every installed plugin must hold this listener once initialization is done.
				ErrorHandling.assert(j != 0);
				modeAlerter.noteChanges(activePlugin);
				setDesiredCursorId(activePlugin.getDefaultCursorID());
				if (!stackedOut)
					activePlugin.postInitialize();
			}
			initHints();
			if (activePlugin != null)
			{
				activePlugin.initHints();
				if (!(activePlugin is DefaultPlugin))
				{
					suspendUpdates = false;
				}
				else if (previousSuspendUpdates != suspendUpdates)
				{
					updateDefinition();
				}
			}
			// Switching to the default plugin closes an open point-entry page.
			if (activePlugin is DefaultPlugin && isShowingPointPage())
				showPointXYZPage(false);
			clearInferences();
			removeAlignmentVisuals();
			// The pick threshold is recomputed last, after the plugin switch may have changed the
			// elevated plane that getElevationPoint uses.
			sketchXyzListener.updatePickThreshold();
		}

		public virtual void setSelectedPoint(PointXYZ selectedPoint)
		{
			SketchXYZListener sketchXyzListener = this;
			// Nothing happens without an active plugin; in particular lastPoint is only updated
			// when the point really goes to a plugin.
			if (activePlugin != null)
			{
				activePlugin.setSelectedPoint(selectedPoint);
				sketchXyzListener.setLastPoint(selectedPoint);
				invalidateAllCanvases();
			}
		}

		public virtual void setSelectedVector(VectorXYZ selectedVector)
		{
			if (activePlugin != null)
			{
				activePlugin.setSelectedVector(selectedVector);
				invalidateAllCanvases();
			}
		}

		public virtual void setSuspendUpdates(bool suspendUpdates)
		{
			this.suspendUpdates = suspendUpdates;
		}

		public virtual void showPointXYZPage(bool bShowPage)
		{
			// Showing always builds a fresh page unless one is visible, so an existing page that
			// is hidden is replaced. Hiding closes its dialog, if any, and forgets the page.
			if (bShowPage)
			{
				if (!isShowingPointPage())
				{
					pointXYZPage = new PointXYZPage(getEditor());
					pointXYZPage.showPage();
				}
			}
			else if (pointXYZPage != null)
			{
				if (pointXYZPage.getDialog() != null)
				{
					pointXYZPage.getDialog().close();
				}
				pointXYZPage = null;
			}
		}

		public virtual void showElevationPage(bool bShowPage)
		{
			// Same show and hide handling as the point page, but the page itself is closed instead
			// of its dialog.
			if (bShowPage)
			{
				if (!isShowingElevationPage())
				{
					elevationPage = new ElevationPage(getEditor());
					elevationPage.showPage();
				}
			}
			else if (elevationPage != null)
			{
				elevationPage.close();
				elevationPage = null;
			}
		}

		public virtual bool showCCSGlyph()
		{
			// The option counts as on only when the editor's command map has the command and it is
			// both available and active; the guides check below works the same way.
			MenuCommand command = getEditor().getCommandMap().getCommand(getEditor(), "CMD_SKETCH3D_SHOW_CCS_GLYPH");
			return command != null && command.isAvailable() && command.isActive();
		}

		public virtual bool showGuides()
		{
			MenuCommand command = getEditor().getCommandMap().getCommand(getEditor(), "CMD_SKETCH3D_SHOW_GUIDES");
			return command != null && command.isAvailable() && command.isActive();
		}

		public virtual bool isShowingPointPage()
		{
			int showing;
			if (pointXYZPage == null || !pointXYZPage.getVisible())
				showing = 0;
			else
				showing = 1;
			return showing != 0;
		}

		public virtual bool isShowingElevationPage()
		{
			int showing;
			if (elevationPage == null || !elevationPage.getVisible())
				showing = 0;
			else
				showing = 1;
			return showing != 0;
		}

		public virtual void previewSelectedPoint(PointXYZ selectedPoint)
		{
			if (activePlugin == null)
				return;
			// The elevation is taken from the previewed point first, so the plugin previews at
			// that point's height.
			setElevation(selectedPoint);
			activePlugin.previewSelectedPoint(selectedPoint);
			invalidateAllCanvases();
		}

		public virtual void previewSelectedVector(VectorXYZ selectedVector)
		{
			if (activePlugin == null)
				return;
			activePlugin.previewSelectedVector(selectedVector);
			invalidateAllCanvases();
		}

		public virtual void update()
		{
			update(null);
		}

		public virtual void update(object @event)
		{
			// Cursor text is cleared on every canvas. A full redraw only happens while a plugin is
			// active, and the inference consort is reinitialized whenever it exists.
			SketchXYZListener sketchXyzListener = this;
			sketchXyzListener.clearCanvasText();
			if (activePlugin != null)
				updateAll(@event);
			if (inferenceConsort == null)
				return;
			inferenceConsort.reInitialize();
		}

		[JavaFlags(17)]
		public void updateAll()
		{
			updateAll(true, null);
		}

		[JavaFlags(17)]
		public void updateAll(bool notifyListeners)
		{
			updateAll(notifyListeners, null);
		}

		[JavaFlags(4)]
		public virtual void updateAll(object @event)
		{
			// Selection events never cause a redraw.
			if (@event is Selection)
				return;
			updateAll(true, @event);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		[JavaFlags(49)]
		public void updateAll(bool notifyListeners, object @event)
		{
			// Synchronized. Nothing happens while updates are suspended, when there is no sketch
			// definition, or for selection events. Rendering is suspended for the whole update and
			// resumed on both return paths.
			SketchXYZListener sketchXyzListener = this;
			ISketchXYZ definition = context.getDefinition();
			if (suspendUpdates || definition == null || @event is Selection)
				return;
			sketchXyzListener.getActiveCanvas().suspendRender();
			sketchXyzListener.getActiveCanvas().executeDeferedComCalls();
			// An observation summary can avoid a full rebuild. If every note is of type 3, or of
			// type 1 with the transform adjective on a dimension primitive (that dimension alone
			// is redrawn), the method returns early. A type 0 note, any other type 1 note, or a
			// type 2 note (which also removes hot spots) stops the scan and forces the full
			// rebuild. Example: notes [1 transform on D, 3] redraw only D.
			if (@event is ObservationSummary)
			{
				ForwardIterator iterator = ((ObservationSummary)@event).getAllNotes().start();
				bool abort = false;
				while (iterator.hasMoreElements() && !abort)
				{
				    ObservationNote note = (ObservationNote)iterator.nextElement();
				    switch (note.type)
				    {
				        case 0:
				            abort = true;
				            break;
				        case 1:
				            if (note.getObject() is IDimensionPrimitiveXYZ && note.adjective.Equals(IEngineeringSession.TRANSFORM))
				                sketchXyzListener.updateDimension((IDimensionPrimitiveXYZ)note.getObject());
				            else
				                abort = true;
				            break;
				        case 2:
				            sketchXyzListener.removeConstraintHotSpots();
				            abort = true;
				            break;
				        case 3:
				            break;
				    }
				}
				if (!abort)
				{
					sketchXyzListener.getActiveCanvas().resumeRender();
					return;
				}
			}
			sketchXyzListener.updateAllSubScenesColors();
			Sequence normalPrimitives = definition.getNormalPrimitives();
			Sequence constructionPrimitives = definition.getConstructionPrimitives();
			Sequence displayed2Dsketches = context.getDisplayed2DSketches();
			// Every normal, construction and reference-point object is given an adapter before the
			// sub-scenes rebuild their components from them.
			sketchXyzListener.adaptObjects(normalPrimitives);
			sketchXyzListener.adaptObjects(constructionPrimitives);
			sketchXyzListener.adaptObjects(session.getReferencePoints());
			sketchXyzListener.processAllSubScenes(new UpdateComponentsFunction(this, normalPrimitives, constructionPrimitives, displayed2Dsketches));
			sketchXyzListener.clearInferenceHotSpot();
			// Uses the scene builder's dimension arrow scale unless setArrowScaleFactor has set an
			// override.
			double arrowScaleFactor = !overrideArrowScale ? sketchXyzListener.getSceneBuilderForCanvas(sketchXyzListener.getActiveCanvas()).getDimensionArrowScale() : this.arrowScaleFactor;
			sketchXyzListener.updateAllDimensions(arrowScaleFactor);
			if (notifyListeners)
			{
				context.getChangeAlerter().check();
				sceneViewer.getAlerter().noteChanges();
			}
			sketchXyzListener.getActiveCanvas().resumeRender();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		[JavaFlags(49)]
		public void updateAllSubScenesColors()
		{
			SketchXYZListener sketchXyzListener = this;
			ColorScheme scheme = getColorScheme();
			sketchXyzListener.processAllSubScenes(new SchemeColorsFunction(this, scheme));
		}

		[JavaFlags(17)]
		public void updateAllDimensions(double arrowScaleFactor)
		{
			// Dimension formats are refreshed in the context before any sub-scene redraws. The new
			// scale is stored only after the broadcast, so the running functions receive it as a
			// parameter.
			SketchXYZListener sketchXyzListener = this;
			Sequence dimensionsWithUpdatedFormats = sketchXyzListener.getDimensionsWithUpdatedFormats(context.getDefinition());
			sketchXyzListener.processAllSubScenes(new UpdateDimensionsFunction(this, dimensionsWithUpdatedFormats, arrowScaleFactor));
			this.arrowScaleFactor = arrowScaleFactor;
		}

		[JavaFlags(17)]
		public void updateAllDimensions()
		{
			updateAllDimensions(arrowScaleFactor);
		}

		[JavaFlags(17)]
		public void updateConstraintSymbolDisplay()
		{
			SketchXYZListener sketchXyzListener = this;
			// Refreshes the source of every grandchild frame under each canvas's display-primitive
			// frame, which redraws the constraint symbols without rebuilding the primitives.
			sketchXyzListener.processAllSubScenes(new RefreshPrimitiveFramesFunction(this));
		}

		[JavaFlags(17)]
		public void updateConstraintSymbols()
		{
			// Does nothing unless the context's "Show Constraints" status is on. Symbols are
			// generated for normal and construction primitives together.
			SketchXYZListener sketchXyzListener = this;
			if (!getContext().getShowStatus("Show Constraints"))
				return;
			ISketchXYZ definition = context.getDefinition();
			if (definition == null)
			{
				return;
			}
			Sequence sequence = definition.getNormalPrimitives();
			Copying.copy(definition.getConstructionPrimitives(), sequence);
			sketchXyzListener.processAllSubScenes(new GenerateConstraintSymbolsFunction(this, sequence));
		}

		public virtual void updateDimension(IDimensionPrimitiveXYZ dimension)
		{
			SketchXYZListener sketchXyzListener = this;
			// Redraws one dimension on every canvas through the scene builder; the other
			// dimensions stay as they are.
			sketchXyzListener.processAllSubScenes(new UpdateDimensionFunction(this, dimension));
		}

		[JavaFlags(17)]
		public void updateGuideLines(Sequence symbolList)
		{
			SketchXYZListener sketchXyzListener = this;
			sketchXyzListener.processAllSubScenes(new GuideLinesFunction(this, symbolList));
		}

		[JavaFlags(17)]
		public void updateListener(object @event)
		{
			update(@event);
		}

		[JavaFlags(17)]
		public void updatePointPageCartesianCoordinates(double u, double v)
		{
			designEditor.setPointPageCartesianCoordinates(u, v);
		}

		[JavaFlags(17)]
		public void updatePointPageHint(string hint)
		{
			designEditor.setPointPageHint(hint);
		}

		[JavaFlags(17)]
		public void updatePointPageMode(int mode)
		{
			designEditor.setPointPageMode(mode);
		}

		[JavaFlags(17)]
		public void updatePreview(FigureXYZ previewFigure)
		{
			// The single-figure and single-symbol forms wrap their argument into a one-element
			// list and end in the list form.
			updatePreview(new DisplaySymbolXYZ(previewFigure));
		}

		[JavaFlags(17)]
		public void updatePreview(DisplaySymbolXYZ symbol)
		{
			updatePreview(new Array(1, symbol));
		}

		[JavaFlags(17)]
		public void updatePreview(Sequence symbolList)
		{
			SketchXYZListener sketchXyzListener = this;
			sketchXyzListener.processAllSubScenes(new PreviewFunction(this, symbolList));
		}

		[JavaFlags(17)]
		public void updateSelectionPreview(FigureXYZ previewFigure)
		{
			updateSelectionPreview(new DisplaySymbolXYZ(previewFigure));
		}

		[JavaFlags(17)]
		public void updateSelectionPreview(DisplaySymbolXYZ symbol)
		{
			updateSelectionPreview(new Array(1, symbol));
		}

		[JavaFlags(17)]
		public void updateSelectionPreview(Sequence symbolList)
		{
			// Active canvas only. The previous selection preview is always cleared first, so a
			// null list simply removes it, and the canvas repaints at once.
			SketchXYZListener sketchXyzListener = this;
			GeometryCanvas activeCanvas = sketchXyzListener.getActiveCanvas();
			SketchXYZSubScene subSceneForCanvas = sketchXyzListener.getSubSceneForCanvas(activeCanvas);
			subSceneForCanvas.selectionSetFrame.removeAllChildren();
			subSceneForCanvas.selectionSetFrame.removeAllVisuals();
		    if (symbolList != null)
		    {
		        ForwardIterator begin = symbolList.start();
		        while (!begin.atEnd())
		        {
		            DisplaySymbolXYZ displaySymbolXyz = (DisplaySymbolXYZ) begin.get();
		            FrameAdapter frameAdapter = subSceneForCanvas.selectionSetFrame.newChild();
		            displaySymbolXyz.updateFrame(frameAdapter);
		            begin.advance();
		        }
		    }
			activeCanvas.invalidate();
			activeCanvas.update();
		}

		[JavaFlags(17)]
		public void updateVisuals(Sequence hints)
		{
		    // Replaces all alignment overlays. Each hint becomes an overlay on the last canvas
		    // that saw input; hints whose screen helper is null get none, and a null list only
		    // clears.
		    SketchXYZListener sketchXyzListener = this;
		    sketchXyzListener.removeAlignmentVisuals();
		    if (hints != null)
		    {
		        java.util.Enumeration enumeration = hints.elements();
		        while (enumeration.hasMoreElements())
		        {
		            FigureXYZ screenHelper = sketchXyzListener.getScreenHelper((FigureXYZ)enumeration.nextElement());
		            if (screenHelper != null)
		            {
		                FigureOverlayAdapter overlayAdapter = sketchXyzListener.getLastCanvas().newFigureOverlayForObject(screenHelper);
                        alignmentHintAdapters.add(overlayAdapter);
		            }
		        }
		    }
			sketchXyzListener.getLastCanvas().invalidate();
		}

		[JavaFlags(0)]
		public virtual IAdapter adaptObject(object source)
		{
			// Returns the adapter the selector forces for source.
			return selector.forceAdapter(source);
		}

		[JavaFlags(0)]
		public virtual void clearInferences()
		{
			// Resets the inference consort's state.
			inferenceConsort.reset();
		}

		[JavaFlags(0)]
		public virtual void enableElevationMode(bool enableElevation)
		{
			this.enableElevation = enableElevation;
		}

		[JavaFlags(0)]
		public virtual PointXYZ getHelperPoint(object selectedObject)
		{
			return context.getHelperPoint(selectedObject);
		}

		[JavaFlags(0)]
		public virtual double getPickThreshold()
		{
			return worldThreshold;
		}

		[JavaFlags(0)]
		public virtual bool isConstructionPrimitive(IFigurePrimitiveXYZ primitive)
		{
			// With no sketch definition, nothing counts as construction.
			ISketchXYZ definition = context.getDefinition();
			bool isConstruction;
			if (definition == null)
				isConstruction = false;
			else
				isConstruction = definition.getConstructionPrimitives().contains(primitive);
			return isConstruction;
		}

		[JavaFlags(0)]
		public virtual void startElevationMode(java.lang.Integer currentX, java.lang.Integer currentY)
		{
			WFCPoint wfcPoint = null;
			if (currentX != null && currentY != null)
				wfcPoint = new WFCPoint(currentX.intValue(), currentY.intValue());
			else
				wfcPoint = getLastCanvas().pointToClient(Control.getMousePosition());
			elevationPoint = getPointXYZ(wfcPoint.x, wfcPoint.y);
			SceneBuilder sceneBuilderForCanvas = getSceneBuilderForCanvas(getLastCanvas());
			if (isControlling() ^ sceneBuilderForCanvas.snapToGrid())
				elevationPoint = sceneBuilderForCanvas.findClosestGridPoint(elevationPoint);
		}

		[JavaFlags(0)]
		public virtual void stopElevationMode()
		{
			// The final elevation is measured from the cursor's point on the elevation axis, with
			// grid snapping, and written through setElevation before the point page refreshes.
			// elevationPoint is cleared on every call, which ends elevation mode.
			SketchXYZListener sketchXyzListener = this;
			if (inElevationMode())
			{
				WFCPoint lastLocation = sketchXyzListener.getLastLocation();
				PointXYZ elevationPoint = getElevationPoint(lastLocation.x, lastLocation.y);
				sketchXyzListener.setElevation(sketchXyzListener.calculateElevation(elevationPoint, false));
				if (pointXYZPage != null)
					pointXYZPage.updatePage();
			}
			this.elevationPoint = null;
		}

		private double calculateElevation(PointXYZ lastElevationPoint, bool ignoreGridSnapping)
		{
			// The grid snap is skipped when ignoreGridSnapping is set. The result is the signed
			// distance from the working plane, computed the same way as in setElevation(PointXYZ).
			SceneBuilder sceneBuilderForCanvas = getSceneBuilderForCanvas(getLastCanvas());
			if (!ignoreGridSnapping && isControlling() ^ sceneBuilderForCanvas.snapToGrid())
				lastElevationPoint = sceneBuilderForCanvas.findClosestGridPoint(lastElevationPoint);
			return context.getWorkingPlane().distance(lastElevationPoint) * context.getWorkingPlane().side(lastElevationPoint);
		}

		/// <summary>
		/// Both overrides skip the base class and only run a full updateAll; sub-scenes for new
		/// canvases come into being on demand through getSubSceneForCanvas.
		/// </summary>
		[JavaFlags(4)]
		public override void addCanvas(GeometryCanvas canvas, bool clearViewport)
		{
			updateAll();
		}

		[JavaFlags(4)]
		public override void addCanvas(GeometryCanvas canvas)
		{
			updateAll();
		}

		[JavaFlags(4)]
		public override void cancelDragging()
		{
			// Gated by the orientation check that startDragging recorded, so a drag that was
			// refused at its start is never cancelled or stopped in the plugin.
			if (activePlugin == null || !isValidOrientationForDragging)
				return;
			activePlugin.cancelDragging();
		}

		[JavaFlags(4)]
		public override void executeClickCommand(int currentX, int currentY)
		{
			SketchXYZListener sketchXyzListener = this;
			if (isPickListActive())
			{
				acceptPickList();
			}
			else
			{
				if (activePlugin == null || !sketchXyzListener.isValidOrientation())
					return;
				if (inElevationMode())
				{
					PointXYZ pointXyz = getElevationPoint(currentX, currentY);
					setElevation(context.getWorkingPlane().distance(pointXyz) * context.getWorkingPlane().side(pointXyz));
				}
				activePlugin.click(currentX, currentY);
			}
		}

		[JavaFlags(4)]
		public override void executeDoubleClickCommand(int currentX, int currentY)
		{
			SketchXYZListener sketchXyzListener = this;
			if (getContext().isCollaborating() && !getContext().isBatonHolder())
				return;
			object rolloverObject = sketchXyzListener.rolloverLocation(currentX, currentY);
			if (rolloverObject is IDimensionPrimitiveXYZ)
			{
				sketchXyzListener.editDimension((IDimensionPrimitiveXYZ) rolloverObject);
			}
			else
			{
				sketchXyzListener.select(rolloverObject, true, sketchXyzListener.getUnsnappedPoint(currentX, currentY).asXYZ());
				if (activePlugin == null)
					return;
				activePlugin.doubleClick(currentX, currentY);
			}
		}

		[JavaFlags(4)]
		public override bool executePopupMenuCommand(int currentX, int currentY)
		{
			SketchXYZListener sketchXyzListener = this;
			if (isPickListActive())
			{
				removePickList();
			}
			else
			{
				object rolloverObject = sketchXyzListener.rolloverLocation(currentX, currentY);
				if (rolloverObject != null && !context.isCurrentlySelected(rolloverObject))
				{
					sketchXyzListener.select(rolloverObject, true, sketchXyzListener.getPointXYZ(currentX, currentY));
				}
                context.popupObject(rolloverObject, new PopupMenu.Context(getActiveCanvas(), new WFCPoint(currentX, currentY)));
			}
			return true;
		}

		[JavaFlags(4)]
		public override void executePropertiesCommand(int currentX, int currentY)
		{
		}

		[JavaFlags(4)]
		public override void executeSelectCommand(object @object)
		{
		    SketchXYZListener sketchXyzListener = this;
		    if (isPickListActive())
		    {
		        acceptPickList();
		    }
		    else
		    {
		        if (activePlugin == null || !sketchXyzListener.isValidOrientation())
		            return;
		        activePlugin.select(@object);
		    }
		}

		[JavaFlags(4)]
		public override AdapterSelector getAdapterSelector()
		{
			return selector;
		}

		[JavaFlags(4)]
		public virtual double getArrowScaleFactor()
		{
			// The override value wins once setArrowScaleFactor has been called; otherwise the
			// active scene builder's dimension arrow scale is used.
			return !overrideArrowScale ? getSceneBuilderForCanvas(getActiveCanvas()).getDimensionArrowScale() : arrowScaleFactor;
		}

		[JavaFlags(4)]
		public override Sequence getClipperSet()
		{
			return base.getClipperSet();
		}

		[JavaFlags(4)]
		public override Cursor getCurrentCursor()
		{
			// Falls back to the default sketch cursor while no cursor id has been applied.
			return (Cursor) LImage.getLocalizedImage(getCurrentCursorId() != null ? getCurrentCursorId() : "EDITSKETCH_CURSOR");
		}

		[JavaFlags(4)]
		public virtual string getCurrentCursorId()
		{
			return currentCursorId;
		}

		[JavaFlags(4)]
		public virtual EntityLayerManager getEntityLayerManager()
		{
			return getSceneBuilder().getContext().getLayerManager();
		}

		[JavaFlags(4)]
		public override RolloverHelper getRolloverHelper()
		{
			this.rolloverHelper.setSceneBuilder(getSceneBuilderForCanvas(getLastCanvas()));
			return this.rolloverHelper;
		}

		[JavaFlags(4)]
		public virtual FrameAdapter getSubScenePreviewFrame()
		{
			SketchXYZListener sketchXyzListener = this;
			return sketchXyzListener.getSubSceneForCanvas(sketchXyzListener.getActiveCanvas()).previewFrame;
		}

		[JavaFlags(4)]
		public virtual TransformXYZ getTransform()
		{
			return context.getCurrentDesignInstance().getTransform();
		}

		[JavaFlags(4)]
		protected override bool handleKeyDown(KeyEvent @event)
		{
			// The active plugin may consume the key first. Otherwise E starts elevation mode at
			// the current mouse position, and F and TAB both flip the working plane.
			bool handled;
			if (activePlugin != null && activePlugin.processKeyPress(@event))
			{
				handled = true;
			}
			else
			{
				int keyCode = @event.keyData;
				if (keyCode == Key.E)
				{
					startElevationMode(null, null);
					handled = true;
				}
				else if (keyCode == Key.F)
				{
					context.flipWorkingPlane();
					handled = true;
				}
				else if (keyCode == Key.TAB)
				{
					context.flipWorkingPlane();
					handled = true;
				}
				else
				{
					handled = false;
				}
			}
			return handled;
		}

		[JavaFlags(4)]
		protected override bool handleKeyUp(KeyEvent @event)
		{
			// Releasing E ends elevation mode whatever the plugin's state; other key releases are
			// not handled.
			int keyCode = @event.keyData;
			bool handled;
			if (keyCode == Key.E)
			{
				stopElevationMode();
				handled = true;
			}
			else
			{
				handled = false;
			}
			return handled;
		}

		[JavaFlags(4)]
		public override void onActivate()
		{
			// The selection filter is saved before base activation so that onDeactivate can
			// restore it. The context is pushed before the session is read from it.
			SketchXYZListener sketchXyzListener = this;
			previousSelectionFilter = sceneViewer.getSelectionFilter();
			base.onActivate();
			context.pushContextNow();
			session = context.getSession();
			sketchXyzListener.setElevation(0.0);
			sceneViewer.showHighlightsAsWireframe(true);
			// The popup menu of the active canvas is saved and removed from every canvas;
			// restorePopups puts it back in onDeactivate.
			sketchXyzListener.removePopups();
			sketchXyzListener.addEditors();
			onActiveCanvasChanged();
			arrowScaleFactor = sketchXyzListener.getSceneBuilderForCanvas(sketchXyzListener.getActiveCanvas()).getDimensionArrowScale();
			com.renvonix.client.ClientContext.getSingleton().getUserProfile().addObserver(profileObserver);
			// The default plugin is installed directly instead of through setPlugin, so no
			// previous plugin is terminated and no hints or threshold are recomputed here.
			defaultPlugin = getInitialPlugin();
			defaultPlugin.initialize(this);
			activePlugin = defaultPlugin;
			int hasListener;
			if (activePlugin.getListener() == null)
				hasListener = 0;
			else
				hasListener = 1;
			ErrorHandling.assert(hasListener != 0);
			constraintSymbolFrameBuilder.activate();
			inferenceConsort.activate();
			context.addObserver(contextObserver);
			MeasurementFormat defaultDistanceFormat = getContext().getDefaultDistanceFormat();
			// The status-bar measurement uses the context's default distance format with two
			// trailing digits. getFormattedMeasurement and updateSegmentFormat depend on it.
			defaultDistanceFormat.setTrailingPrecision(2);
			statusBarDistanceFormat = new com.renvonix.engineering.Measurement(0.0, defaultDistanceFormat);
			positionAlerter.addObserver(positionObserver);
			designEditor.insertDOFTextPanel();
			designEditor.insertCoordinatesTextPanel();
			sketchXyzListener.orientViewToDisplayPlane();
			sketchXyzListener.updateGrid();
		}

		[JavaFlags(4)]
		public virtual SketchXYZPlugin getInitialPlugin()
		{
			// Subclasses can override this to start with a different plugin.
			return new DefaultPlugin();
		}

		public virtual bool isSketchXYZEvent(object @event)
		{
			return @event is ISketchXYZEvent;
		}

		[JavaFlags(4)]
		protected override void onActiveCanvasChanged()
		{
			// Guide lines are cleared on every canvas, and the rollover helper is rebound to the
			// scene builder of the now active canvas.
			SketchXYZListener sketchXyzListener = this;
			sketchXyzListener.processAllSubScenes(new ClearGuideLinesFunction(this));
			rolloverHelper.setSceneBuilder(sketchXyzListener.getSceneBuilder());
		}

		[JavaFlags(4)]
		public override void onDeactivate()
		{
			// Undoes onActivate. Observers, pages, text panels and popups are removed, the plugin
			// is terminated together with a stacked base, the context commits, and then the
			// sub-scenes are deactivated and forgotten so the next activation builds fresh ones.
			SketchXYZListener sketchXyzListener = this;
			if (dimensionPreviewFrame != null)
			{
				dimensionPreviewFrame.remove();
				dimensionPreviewFrame = null;
			}
			designEditor.setSketchListener(null);
			positionAlerter.deleteObserver(positionObserver);
			com.renvonix.client.ClientContext.getSingleton().getUserProfile().deleteObserver(profileObserver);
			context.deleteObserver(contextObserver);
			if (isShowingPointPage())
				showPointXYZPage(false);
			sceneViewer.showHighlightsAsWireframe(false);
			if (isShowingElevationPage())
				showElevationPage(false);
			designEditor.removeCoordinatesTextPanel();
			designEditor.removeDOFTextPanel();
			sketchXyzListener.restorePopups();
			if (designEditor.getCollaborating())
				designEditor.getCollaborationAlerter().noteChanges();
			if (activePlugin != null)
			{
				SketchXYZPlugin sketchXyzPlugin = null;
				if (activePlugin is StackedXYZPlugin)
					sketchXyzPlugin = ((StackedXYZPlugin) activePlugin).getBasePlugin();
				activePlugin.terminate();
				if (sketchXyzPlugin != null)
					sketchXyzPlugin.terminate();
				int listenerCleared;
				if (activePlugin.getListener() != null)
					listenerCleared = 0;
				else
					listenerCleared = 1;
				// After termination, the plugin must have released its listener.
				ErrorHandling.assert(listenerCleared != 0);
			}
			activePlugin = null;
			sketchXyzListener.disableGrid();
			context.commit();
			sketchXyzListener.updateVisuals(null);
			sketchXyzListener.clearCanvasText();
			sketchXyzListener.deactivateSubScenes();
			constraintSymbolFrameBuilder.deactivate();
			inferenceConsort.deactivate();
			// The selection filter saved in onActivate is restored just before the base class
			// deactivates.
			sceneViewer.setSelectionFilter(previousSelectionFilter);
			base.onDeactivate();
		}

		[JavaFlags(4)]
		public override void onEscape()
		{
			// Expects an active plugin, since getActivePlugin() is not checked for null before
			// onEscape is called.
			clearPreview();
			clearInferences();
			removeAlignmentVisuals();
			getActivePlugin().onEscape();
			update();
		}

		[JavaFlags(4)]
		public override void onSuspend()
		{
			update();
			removeAlignmentVisuals();
			base.onSuspend();
		}

		[JavaFlags(4)]
		public virtual void processSelectionArea(ExtentXYZ selectArea)
		{
			// The selectArea argument is not read. selectAll gets an empty sequence and the flag
			// isShifting() XOR true, so the flag is true with Shift up and false with Shift held.
			bool flag = true;
			Sequence sequence = new Array();
			context.selectAll(sequence, isShifting() ^ flag);
		}

		[JavaFlags(4)]
		public virtual void setArrowScaleFactor(double arrowScaleFactor)
		{
			this.arrowScaleFactor = arrowScaleFactor;
			overrideArrowScale = true;
		}

		[JavaFlags(4)]
		public virtual void setSession(ISketchXYZSession newSession, bool suppressUpdateAll)
		{
			SketchXYZListener sketchXyzListener = this;
			session = newSession;
			clearInferences();
			removeAlignmentVisuals();
			sketchXyzListener.updateSegmentFormat();
			if (suppressUpdateAll)
			{
				updateGrid();
				sketchXyzListener.clearPreview();
			}
			else
			{
				updateAllWithGridChange();
			}
			onActiveCanvasChanged();
			sketchXyzListener.updatePickThreshold();
		}

		[JavaFlags(4)]
		public override void startDragging(int currentX, int currentY)
		{
			SketchXYZListener sketchXyzListener = this;
			// Whether the orientation allows dragging is decided once per drag, here.
			// updateDragLocation, stopDragging and cancelDragging all obey that decision.
			isValidOrientationForDragging = sketchXyzListener.isValidOrientation();
			if (activePlugin == null || !isValidOrientationForDragging)
				return;
			activePlugin.startDragging(currentX, currentY);
		}

		[JavaFlags(4)]
		public override void stopDragging(int currentX, int currentY)
		{
			if (activePlugin == null || !isValidOrientationForDragging)
				return;
			activePlugin.stopDragging(currentX, currentY);
		}

		[JavaFlags(4)]
		public virtual void updateAllWithGridChange()
		{
			updateGrid();
			updateAll();
		}

		[JavaFlags(4)]
		public override void updateCamera()
		{
			// Camera changes alter how many world units a pixel covers, so the pick threshold is
			// measured again.
			SketchXYZListener sketchXyzListener = this;
			sketchXyzListener.updatePickThreshold();
		}

		[JavaFlags(4)]
		public override void updateDragLocation(int currentX, int currentY)
		{
			// The sketch point under the cursor goes to the position alerter, and PositionObserver
			// shows it in the status bar, before the plugin sees the drag.
			SketchXYZListener sketchXyzListener = this;
			positionAlerter.noteChanges(sketchXyzListener.getPointXYZ(currentX, currentY));
			if (activePlugin != null && isValidOrientationForDragging)
				activePlugin.updateDragLocation(currentX, currentY);
			sketchXyzListener.useDesiredCursor();
		}

		[JavaFlags(4)]
		public virtual void updateDefinition()
		{
			updateAll();
		}

		[JavaFlags(4)]
		public virtual void updateGrid()
		{
			// The session is read from the context again first. Then each sub-scene updates its
			// CCS, enables the grid with the context's grid transform and working-plane id, turns
			// on remedial rendering and updates its frame transforms.
			SketchXYZListener sketchXyzListener = this;
			session = context.getSession();
			sketchXyzListener.processAllSubScenes(new UpdateGridFunction(this));
		}

		[JavaFlags(4)]
		public override void updateMoveLocation(int currentX, int currentY)
		{
			// The desired cursor is reset to the plugin's default before the plugin runs, so the
			// plugin can still override it; useDesiredCursor then only touches the canvas when the
			// id changed.
			SketchXYZListener sketchXyzListener = this;
			positionAlerter.noteChanges(sketchXyzListener.getPointXYZ(currentX, currentY));
			sketchXyzListener.removeAlignmentVisuals();
			if (activePlugin != null)
			{
				sketchXyzListener.setDesiredCursorId(activePlugin.getDefaultCursorID());
				activePlugin.updateMoveLocation(currentX, currentY);
			}
			sketchXyzListener.useDesiredCursor();
		}

		[JavaFlags(4)]
		public virtual void updateSelectionRestriction(bool restrictPick)
		{
		}

		[JavaFlags(4)]
		protected override void updateTransform(SpaceBallController.SpaceBallEvent @event)
		{
			// After a space-ball view change, a mouse move is replayed at the current cursor
			// position so that previews and the status bar follow the new view.
			base.updateTransform(@event);
			int currentX = getCurrentX();
			int currentY = getCurrentY();
			updateMoveLocation(currentX, currentY);
		}

		private void adaptObjects(Container objects)
		{
			// Forces an adapter for each object through the selector; the function returns null
			// because Applying.forEach discards the results.
			Applying.forEach(objects, new AdaptObjectFunction(this));
		}

		private void adaptObjects(Sequence sequence1, Sequence sequence2)
		{
			Applying.forEach(sequence1, new AdaptSequenceFunction(this));
		}

		private void addEditors()
		{
            // Routes edit requests on dimension primitives to DimensionEditingConnector.
            context.registerEditingConnector(java.lang.Class.FromType(typeof(IDimensionPrimitiveXYZ)), new DimensionEditingConnector(this));
		}

		private void clearCanvasText()
		{
			// Clears the cursor text on every canvas.
			processAllCanvases(new ClearCursorTextFunction(this));
		}

		private IReferencePointXYZ createIntersectionPoint(IFigurePrimitiveXYZ pickedObject1, IFigurePrimitiveXYZ pickedObject2, int screenX, int screenY, bool leaveConstrained)
		{
			return null;
		}

		private IReferencePointXYZ createMidpoint(IFigurePrimitiveXYZ pickedObject, int screenX, int screenY, bool leaveConstrained)
		{
			return null;
		}

		private void deactivateSubScenes()
		{
			// Each sub-scene stops remedial rendering and deactivates, and the map is then emptied
			// so the next getSubSceneForCanvas builds anew.
			processAllSubScenes(new DeactivateSubSceneFunction(this));
			SketchXYZSubSceneMap.clear();
		}

		private int detectValidCoincidenceOnPrimitives(Sequence primitives, int screenX, int screenY, Sequence hitPrimitives)
		{
			return 0;
		}

		private Sequence getDimensionsWithUpdatedFormats(ISketchXYZ definition)
		{
			// Refreshes each dimension's format in the context and returns the same sequence, so
			// callers get formats that are current.
			Sequence dimensions = definition.getDimensions();
			ForwardIterator iterator = dimensions.start();
			while (!iterator.atEnd())
			{
				IDimensionPrimitiveXYZ dimension = (IDimensionPrimitiveXYZ) iterator.nextElement();
                context.updateDimensionFormat(dimension.getDimension());
			}
			return dimensions;
		}

		private string getDOFText()
		{
			// Puts the session's constraint balance into the localized "remaining degrees of
			// freedom" text.
			int constraintBalance = getSession().getConstraintBalance();
			return LString.getLocalizedString("RENVONIX_DOF_REMAINING__0", java.lang.Integer.toString(constraintBalance));
		}

		private string getProfileOptionsKey()
		{
			return com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY;
		}

		private PointXYZ getProjectedPoint(int screenX, int screenY, IFigurePrimitiveXYZ coincidencePrimitive)
		{
			// If a plane producer is under the cursor, it becomes the working plane and the grid
			// is rebuilt before the point is computed, so the point lies on the new plane.
			object rollover = context.getRollover();
			if (rollover is IPlaneProducerXYZ)
			{
				context.setWorkingPlane(((IPlaneProducerXYZ) rollover).getPlane());
				updateGrid();
			}
			PointXYZ point = getPointXYZ(screenX, screenY);
			Array hints = new Array();
			if (activePlugin != null)
				point = activePlugin.inferRelations(point, worldThreshold, coincidencePrimitive, hints);
			updateVisuals(hints);
			return point;
		}

		private LineXYZ getScreenHelperLine(PointXYZ startPoint, PointXYZ endPoint)
		{
			GeometryCanvas activeCanvas = getActiveCanvas();
			return null;
		}

		private FigureXYZ getScreenHelper(FigureXYZ sourceFigure)
		{
			return null;
		}

		private SketchXYZSubScene getSubSceneForCanvas(GeometryCanvas canvas)
		{
			// Sub-scenes are built lazily, one per canvas, from the canvas's scene builder and the
			// current design transform, and activated exactly once. The builder must be a
			// DesignSceneBuilder or the cast fails.
			SketchXYZSubScene subScene = (SketchXYZSubScene) SketchXYZSubSceneMap.get(canvas);
			if (subScene == null)
			{
				subScene = new SketchXYZSubScene(this, canvas, (DesignSceneBuilder) getSceneBuilderForCanvas(canvas), getTransform());
				SketchXYZSubSceneMap.add(canvas, subScene);
				subScene.activate();
			}
			return subScene;
		}

		private bool isValidOrientation()
		{
			return true;
		}

		private void orientViewToDisplayPlane()
		{
			// Only runs when the profile's "rotate view" option under the general options key
			// equals Boolean true.
			Profile profile = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
			if (java.lang.Boolean.TRUE.Equals(profile.getValue(com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY + "\\" + "rotate view")))
			{
				sceneViewer.startChangingView();
				CoordinateSystemXYZ ccs = context.getCCS();
				VectorXYZ zDirection = ccs.getZAxis().direction;
				// With unit CCS axes, sumDirection is (1,1,1) and crossDirection is z × (1,1,1) =
				// (-1,1,0). The view is turned normal to the plane built from the CCS origin and
				// these two directions, then zoomed to fit.
				VectorXYZ sumDirection = ccs.getXAxis().direction.add(ccs.getYAxis().direction.add(zDirection));
				VectorXYZ crossDirection = zDirection.crossProduct(sumDirection);
				PlaneXYZ displayPlane = new PlaneXYZ(ccs.getOrigin(), sumDirection, crossDirection);
				sceneViewer.showNormalToPlane(displayPlane, false, false);
				sceneViewer.zoomToFit();
				invalidateAllCanvases();
				sceneViewer.stopChangingView();
			}
		}

		private void processAllSubScenes(ISketchXYZSubSceneFunction function)
		{
			// Wraps the function so that every canvas processed receives its own sub-scene,
			// created on demand.
			processAllCanvases(new SubSceneCanvasFunction(this, function));
		}

		private void registerCursorSponsors()
		{
			// Registers the static type-based move cursors, the two factory sponsors that compute
			// cursors for constraint symbols and figure primitives, and the shared scene-viewer
			// sponsors for model planes, edges, faces, vertices, axes and points.
			rolloverHelper.registerCursorSponsor(circularArcSponsor);
			rolloverHelper.registerCursorSponsor(compositeSponsor);
			rolloverHelper.registerCursorSponsor(dimensionSponsor);
			rolloverHelper.registerCursorSponsor(hotSpotSponsor);
			rolloverHelper.registerCursorSponsor(lineSponsor);
			rolloverHelper.registerCursorSponsor(pointSponsor);
			rolloverHelper.registerCursorSponsor(referencePointSponsor);
			rolloverHelper.registerCursorSponsor(bsplineSponsor);
			rolloverHelper.registerCursorSponsor(new ConstraintSymbolCursorFactory(this, java.lang.Class.FromType(typeof(ConstraintSymbol))));
			rolloverHelper.registerCursorSponsor(new FigurePrimitiveCursorFactory(this, java.lang.Class.FromType(typeof(IFigurePrimitiveXYZ))));
			rolloverHelper.registerCursorSponsor(blockPointCursorSponsor);
			rolloverHelper.registerCursorSponsor(blockPrimitiveCursorSponsor);
			rolloverHelper.registerCursorSponsor(DesignSceneViewer.planeCursorSponsor);
			rolloverHelper.registerCursorSponsor(DesignSceneViewer.edgeCursorSponsor);
			rolloverHelper.registerCursorSponsor(DesignSceneViewer.faceCursorSponsor);
			rolloverHelper.registerCursorSponsor(DesignSceneViewer.vertexCursorSponsor);
			rolloverHelper.registerCursorSponsor(DesignSceneViewer.axisCursorSponsor);
			rolloverHelper.registerCursorSponsor(DesignSceneViewer.pointCursorSponsor);
		}

		private void registerPopups()
		{
			// Each default popup pairs a class name with command ids. A null id leaves a null slot
			// in the adapter array. The class name "null" registers the connector for a null
			// class, and names that don't resolve to a class are skipped silently.
			StandardBrowser editor = getEditor();
			NameValuePair[] popups = SketchXYZDefaults.getDefaultPopups();
			for (int index = 0; index < popups.Length; index++)
			{
				string[] commandIds = (string[]) popups[index].getValue();
				PopupCommandAdapter[] adapters = new PopupCommandAdapter[commandIds.Length];
				for (int commandIndex = 0; commandIndex < commandIds.Length; commandIndex++)
				{
					if (commandIds[commandIndex] == null)
						adapters[commandIndex] = null;
					else
						adapters[commandIndex] = new PopupCommandAdapter(commandIds[commandIndex], editor);
				}
				try
				{
					string className = popups[index].getName();
					if (StringImpl.equals(className, "null"))
                        context.registerPopupConnector(null, new PopupMenu.Connector(adapters));
					else
                        context.registerPopupConnector(java.lang.Class.forName(className), new PopupMenu.Connector(adapters));
				}
				catch (java.lang.ClassNotFoundException)
				{
				}
			}
		}

		private void removeConstraintHotSpots()
		{
			processAllSubScenes(new RemoveConstraintHotSpotsFunction(this));
		}

		private void removePopups()
		{
			// Only the active canvas's menu is saved, and restorePopups puts that one menu back on
			// every canvas.
			canvasPopupMenu = getActiveCanvas().getPopupMenu();
			processAllCanvases(new RemovePopupMenuFunction(this));
		}

		private void resetEditingDimension()
		{
			editingDimension = null;
		}

		private void restorePopups()
		{
			processAllCanvases(new RestorePopupMenuFunction(this));
		}

		private void setEditingDimension(IDimensionPrimitiveXYZ editingDimension)
		{
			this.editingDimension = editingDimension;
		}

		/// <summary>The hot spot marking the inferred point; null when none is shown.</summary>
		private HotSpotXYZ inferenceHotSpot;

		private void setInferenceHotSpot(PointXYZ intersectionPoint)
		{
			// At most one inference hot spot exists at a time, because the old one is cleared
			// before the new one is made.
			clearInferenceHotSpot();
			inferenceHotSpot = newHotSpotXYZ(null, intersectionPoint);
		}

		private void setLastPoint(PointXYZ lastPoint)
		{
			// A null point is ignored. Otherwise the point is stored, and an existing point page
			// is refreshed to show it.
			if (lastPoint != null)
			{
				this.lastPoint = lastPoint;
				if (pointXYZPage != null)
					pointXYZPage.updatePage();
			}
		}

		private string updateLocationText(PointXYZ location)
		{
			// The world location is moved into the context's CCS, and each coordinate is formatted
			// with units following the default option.
			PointXYZ ccsLocation = context.worldToCCS().transform(location);
			return LString.getLocalizedString("RENVONIX_LOCATIONXYZ_TEXT", getFormattedMeasurement(ccsLocation.x, false), getFormattedMeasurement(ccsLocation.y, false), getFormattedMeasurement(ccsLocation.z, false));
		}

		private void updateSegmentFormat()
		{
			// The context prepares the shared format, both conversion factors are copied from it,
			// and trailing precision is reset to 2.
			context.prepareDistanceMeasurementFormat(statusBarDistanceFormat.getFormat());
			MeasurementFormat format = statusBarDistanceFormat.getFormat();
			unitConversionFactorInListener = format.getConversionFactor();
			displayUnitConversionFactorInListener = format.getDisplayUnitConversionFactor();
			format.setTrailingPrecision(2);
		}

		private void updatePickThreshold()
		{
			// The world distance between the elevation-plane points under pixels (0,0) and (3,3),
			// a diagonal of about 4.24 pixels. Example: at 0.5 world units per pixel the threshold
			// is about 2.12.
			PointXYZ firstPoint = getElevationPoint(0, 0);
			PointXYZ secondPoint = getElevationPoint(3, 3);
			worldThreshold = firstPoint.distance(secondPoint);
		}

		private void useDesiredCursor()
		{
			// The cursor is only applied when it changes, or when none has been applied yet; while
			// both ids are null it is applied again on every call.
			if (currentCursorId == null || !StringImpl.equals(currentCursorId, desiredCursorId))
			{
				currentCursorId = desiredCursorId;
				Cursor cursor = (Cursor) LImage.getLocalizedImage(getCurrentCursorId() != null ? getCurrentCursorId() : "EDITSKETCH_CURSOR");
				rolloverHelper.setDefaultCursor(cursor);
                getActiveCanvas().setCursor(cursor);
			}
		}

		// The rollover cursors of the sketch's figures, points and dimensions: they are dragged, as in BlockListener.
		public static readonly CursorSponsor circularArcSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(CircularArcXYZ)), "MOVE_CURSOR");
		public static readonly CursorSponsor compositeSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(CompositeFigureXYZ)), "MOVE_CURSOR");
		public static readonly CursorSponsor dimensionSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(IDimensionPrimitiveXYZ)), "MOVE_CURSOR");
		public static readonly CursorSponsor hotSpotSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(HotSpotXYZ)), "MOVE_CURSOR");
		public static readonly CursorSponsor lineSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(LineXYZ)), "MOVE_CURSOR");
		public static readonly CursorSponsor pointSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(PointXYZ)), "MOVE_CURSOR");
		public static readonly CursorSponsor referencePointSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(IReferencePointXYZ)), "MOVE_CURSOR");
		public static readonly CursorSponsor bsplineSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(BSplineCurveXYZ)), "MOVE_CURSOR");
		public static readonly CursorSponsor constraintSymbolCursorSponsor;
		public static readonly CursorSponsor blockPointCursorSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(SketchBlockPoint)), "MOVE_CURSOR");
		public static readonly CursorSponsor blockPrimitiveCursorSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(SketchBlockPrimitive)), "MOVE_CURSOR");
		/// <summary>
		/// Digits offered when editing a dimension value, much finer than the 2 used for status-bar
		/// distances.
		/// </summary>
		private const int DIMENSION_EDIT_TRAILING_PRECISION = 12;

		/// <summary>
		/// A small modal dialog for typing a dimension value in place. It holds an optional label,
		/// the measurement editor with equation support, and a hidden button that serves as both
		/// accept and cancel button. It resizes to its text, and it closes by committing or
		/// discarding when it loses focus.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(34)]
		private class DimensionEditWindow : StandardForm
		{
			/// <summary>
			/// The x position chosen in showCentered; resizeEditor anchors the window there while
			/// it grows, unless that would pass the canvas's right edge.
			/// </summary>
			private int positionX;
			private MeasurementEdit edit;
			private EquationDecorator decorator;
			private FlatLabel label = new FlatLabel();
			/// <summary>
			/// Status returned by modifyDimensionValue; showError only reports the values 1 and 2.
			/// </summary>
			private int editStatus = 0;
			private Button keyPressButton = new Button();
			private KeyEventHandler onEditKeyPreviewHandler;
			private KeyEventHandler onEditKeyClosePreviewHandler;
			private EventHandler onTextChangedHandler;
			private SketchXYZListener listener;

			[JavaFlags(0)]
			public DimensionEditWindow(SketchXYZListener listener, MeasurementEdit edit, string text)
			{
				this.listener = listener;
				onEditKeyPreviewHandler = new KeyEventHandler(this, "onEditKeyPreview");
				// Both handlers target onEditKeyPreview, so that method runs on key down and on
				// key up.
				onEditKeyClosePreviewHandler = new KeyEventHandler(this, "onEditKeyPreview");
				onTextChangedHandler = new EventHandler(this, "onTextChanged");
				setBorderStyle(FormBorderStyle.FIXED_DIALOG);
				setControlBox(false);
				setShowInTaskbar(false);
				setStartPosition(FormStartPosition.MANUAL);
				setSize(108, 23);
				this.edit = edit;
				// The hidden button is both accept and cancel button; the explicit Escape and
				// Return handling lives in onEditKeyPreview.
				setAcceptButton(keyPressButton);
				setCancelButton(keyPressButton);
				int num;
				if (StringImpl.length(text) == 0)
					num = 0;
				else
					num = 1;
				bool hasText = num != 0;
				label.setVisible(hasText);
				label.setLocation(0, 2);
				// The label is as wide as the font's maximum character width times the text
				// length, or 0 when there is no text. Example: "ab" at maxWidth 10 gives 20.
				label.setSize(!hasText ? 0 : label.getFont().getFontMetrics().maxWidth * StringImpl.length(text), getHeight());
				label.setText(CharacterEncoder.getWesternMBCSString(text));
				label.setTextAlign(2);
				keyPressButton.setSize(new WFCPoint(75, 23));
				keyPressButton.setLocation(new WFCPoint(10, 10));
				keyPressButton.setVisible(false);
				edit.setVisible(true);
				edit.setLocation(label.getRight(), 0);
				edit.setKeyPreview(true);
				edit.setSize(!hasText ? getWidth() : getWidth() - label.getWidth(), getHeight());
				edit.addOnKeyUp(onEditKeyClosePreviewHandler);
				edit.addOnKeyDown(onEditKeyPreviewHandler);
				edit.addOnValueChanged(onTextChangedHandler);
				edit.setAcceptEquations(true);
				Control[] newControls = new Control[3];
				newControls[0] = label;
				newControls[1] = edit;
				newControls[2] = keyPressButton;
				setNewControls(newControls);
				// The decorator is a square of the editor's height, and the editor is narrowed by
				// its width before the first fit to the decorator's current string.
				decorator = new DimensionEquationDecorator(this, listener.getEditor(), edit);
				decorator.resetValue();
				decorator.setSize(edit.getEditorHeight(), edit.getEditorHeight());
				edit.setWidth(getSize().x - decorator.getWidth());
				resizeEditor(decorator.getString());
			}

			public override CreateParams getCreateParams()
			{
				CreateParams createParams = base.getCreateParams();
				// Sets class style 2048 on top of the base create parameters.
				createParams.classStyle = 2048;
				return createParams;
			}

			[JavaFlags(0)]
			public virtual void resetValue()
			{
				decorator.resetValue();
			}

			[JavaFlags(0)]
			public virtual void showCentered(WFCPoint centerPoint)
			{
				// Busy-body processing is disabled while the dialog is up; onDeactivate enables it
				// again.
				IBusyBodyContextObject busyBodyContext = listener.context.getEngineeringSession().getBusyBodyContext();
				BusyBodyManager.disable(busyBodyContext);
				// Centres on the point. Example: centre (500,300) with a 108 by 23 window gives
				// (446,289).
				int x = centerPoint.x - getWidth() / 2;
				int y = centerPoint.y - getHeight() / 2;
				GeometryCanvas activeCanvas = listener.getActiveCanvas();
				WFCPoint canvasTopLeft = activeCanvas.pointToScreen(activeCanvas.getLocation());
				WFCPoint canvasBottomRight = activeCanvas.pointToScreen(activeCanvas.getSize());
				// The canvas rectangle in screen pixels, clamped to the virtual screen.
				int left = canvasTopLeft.x > 0 ? canvasTopLeft.x : 0;
				int top = canvasTopLeft.y > 0 ? canvasTopLeft.y : 0;
				int right = canvasBottomRight.x < SystemInformation.getVirtualScreen().width ? canvasBottomRight.x : SystemInformation.getVirtualScreen().width;
				int bottom = canvasBottomRight.y < SystemInformation.getVirtualScreen().height ? canvasBottomRight.y : SystemInformation.getVirtualScreen().height;
				// If the centred window would touch or cross any edge of that rectangle, it is
				// placed at the mouse instead, pulled left or up so its right and bottom edges
				// stay inside.
				if (x <= left || x + getWidth() >= right || (y <= top || y + getHeight() >= bottom))
				{
					x = Control.getMousePosition().x + getWidth() < right ? Control.getMousePosition().x : right - getWidth();
					y = Control.getMousePosition().y + getHeight() < bottom ? Control.getMousePosition().y : bottom - getHeight();
				}
				positionX = x;
				setLocation(x, y);
				// Blocks until the dialog closes, and the form is disposed right afterwards.
				showDialog();
				dispose();
			}

			[JavaFlags(4)]
			public override void onActivate(Event @event)
			{
				base.onActivate(@event);
                // Focus goes to the editor each time the window is activated.
                edit.focus();
			}

			[JavaFlags(4)]
			public override void onCreateHandle(Event @event)
			{
				// The form is registered with the editor as a baton-holder form for the lifetime
				// of its handle; onDestroyHandle unregisters it.
				base.onCreateHandle(@event);
				listener.designEditor.registerBatonHolderForm(this);
			}

			[JavaFlags(4)]
			public override void onDeactivate(Event @event)
			{
				// Losing focus ends the edit. The owner gets focus back, the window closes
				// (onClosing decides between commit and discard), any evaluation error is shown,
				// and busy-body processing is enabled again.
				base.onDeactivate(@event);
				Form owner = getOwner();
				if (owner != null)
					owner.focus();
				close();
				showError();
				IBusyBodyContextObject busyBodyContext = listener.context.getEngineeringSession().getBusyBodyContext();
				BusyBodyManager.enable(busyBodyContext);
			}

			[JavaFlags(4)]
			public override void onDestroyHandle(Event @event)
			{
				listener.designEditor.unregisterBatonHolderForm(this);
				base.onDestroyHandle(@event);
			}

			[JavaFlags(4)]
			public override void onClosing(CancelEvent @event)
			{
				SketchXYZContext context = listener.getContext();
				int num;
				// mayEdit is true when not collaborating or when this user holds the baton.
				if (context.isCollaborating() && (!context.isCollaborating() || !context.isBatonHolder()))
					num = 0;
				else
					num = 1;
				bool mayEdit = num != 0;
				// Closing is allowed after an OK result from either the window or the decorator's
				// editor, or whenever the user may not edit; otherwise it is cancelled and the
				// window stays open.
				if (getDialogResult() == DialogResult.OK || decorator.getEditorDialogResult() == DialogResult.OK || !mayEdit)
				{
					Form owner = getOwner();
					if (owner != null)
					{
						edit.removeOnKeyUp(onEditKeyClosePreviewHandler);
						edit.removeOnKeyDown(onEditKeyPreviewHandler);
						edit.removeOnValueChanged(onTextChangedHandler);
						// After Escape, editingDimension has already been reset, so nothing is
						// committed. After Return it is still set, so the value is committed, the
						// editing state is reset and the preview cleared.
						if (listener.editingDimension != null)
						{
							edit.commitCurrentValue();
							listener.resetEditingDimension();
							listener.clearPreview();
						}
						decorator.setBuddy(null);
					}
					decorator.dispose();
				}
				else
				{
					@event.cancel = true;
				}
				base.onClosing(@event);
			}

			private void onEditKeyPreview(object sender, KeyEvent @event)
			{
				// Escape and Return are both consumed and set an OK result. Escape first drops the
				// editing dimension so that onClosing discards the value. Every other key resizes
				// the window to the current text.
				if (@event.keyData == Key.ESCAPE || @event.keyData == Key.RETURN)
				{
				    @event.handled = true;
				    if (@event.keyData == Key.ESCAPE)
				        listener.resetEditingDimension();
				    setDialogResult(DialogResult.OK);
				}
				else
				{
				    resizeEditor(edit.returnText());
				}
			}

			private void onTextChanged(object sender, Event @event)
			{
				// Every value change refits the window to the text.
				resizeEditor(edit.returnText());
			}

			private void resizeEditor(string dimensionString)
			{
				Control[] controls = getControls();
				Graphics graphics = controls[0].createGraphics();
				GeometryCanvas activeCanvas = listener.getActiveCanvas();
				WFCPoint canvasTopLeft = activeCanvas.pointToScreen(activeCanvas.getLocation());
				WFCPoint canvasBottomRight = activeCanvas.pointToScreen(activeCanvas.getSize());
				bool visible = label.getVisible();
				// Width is text plus spinner plus two average character widths, plus the label if
				// shown, plus the decorator. Example: 60 + 16 + 2 × 7 = 90 and a 20-wide decorator
				// give 110.
				int contentWidth = graphics.getTextSize(dimensionString).x + edit.getSpinnerWidth() + graphics.getFont().getFontMetrics().averageWidth * 2;
				if (visible)
				    contentWidth += label.getWidth();
			    int totalWidth = decorator.getWidth() + contentWidth;
				int y = getLocation().y;
				int x = SystemInformation.getFixedFrameBorderSize().x;
				graphics.dispose();
				// Wider than the canvas: the window spans it from its left edge at height 28.
				// Otherwise it sits at positionX, moved left if needed. Example: canvas 100–900,
				// positionX 850, width 110 gives x = 790. Its size includes the frame border on
				// both sides.
				if (totalWidth >= canvasBottomRight.x - canvasTopLeft.x)
				{
					setLocation(canvasTopLeft.x, y);
					setSize(canvasBottomRight.x - canvasTopLeft.x, 28);
				}
				else
				{
					if (getLocation().x + totalWidth >= canvasBottomRight.x)
						setLocation(canvasBottomRight.x - totalWidth, y);
					if (positionX + totalWidth >= canvasBottomRight.x)
						setLocation(canvasBottomRight.x - totalWidth, y);
					else
						setLocation(positionX, y);
					setSize(new WFCPoint(totalWidth + x * 2, edit.getEditorHeight()));
				}
				// Layout is suspended while the editor fills the client width after the label
				// minus the square decorator, and the decorator is placed right after it.
				suspendLayout();
				edit.setLocation(label.getRight(), 0);
				int availableWidth = getClientSize().x - edit.getEditorHeight();
				edit.setWidth(availableWidth - (!visible ? 0 : label.getWidth()));
				edit.setHeight(edit.getEditorHeight());
				decorator.setLeft(edit.getRight());
				decorator.setHeight(edit.getEditorHeight());
				decorator.setWidth(edit.getEditorHeight());
				resumeLayout();
			}

			private void showError()
			{
				// Status 1 and status 2 each show their own localized title and message with style
				// 48; any other status shows nothing.
				if (editStatus == 1)
				{
					string localizedString1 = LString.getLocalizedString("DLG_DimensionEdit");
					string localizedString2 = LString.getLocalizedString("ERR_SKETCH_EVALUATION");
					FlatMessageBox.show(localizedString2, localizedString1, 48);
				}
				else if (editStatus == 2)
				{
					string localizedString1 = LString.getLocalizedString("DLG_DimensionEdit_1");
					string localizedString2 = LString.getLocalizedString("ERR_DESIGN_OPERATION_EVALUATION");
					FlatMessageBox.show(localizedString2, localizedString1, 48);
				}
			}

			/// <summary>
			/// Connects the equation editor to the parameter of the dimension being edited.
			/// getParameter needs editingDimension to be set. setParameterValue does nothing
			/// without one and stores the modification status for showError.
			/// </summary>
			[InnerAttribute]
			[JavaFlags(32)]
			public class DimensionEquationDecorator : EquationDecorator
			{
				private DimensionEditWindow window;

				public override IParameter getParameter()
				{
					return window.listener.editingDimension.getParameter();
				}

				public override void setParameterValue(object value)
				{
					if (window.listener.editingDimension == null)
						return;
					window.editStatus = window.listener.getSession().modifyDimensionValue(window.listener.editingDimension, value);
				}

				public DimensionEquationDecorator(DimensionEditWindow window, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
				{
					this.window = window;
				}
			}
		}

		/// <summary>
		/// Shows sketch points noted by positionAlerter during moves and drags in the status bar as
		/// CCS coordinates, or as empty text when location text is turned off.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;java/util/Observer;")]
		public class PositionObserver : java.util.Observer
		{
			private SketchXYZListener listener;

			public virtual void update(java.util.Observable sender, object argument)
			{
				if (listener.designEditor != null && argument is PointXYZ)
				{
					PointXYZ pointXYZ = (PointXYZ) argument;
					GeometryCanvas activeCanvas = listener.getActiveCanvas();
					string locationText = !listener.designEditor.showStatusLocationText() ? "" : listener.updateLocationText(pointXYZ);
					listener.designEditor.setStatusLocationText(locationText);
				}
			}

			public PositionObserver(SketchXYZListener listener)
			{
			    this.listener = listener;
			}
		}

		/// <summary>
		/// Profile entries whose names end in "Show 3D Sketch CCS Glyph" rebuild the grid. The
		/// context's own profile key or the general options key trigger a full update through
		/// updateListener.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;java/util/Observer;")]
		public class ProfileObserver : java.util.Observer
		{
			private SketchXYZListener listener;

			public virtual void update(java.util.Observable sender, object argument)
			{
				if (sender is Profile && argument is NameValuePair)
				{
					NameValuePair nameValuePair = (NameValuePair) argument;
					if (StringImpl.endsWith(nameValuePair.getName(), "Show 3D Sketch CCS Glyph"))
						listener.updateGrid();
					if (StringImpl.equals(nameValuePair.getName(), listener.context.getUserProfileKey()) || StringImpl.equals(nameValuePair.getName(), com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY))
						listener.updateListener(argument);
				}
			}

			public ProfileObserver(SketchXYZListener listener)
			{
			    this.listener = listener;
			}
		}

		[JavaFlags(32)]
		[InnerAttribute]
		[JavaInterfaces("1;java/util/Observer;")]
		public class ContextObserver : java.util.Observer
		{
			private SketchXYZListener listener;

			public virtual void update(java.util.Observable sender, object argument)
			{
			    // A plane argument outside elevation mode is a working-plane change. The same
			    // argument during elevation mode falls through to the general update branch below.
			    Set set;
			    if (argument is PlaneXYZ && !listener.inElevationMode())
				{
					SketchXYZPlugin activePlugin = listener.getActivePlugin();
				    // With a FigurePrimitivePlugin active, the elevation is recomputed so that the
				    // point under the mouse keeps its height relative to the new plane. Any other
				    // plugin starts again at elevation 0.
				    if (activePlugin is FigurePrimitivePlugin)
				    {
				        PlaneXYZ planeXYZ = (PlaneXYZ)argument;
				        GeometryCanvas activeCanvas = listener.getActiveCanvas();
				        listener.getActiveCanvas();
				        WFCPoint point = activeCanvas.pointToClient(Control.getMousePosition());
				        RayXYZ ray = listener.getLastCanvas().getSelectionRay(point.x, point.y);
				        PointXYZ rayIntersectXyz = planeXYZ.offset(listener.elevation).getRayIntersectXYZ(ray);
				        listener.setElevation(listener.context.getWorkingPlane().distance(rayIntersectXyz) * listener.context.getWorkingPlane().side(rayIntersectXyz));
				    }
				    else
				    {
				        listener.setElevation(0.0);
				    }
					listener.updateAllWithGridChange();
					if (listener.pointXYZPage != null)
						listener.pointXYZPage.updatePage();
				}
				else if (!(argument is Selection))
				{
				    // Other non-selection events update the listener and the DOF status text.
				    // Sketch events are also passed to the constraint-symbol alerter.
				    if (listener.isSketchXYZEvent(argument))
				    {
				        listener.constraintSymbolAlerter.noteChanges(argument);
				    }
				    listener.updateListener(argument);
					if (listener.designEditor != null)
					{
						DesignEditor designEditor = listener.designEditor;
						string dofText = listener.getDOFText();
						designEditor.setStatusDOFText(dofText);
					}
				}
				else
				{
					// For selections, only the first added element goes to processPoint, so the
					// added set must not be empty.
					set = ((Selection) argument).getAddedElements();
					listener.processPoint(set.start().get());
				}
			}

			public ContextObserver(SketchXYZListener listener)
			{
			    this.listener = listener;
			}
		}

		[InnerAttribute]
		[JavaInterfaces("1;com/renvonix/design/app/sketchXYZ/SketchXYZListener+ISketchXYZSubSceneFunction;")]
		[JavaFlags(32)]
		public class AddConstraintHotSpotFunction : ISketchXYZSubSceneFunction
		{
			private SketchXYZListener listener;
			public readonly IReferencePointXYZ refPoint;

			/// <summary>
			/// Adds the reference point's hot spot to this sub-scene.
			/// </summary>
			public virtual void execute(SketchXYZSubScene subScene)
			{
				subScene.addConstraintHotSpot(refPoint);
			}

		    public AddConstraintHotSpotFunction(SketchXYZListener listener, IReferencePointXYZ refPoint)
			{
			    this.listener = listener;
			    this.refPoint = refPoint;
			}
		}

		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/design/app/sketchXYZ/SketchXYZListener+ISketchXYZSubSceneFunction;")]
		[InnerAttribute]
		public class ClearPreviewFunction : ISketchXYZSubSceneFunction
		{
			private SketchXYZListener listener;

			public virtual void execute(SketchXYZSubScene subScene)
			{
				subScene.previewToolSetFrame.clearRecursive();
				subScene.canvas.invalidate();
				subScene.canvas.update();
			}

		    public ClearPreviewFunction(SketchXYZListener listener)
			{
			    this.listener = listener;
			}
		}

		[JavaInterfaces("1;com/renvonix/design/app/sketchXYZ/SketchXYZListener+ISketchXYZSubSceneFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class InvalidateCanvasFunction : ISketchXYZSubSceneFunction
		{
			private SketchXYZListener listener;

			public virtual void execute(SketchXYZSubScene subScene)
			{
				subScene.canvas.invalidate();
			}

			public InvalidateCanvasFunction(SketchXYZListener listener)
			{
			    this.listener = listener;
			}
		}

		[InnerAttribute]
		[JavaInterfaces("1;com/renvonix/design/app/sketchXYZ/SketchXYZListener+ISketchXYZSubSceneFunction;")]
		[JavaFlags(32)]
		public class ClearSelectionPreviewFunction : ISketchXYZSubSceneFunction
		{
			private SketchXYZListener listener;

			public virtual void execute(SketchXYZSubScene subScene)
			{
				subScene.selectionSetFrame.removeAllChildren();
				subScene.selectionSetFrame.removeAllVisuals();
				subScene.canvas.invalidate();
				subScene.canvas.update();
			}

			public ClearSelectionPreviewFunction(SketchXYZListener listener)
			{
			    this.listener = listener;
			}
		}

		[JavaInterfaces("1;com/renvonix/design/app/sketchXYZ/SketchXYZListener+ISketchXYZSubSceneFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class DimensionPreviewFunction : ISketchXYZSubSceneFunction
		{
			private SketchXYZListener listener;
			public readonly bool createBitmap;
			public readonly DimensionXYZ dimension;

			public virtual void execute(SketchXYZSubScene subScene)
			{
			    // One listener-wide frame is shared. It is dropped when the dimension is null or
			    // different. If there are several canvases, only the first sub-scene processed
			    // gets the new frame; the others find it present and just update it.
			    if (listener.dimensionPreviewFrame != null && (dimension == null || !dimension.Equals(listener.dimensionPreviewFrame.getSource())))
			    {
                    listener.dimensionPreviewFrame.remove();
                    listener.dimensionPreviewFrame = null;
			    }
				if (dimension != null)
				{
					bool frameCreated = false;
					if (listener.dimensionPreviewFrame == null)
					{
						listener.dimensionPreviewFrame = subScene.canvas.newFrameForObject(dimension);
						subScene.previewFrame.addChild(listener.dimensionPreviewFrame);
						frameCreated = true;
					}
					DecalDimensionFrameAdapter dimensionFrameAdapter = (DecalDimensionFrameAdapter) listener.dimensionPreviewFrame;
					dimensionFrameAdapter.setColorOverride(true);
					int color = listener.getSceneBuilder().getDimensionColor();
					EntityHeaderProperties headerProperties = dimension.getDimension().getHeaderProperties();
					// The line-style colour in the dimension's header overrides the scene
					// builder's dimension colour.
					if (headerProperties != null)
						color = headerProperties.getLineStyle(listener.context.getLayerManager()).getColor();
					dimensionFrameAdapter.setColor(color);
					dimensionFrameAdapter.setArrowScaleFactor(listener.arrowScaleFactor);
					// A new frame or a createBitmap request rebuilds the frame from its source;
					// otherwise the frame is only moved.
					if (createBitmap || frameCreated)
						dimensionFrameAdapter.updateSource();
					else
						dimensionFrameAdapter.updatePosition();
				}
				subScene.canvas.invalidate();
			}

		    public DimensionPreviewFunction(SketchXYZListener listener, DimensionXYZ dimension, bool createBitmap)
			{
			    this.listener = listener;
			    this.dimension = dimension;
			    this.createBitmap = createBitmap;
			}
		}

		[InnerAttribute]
		[JavaInterfaces("1;com/renvonix/design/app/sketchXYZ/SketchXYZListener+ISketchXYZSubSceneFunction;")]
		[JavaFlags(32)]
		public class UpdateComponentsFunction : ISketchXYZSubSceneFunction
		{
			private SketchXYZListener listener;
			public readonly Sequence displayed2DSketches;
			public readonly Sequence normalPrimitives;
			public readonly Sequence constructionPrimitives;

			public virtual void execute(SketchXYZSubScene subScene)
			{
				// Constraint hot spots are removed before the components are rebuilt.
				subScene.removeConstraintHotSpots();
				subScene.updateComponents(normalPrimitives, constructionPrimitives);
				subScene.updateDesignSketches(displayed2DSketches);
				subScene.canvas.invalidate();
			}

		    public UpdateComponentsFunction(SketchXYZListener listener, Sequence normalPrimitives, Sequence constructionPrimitives, Sequence displayed2DSketches)
			{
			    this.listener = listener;
			    this.normalPrimitives = normalPrimitives;
			    this.constructionPrimitives = constructionPrimitives;
			    this.displayed2DSketches = displayed2DSketches;
			}
		}

		[JavaInterfaces("1;com/renvonix/design/app/sketchXYZ/SketchXYZListener+ISketchXYZSubSceneFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class SchemeColorsFunction : ISketchXYZSubSceneFunction
		{
			private SketchXYZListener listener;
			public readonly ColorScheme scheme;

			public virtual void execute(SketchXYZSubScene subScene)
			{
				subScene.setSchemeColors(scheme);
				subScene.canvas.invalidate();
			}

		    public SchemeColorsFunction(SketchXYZListener listener, ColorScheme scheme)
			{
			    this.listener = listener;
			    this.scheme = scheme;
			}
		}

		[InnerAttribute]
		[JavaInterfaces("1;com/renvonix/design/app/sketchXYZ/SketchXYZListener+ISketchXYZSubSceneFunction;")]
		[JavaFlags(32)]
		public class UpdateDimensionsFunction : ISketchXYZSubSceneFunction
		{
			private SketchXYZListener listener;
			public readonly Sequence dimensions;
			public readonly double arrowScaleFactor;

			public virtual void execute(SketchXYZSubScene subScene)
			{
				// Styled dimension frames are always removed, and they are only drawn again while
				// "Show Annotations" is on.
				FrameBuilder.removeStyledChildren(subScene.dimensionSetFrame);
				if (listener.context.getShowStatus("Show Annotations"))
					subScene.updateDimensions(dimensions, arrowScaleFactor);
				subScene.canvas.invalidate();
			}

		    public UpdateDimensionsFunction(SketchXYZListener listener, Sequence dimensions, double arrowScaleFactor)
			{
			    this.listener = listener;
			    this.dimensions = dimensions;
			    this.arrowScaleFactor = arrowScaleFactor;
			}
		}

		[JavaInterfaces("1;com/renvonix/design/app/sketchXYZ/SketchXYZListener+ISketchXYZSubSceneFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class RefreshPrimitiveFramesFunction : ISketchXYZSubSceneFunction
		{
			private SketchXYZListener listener;

			/// <summary>
			/// Only grandchildren of the primitive frame are refreshed; the primitive frames
			/// themselves are left unchanged.
			/// </summary>
			public virtual void execute(SketchXYZSubScene subScene)
			{
				GeometryCanvas canvas = subScene.canvas;
				FrameAdapter primitiveSetFrame = subScene.displayPrimitiveSetFrame;
				int primitiveFrameCount = primitiveSetFrame.countChildren();
				for (int index1 = 0; index1 < primitiveFrameCount; ++index1)
				{
					FrameAdapter frameAdapter = primitiveSetFrame.getChild(index1);
					int childFrameCount = frameAdapter.countChildren();
					for (int index2 = 0; index2 < childFrameCount; ++index2)
						frameAdapter.getChild(index2).updateSource();
				}
			}

			public RefreshPrimitiveFramesFunction(SketchXYZListener listener)
			{
			    this.listener = listener;
			}
		}

		[InnerAttribute]
		[JavaInterfaces("1;com/renvonix/design/app/sketchXYZ/SketchXYZListener+ISketchXYZSubSceneFunction;")]
		[JavaFlags(32)]
		public class GenerateConstraintSymbolsFunction : ISketchXYZSubSceneFunction
		{
			private SketchXYZListener listener;
			public readonly Sequence primitives;

			/// <summary>
			/// Primitives without a frame on this canvas are skipped.
			/// </summary>
			public virtual void execute(SketchXYZSubScene subScene)
			{
				GeometryCanvas canvas = subScene.canvas;
				ForwardIterator iterator = primitives.start();
				while (!iterator.atEnd())
				{
					IFigurePrimitiveXYZ figurePrimitiveXyz = (IFigurePrimitiveXYZ) iterator.nextElement();
					FrameAdapter frameAdapter = canvas.findFrameForObject(figurePrimitiveXyz);
					if (frameAdapter != null)
						listener.constraintSymbolFrameBuilder.generateSymbols(frameAdapter, figurePrimitiveXyz);
				}
				canvas.invalidate();
			}

		    public GenerateConstraintSymbolsFunction(SketchXYZListener listener, Sequence primitives)
			{
			    this.listener = listener;
			    this.primitives = primitives;
			}
		}

		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/design/app/sketchXYZ/SketchXYZListener+ISketchXYZSubSceneFunction;")]
		public class UpdateDimensionFunction : ISketchXYZSubSceneFunction
		{
			private SketchXYZListener listener;
			public readonly IDimensionPrimitiveXYZ dimension;

			public virtual void execute(SketchXYZSubScene subScene)
			{
				// The specializer takes the line style from the dimension's header. initialize and
				// update both just rebuild the frame from its source.
				StyledFrameSpecializer styledFrameSpecializer = new DimensionFrameSpecializer(this);
				listener.getSceneBuilder().updateFrame(dimension, subScene.dimensionSetFrame, false, null, styledFrameSpecializer);
				subScene.canvas.invalidate();
			}

		    public UpdateDimensionFunction(SketchXYZListener listener, IDimensionPrimitiveXYZ dimension)
			{
			    this.listener = listener;
			    this.dimension = dimension;
			}

			[InnerAttribute]
			[JavaFlags(32)]
			public class DimensionFrameSpecializer : StyledFrameSpecializer
			{
				private UpdateDimensionFunction function;

				public override LineStyle getLineStyle(object @object)
				{
					return function.dimension.getDimension().getHeaderProperties().getLineStyle(function.listener.getEntityLayerManager());
				}

				public override void initialize(FrameAdapter frame, object @object)
				{
					update(frame, @object);
				}

				public override void update(FrameAdapter frame, object @object)
				{
					frame.updateSource();
				}

				public DimensionFrameSpecializer(UpdateDimensionFunction function)
				{
				    this.function = function;
				}
			}
		}

		[JavaInterfaces("1;com/renvonix/design/app/sketchXYZ/SketchXYZListener+ISketchXYZSubSceneFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class GuideLinesFunction : ISketchXYZSubSceneFunction
		{
			private SketchXYZListener listener;
			public readonly Sequence symbolList;

			public virtual void execute(SketchXYZSubScene subScene)
			{
				subScene.guideLinesSetFrame.clearRecursive();
			    if (symbolList != null && listener.showGuides())
			    {
                    ForwardIterator iterator = symbolList.start();
                    while (!iterator.atEnd())
                    {
                        DisplaySymbolXYZ displaySymbolXyz = (DisplaySymbolXYZ)iterator.get();
                        FrameAdapter frameAdapter = subScene.guideLinesSetFrame.newChild();
                        displaySymbolXyz.updateFrame(frameAdapter);
                        iterator.advance();
                    }
			    }
			    subScene.canvas.invalidate();
			}

		    public GuideLinesFunction(SketchXYZListener listener, Sequence symbolList)
			{
			    this.listener = listener;
			    this.symbolList = symbolList;
			}
		}

		[InnerAttribute]
		[JavaInterfaces("1;com/renvonix/design/app/sketchXYZ/SketchXYZListener+ISketchXYZSubSceneFunction;")]
		[JavaFlags(32)]
		public class PreviewFunction : ISketchXYZSubSceneFunction
		{
			private SketchXYZListener listener;
			public readonly Sequence symbolList;

			/// <summary>
			/// The old preview is cleared first, so a null list only removes it. The canvas
			/// repaints at once.
			/// </summary>
			public virtual void execute(SketchXYZSubScene subScene)
			{
				subScene.previewToolSetFrame.clearRecursive();
			    if (symbolList != null)
			    {
                    ForwardIterator iterator = symbolList.start();
                    while (!iterator.atEnd())
                    {
                        DisplaySymbolXYZ displaySymbolXyz = (DisplaySymbolXYZ)iterator.get();
                        FrameAdapter frameAdapter = subScene.previewToolSetFrame.newChild();
                        displaySymbolXyz.updateFrame(frameAdapter);
                        iterator.advance();
                    }
			    }
			    subScene.canvas.invalidate();
				subScene.canvas.update();
			}

		    public PreviewFunction(SketchXYZListener listener, Sequence symbolList)
			{
			    this.listener = listener;
			    this.symbolList = symbolList;
			}
		}

		[InnerAttribute]
		[JavaInterfaces("1;com/renvonix/design/app/sketchXYZ/SketchXYZListener+ISketchXYZSubSceneFunction;")]
		[JavaFlags(32)]
		public class ClearGuideLinesFunction : ISketchXYZSubSceneFunction
		{
			private SketchXYZListener listener;

			public virtual void execute(SketchXYZSubScene subScene)
			{
				subScene.guideLinesSetFrame.clearRecursive();
				subScene.canvas.invalidate();
			}

			public ClearGuideLinesFunction(SketchXYZListener listener)
			{
			    this.listener = listener;
			}
		}

		[InnerAttribute]
		[JavaInterfaces("1;com/renvonix/design/app/sketchXYZ/SketchXYZListener+ISketchXYZSubSceneFunction;")]
		[JavaFlags(32)]
		public class UpdateGridFunction : ISketchXYZSubSceneFunction
		{
			private SketchXYZListener listener;

			public virtual void execute(SketchXYZSubScene subScene)
			{
				subScene.updateCCS();
				subScene.builder.enableGrid(listener.context.getGridTransform(), listener.context.getActiveWorkingPlaneID());
				subScene.canvas.enableRemedialRendering(true);
				subScene.updateFrameTransforms();
			}

		    public UpdateGridFunction(SketchXYZListener listener)
			{
			    this.listener = listener;
			}
		}

		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class AdaptObjectFunction : UnaryFunction
		{
			private SketchXYZListener listener;

			/// <summary>
			/// The selector forces an adapter; its result is discarded, and the function returns
			/// null.
			/// </summary>
			public virtual object execute(object argument)
			{
				listener.selector.forceAdapter(argument);
				return null;
			}

		    public AdaptObjectFunction(SketchXYZListener listener)
			{
			    this.listener = listener;
			}
		}

		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[JavaFlags(32)]
		public class AdaptSequenceFunction : UnaryFunction
		{
			private SketchXYZListener listener;

			public virtual object execute(object argument)
			{
				listener.selector.forceAdapter(argument);
				return null;
			}

			public AdaptSequenceFunction(SketchXYZListener listener)
			{
			    this.listener = listener;
			}
		}

		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[InnerAttribute]
		public class DimensionEditingConnector : IRouteConnector
		{
			private SketchXYZListener listener;

			/// <summary>
			/// The dimension is selected first, so it stays selected even when it is non-driving.
			/// Only driving dimensions then open the edit-dimension command on the editor's
			/// standard browser.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
                listener.context.select(instance);
				IDimensionPrimitiveXYZ dimensionPrimitiveXyz = (IDimensionPrimitiveXYZ) instance;
				if (!dimensionPrimitiveXyz.getDimension().isDriving())
					return;
				StandardBrowser standardBrowser = listener.getEditor().getStandardBrowser();
				SketchXYZCommandFactory.newEditDimension((DesignEditor) standardBrowser).execute();
			}

			public DimensionEditingConnector(SketchXYZListener listener)
			{
			    this.listener = listener;
			}
		}

		[JavaFlags(32)]
		[InnerAttribute]
		public class ClearCursorTextFunction : GeometryCanvasFunction
		{
			private SketchXYZListener listener;

			public override void executeCanvas(GeometryCanvas canvas)
			{
				canvas.setCursorText(null);
			}

			public ClearCursorTextFunction(SketchXYZListener listener)
			{
			    this.listener = listener;
			}
		}

		[JavaInterfaces("1;com/renvonix/design/app/sketchXYZ/SketchXYZListener+ISketchXYZSubSceneFunction;")]
		[InnerAttribute]
		[JavaFlags(32)]
		public class DeactivateSubSceneFunction : ISketchXYZSubSceneFunction
		{
			private SketchXYZListener listener;

			public virtual void execute(SketchXYZSubScene subScene)
			{
				subScene.canvas.enableRemedialRendering(false);
				subScene.deactivate();
			}

			public DeactivateSubSceneFunction(SketchXYZListener listener)
			{
			    this.listener = listener;
			}
		}

		/// <summary>An action run on the sketch sub-scene of each canvas (see processAllSubScenes).</summary>
		public interface ISketchXYZSubSceneFunction
		{
			void execute(SketchXYZSubScene subScene);
		}

		[InnerAttribute]
		[JavaFlags(32)]
		public class SubSceneCanvasFunction : GeometryCanvasFunction
		{
			private SketchXYZListener listener;
			private ISketchXYZSubSceneFunction function;

			/// <summary>
			/// The sub-scene for the canvas is created and activated on demand, then handed to the
			/// wrapped function.
			/// </summary>
			public override void executeCanvas(GeometryCanvas canvas)
			{
				function.execute(listener.getSubSceneForCanvas(canvas));
			}

			public SubSceneCanvasFunction(SketchXYZListener listener, ISketchXYZSubSceneFunction function)
			{
			    this.listener = listener;
			    this.function = function;
			}
		}

		[InnerAttribute]
		[JavaFlags(32)]
		public class ConstraintSymbolCursorFactory : FactorySponsor
		{
			private SketchXYZListener listener;

			/// <summary>
			/// Cursors for constraint symbols come from the constraint symbol frame builder.
			/// </summary>
			public override object newInstance(object source)
			{
				return listener.constraintSymbolFrameBuilder.getCursorXYZ((ConstraintSymbol) source);
			}

			public ConstraintSymbolCursorFactory(SketchXYZListener listener, java.lang.Class sourceClass) : base(sourceClass)
			{
			    this.listener = listener;
			}
		}

		[InnerAttribute]
		[JavaFlags(32)]
		public class FigurePrimitiveCursorFactory : FactorySponsor
		{
			private SketchXYZListener listener;

			/// <summary>
			/// A figure primitive gets the cursor registered for its underlying figure's type, so
			/// primitives reuse the line, arc and other figure cursors.
			/// </summary>
			public override object newInstance(object source)
			{
				return listener.rolloverHelper.getCursor(((IFigurePrimitiveXYZ) source).getFigure());
			}

			public FigurePrimitiveCursorFactory(SketchXYZListener listener, java.lang.Class sourceClass) : base(sourceClass)
			{
			    this.listener = listener;
			}
		}

		[InnerAttribute]
		[JavaInterfaces("1;com/renvonix/design/app/sketchXYZ/SketchXYZListener+ISketchXYZSubSceneFunction;")]
		[JavaFlags(32)]
		public class RemoveConstraintHotSpotsFunction : ISketchXYZSubSceneFunction
		{
			private SketchXYZListener listener;

			public virtual void execute(SketchXYZSubScene subScene)
			{
				subScene.removeConstraintHotSpots();
			}

			public RemoveConstraintHotSpotsFunction(SketchXYZListener listener)
			{
			    this.listener = listener;
			}
		}

		[JavaFlags(32)]
		[InnerAttribute]
		public class RemovePopupMenuFunction : GeometryCanvasFunction
		{
			private SketchXYZListener listener;

			/// <summary>
			/// Removes the popup menu from this canvas.
			/// </summary>
			public override void executeCanvas(GeometryCanvas canvas)
			{
				canvas.setPopupMenu(null);
			}

			public RemovePopupMenuFunction(SketchXYZListener listener)
			{
			    this.listener = listener;
			}
		}

		[JavaFlags(32)]
		[InnerAttribute]
		public class RestorePopupMenuFunction : GeometryCanvasFunction
		{
			private SketchXYZListener listener;

			public override void executeCanvas(GeometryCanvas canvas)
			{
				// Restores the one menu saved from the active canvas in removePopups.
				canvas.setPopupMenu(listener.canvasPopupMenu);
			}

			public RestorePopupMenuFunction(SketchXYZListener listener)
			{
			    this.listener = listener;
			}
		}

		public const int INFERENCE_SIZE = 50;
		public const int SKETCH_NODE_MESH_PRIORITY = 268435456;
		public const int SKETCH_MESH_PRIORITY = 33554432;
		public const int ALL_PRIORITIES = -16777216;
		public const double PERPENDICULAR_CLICK_THRESHOLD_DEGREES = 7.0;
		private static readonly TransformXYZ DEFAULT_ORIENTATION_TRANSFORM;
		private Alerter modeAlerter;
		private Alerter positionAlerter;
		private Alerter inferenceAlerter;
		private Alerter constraintSymbolAlerter;
		private RolloverHelper rolloverHelper;
		/// <summary>
		/// The session comes from the context in onActivate and again in updateGrid; setSession can
		/// replace it.
		/// </summary>
		private ISketchXYZSession session;
		private SketchXYZContext context;
		private DesignSceneViewer sceneViewer;
		private SketchXYZPlugin activePlugin;
		/// <summary>
		/// defaultPlugin is created and initialized in onActivate and is what setDefaultPlugin
		/// returns to.
		/// </summary>
		private SketchXYZPlugin defaultPlugin;
		private bool isValidOrientationForDragging;
		/// <summary>
		/// The selection filter saved in onActivate and restored in onDeactivate;
		/// stackParentSelectionFilter below does the same across a stacked plugin.
		/// </summary>
		private int previousSelectionFilter;
		private bool suspendUpdates;
		private PopupMenu canvasPopupMenu;
		private MeasurementToolMediator measurementToolMediator;
		private EquationEditorMediator equationEditorMediator;
		private Sequence alignmentHintAdapters;
		private ConstraintSymbolFrameBuilder constraintSymbolFrameBuilder;
		private SketchXYZInferenceConsort inferenceConsort;
		private string currentCursorId;
		private string desiredCursorId;
		/// <summary>
		/// Canvas to sub-scene, filled lazily and emptied on deactivation.
		/// </summary>
		private HashMap SketchXYZSubSceneMap;
		private AdapterSelector selector;
		private PointXYZ lastPoint;
		private int stackParentSelectionFilter;
		/// <summary>
		/// Non-null only between startElevationMode and stopElevationMode; it is the base of the
		/// elevation axis.
		/// </summary>
		private PointXYZ elevationPoint;
		/// <summary>
		/// Signed offset of the elevated plane from the working plane.
		/// </summary>
		private double elevation;
		private bool enableElevation;
		/// <summary>
		/// World-unit pick tolerance from updatePickThreshold, used for inference.
		/// </summary>
		private double worldThreshold;
		private PointXYZPage pointXYZPage;
		private ElevationPage elevationPage;
		private bool settingWorkingPlane;
		private double displayUnitConversionFactorInListener;
		private IDimensionPrimitiveXYZ editingDimension;
		private double arrowScaleFactor;
		private bool overrideArrowScale;
		private double unitConversionFactorInListener;
		private bool includeReferencePointsInArea;
		/// <summary>
		/// The single dimension preview frame, shared by all sub-scenes and removed in
		/// onDeactivate.
		/// </summary>
		private FrameAdapter dimensionPreviewFrame;
		private DesignEditor designEditor;
		private Measurement statusBarDistanceFormat;
		private java.util.Observer positionObserver;
		private java.util.Observer profileObserver;
		private java.util.Observer contextObserver;
	}
}
