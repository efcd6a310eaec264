/*
 * Guides the user through placing ordinate dimensions as a click-driven state machine: pick a
 * baseline, pick an origin point, place the base dimension's text, then pick any number of
 * dependent points. Each click opens a change transaction and resolves the picked object to a
 * primitive and reference figure. It then dispatches on the current interest area to a setter that
 * records state in the fields and moves to the next area. Dimensions are built by createDimension
 * and committed through makeNewDimension; the transaction is kept only when a step clears
 * cancelTransaction and is cancelled otherwise. Clicking an existing base ordinate restores its
 * origin, axis and text alignment so more dependent dimensions can be added to it.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.design.client;
using com.renvonix.drawing.client;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.drawing.app;
using com.renvonix.app;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.win32;

namespace com.renvonix.engineering.app
{
	
	public sealed class OrdinateDimensionPlugin : SelectionPlugin
	{
		/// <summary>
		/// Interest areas mark the stages of the pick sequence; processPickedObject compares the
		/// current one by reference to choose the step, and initHints attaches a hint string to
		/// each.
		/// </summary>
		private static readonly InterestArea PICK_ORIGIN_TEXT_POINT = new InterestArea();
		private static readonly InterestArea PICK_BASELINE = new InterestArea();
		private static readonly InterestArea PICK_ORIGIN = new InterestArea();
		private static readonly InterestArea PICK_DEPENDENT_DIMENSION_POINT = new InterestArea();
		/// <summary>
		/// Dimension being built or previewed; while it is set, mouse moves slide its text point
		/// along baseDimensionLineAxis.
		/// </summary>
		private OrdinateDimensionUV activeDimension;
		private IBlockDimension baseDimension;
		private LineUV baseline;
		private IReferenceAxisUV baselineAxis;
		/// <summary>
		/// Origin reference point shared by the base dimension and every dependent dimension
		/// created after it.
		/// </summary>
		private IReferencePointUV baseDimensionBasePoint;
		/// <summary>
		/// Axis through the origin along the baseline direction, or perpendicular to a reused base
		/// dimension's axis; cursor positions are projected onto it while the base text is placed.
		/// </summary>
		private AxisUV baseDimensionLineAxis;
		private IReferencePointUV dependentDimensionBasePoint;
		private PointUV lastPoint;
		/// <summary>
		/// Point that each dependent dimension's text is aligned through, so the dependent
		/// dimensions line up with the base dimension's text.
		/// </summary>
		private PointUV ordinateDimensionAlignmentPoint;
		private object pickedObject;
		private IPrimitive primitive;
		private IReferenceFigureUV refFigure;
		private IReferencePointUV refPoint;
		private IReferenceAxisUV refAxis;
		/// <summary>
		/// Set when click opens a transaction; steps that create something clear it, so click
		/// closes the transaction instead of cancelling it.
		/// </summary>
		private bool cancelTransaction = false;
		private EntityHeaderProperties headerProperties;
		
		/// <summary>
		/// Creates a new OrdinateDimensionPlugin instance.
		/// </summary>
		
		public OrdinateDimensionPlugin() : 
				base()
		{
			enableLassoDragging(false);
		}
		
		/// <summary>
		/// Plugin cleanup and reset.
		/// </summary>
		/// <returns>True always.</returns>
		
		public override bool reInitialize()
		{
			if (pickedObject == null)
				base.reInitialize();

			// A transaction still pending from an interrupted click is rolled back before the
			// state is cleared.
			if (cancelTransaction)
			{
				getListener().getSession().cancelChangeTransaction();
				cancelTransaction = false;
			}
			ordinateDimensionAlignmentPoint = null;
			baseDimensionBasePoint = null;
			baselineAxis = null;
			baseDimension = null;
			baseDimension = null;
			activeDimension = null;
			pickedObject = null;
			// Clears the preview and returns to the first stage, baseline picking.
			getListener().setDimensionPreview(null);
			setPickStartMode(true);
			setCurrentInterestArea(PICK_BASELINE);
			return true;
		}

		/// <summary>
		/// Gets the primitive for the selected object.
		/// </summary>
		/// <param name="pickedObject">The selected object.</param>
		/// <returns>The primitive corresponding to the object selected.</returns>

		public IPrimitive createPrimitive(Object pickedObject)
		{
			// Block primitives are used as they are and decorator primitives are mapped through
			// the session; any other object is looked up and is created only when no primitive
			// exists yet.
			if (pickedObject is IBlockPrimitive)
				return (IPrimitive) pickedObject;
			else if (pickedObject is IDecoratorPrimitive)
				return getContext().getSession().getConstrainedDecoratorPrimitive((IDecoratorPrimitive) pickedObject, null);

			IPrimitive primitive = getContext().findPrimitiveForObject(pickedObject, false, true, true);
			if (primitive == null)
			{
				// The current cursor is saved so it can be restored after the primitive has been
				// built.
				com.ms.wfc.ui.Cursor curCursor = getListener().getEditor().getStandardBrowser().getCursor();
				StandardBrowser standardBrowser = getListener().getEditor().getStandardBrowser();
				IBusyBodyContextObject busyBodyContextObject = standardBrowser.getBusyBodyContextObject();
				// In a drafting context, a wait cursor and the loading-bodies progress text are
				// shown around the creation call and removed after it.
				if (getContext() is DraftingContext)
				{
					standardBrowser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
					BusyBodyManager.start(busyBodyContextObject, 1);
					BusyBodyManager.setProgressText(busyBodyContextObject, LString.getLocalizedString("LOADING_BODIES"));
				}
				primitive = getContext().newPrimitiveForObject(pickedObject, false, true, true);
				if (getContext() is DraftingContext)
				{
					BusyBodyManager.consume(busyBodyContextObject);
					BusyBodyManager.stop(busyBodyContextObject);
					standardBrowser.setCursor(curCursor);
				}
			}
			return primitive;
		}
		
		public override string getDefaultCursorID()
		{
			return "DIMENSION_CURSOR";
		}
		
		public override void click(int activeX, int activeY)
		{
			OrdinateDimensionPlugin thisPlugin = this;
			BlockListener listener = getListener();
			// The unsnapped click point is kept in lastPoint; getIsLinearFigure uses it to choose
			// the nearer end of a picked line.
			lastPoint = listener.getUnsnappedPoint(activeX, activeY);
			Object tiPickedObject = null;
			tiPickedObject = listener.getSceneBuilder().findBestObject(activeX, activeY);
			// Every click runs inside its own change transaction, which is cancelled unless a step
			// clears cancelTransaction.
			listener.getSession().openChangeTransaction();
			cancelTransaction = true;
			// An existing base ordinate, one whose start and end coincide, resumes an earlier
			// sequence: its origin, text alignment and axis are restored and the plugin goes
			// straight to dependent points.
			if (isBaseOrdinate(tiPickedObject))
			{
				OrdinateDimensionUV tiDimension = (OrdinateDimensionUV) ((IBlockDimension) tiPickedObject).getDimension();
				PointUV baseDimensionBasePoint1 = tiDimension.getStartPoint();
				// The origin is recovered by scanning the session's reference points for one equal
				// to the dimension's start point; if none matches, baseDimensionBasePoint keeps
				// its previous value.
				Sequence tiReferencePoints = getListener().getSession().getReferencePoints();
				ForwardIterator tiFirst = tiReferencePoints.start();
				while (tiFirst.hasMoreElements())
				{
					IReferencePointUV tiReferencePoint = (IReferencePointUV) tiFirst.nextElement();
					if (baseDimensionBasePoint1.Equals(tiReferencePoint.getPoint()))
					{
						this.baseDimensionBasePoint = tiReferencePoint;
						break;
					}
				}
				this.ordinateDimensionAlignmentPoint = tiDimension.getTextPoint();
				// The base dimension's axis is perpendicular to the baseline, so its perpendicular
				// gives the baseline direction; creating a reference axis from it changes the
				// session, so this branch keeps the transaction.
				this.baseDimensionLineAxis = tiDimension.getAxis().perpendicular();
				this.baselineAxis = getListener().getSession().newReferenceAxis(this.baseDimensionLineAxis);
				cancelTransaction = false;
				setCurrentInterestArea(PICK_DEPENDENT_DIMENSION_POINT);
			}
			else
			{
				this.pickedObject = tiPickedObject;
				primitive = createPrimitive(pickedObject);
				// Circle and line picks may replace pickedObject with a reference point (the
				// center or the nearer end). Order matters, because rolloverValidObjects and
				// processPickedObject read the replaced field.
				bool isCircularFigure = thisPlugin.getIsCircularFigure(true, null);
				bool isLinearFigure = thisPlugin.getIsLinearFigure(true, null);
				thisPlugin.rolloverValidObjects(isCircularFigure, isLinearFigure, tiPickedObject);
				thisPlugin.processPickedObject(pickedObject);
			}
			if (cancelTransaction)
			{
				getListener().getSession().cancelChangeTransaction();
			}
			else
			{
				getListener().getSession().closeChangeTransaction();
			}
			cancelTransaction = false;
			// The hint shown reflects the stage the step moved to.
			listener.updateHint(getCurrentInterestArea());
		}
		
		public override int getSelectionFilter()
		{
			// Extra selection flags are added on top of the base filter, with more added when the
			// listener is a drafting listener.
			int tiFlags = base.getSelectionFilter() | 67108864;
			if (getListener() is DraftingListener)
				tiFlags |= 26496;
			return tiFlags;
		}
		
		public override void initialize(BlockListener listener)
		{
			this.pickedObject = null;
			base.initialize(listener, "ACTION_OrdinateDimensionPlugin");
			listener.getContext().setupForDimensionMode();
			setCurrentInterestArea(PICK_BASELINE);
			setPickStartMode(true);
		}
		
		public override void initHints()
		{
			base.initHints();
			BlockListener listener = getListener();
			listener.addHintString(PICK_BASELINE, LString.getLocalizedString("PICK_BASELINE"));
			listener.addHintString(PICK_ORIGIN, LString.getLocalizedString("PICK_ORIGINE"));
			listener.addHintString(PICK_ORIGIN_TEXT_POINT, LString.getLocalizedString("LOCATE_DIMENSION"));
			listener.addHintString(PICK_DEPENDENT_DIMENSION_POINT, LString.getLocalizedString("ADD_NEW_DIMENSION"));
			setCurrentInterestArea(PICK_BASELINE);
			getListener().updateHint(getCurrentInterestArea());
		}
		
		public override void updateMoveLocation(int activeX, int activeY)
		{
			OrdinateDimensionPlugin thisPlugin = this;
			BlockListener listener = getListener();
			PointUV pickedPoint = listener.getUnsnappedPoint(activeX, activeY);
			PointUV[] nextPoint = new PointUV[1]{pickedPoint};
			Object tiPickedObject = null;
			// Work is skipped when the unsnapped point equals lastPoint, which also avoids
			// repeating it right after a click.
			if (!pickedPoint.Equals(lastPoint))
			{
				tiPickedObject = listener.getSceneBuilder().findBestObject(activeX, activeY);
				// Among dimensions only base ordinates are highlighted, since click acts only on
				// those.
				if (tiPickedObject is IBlockDimension && !thisPlugin.isBaseOrdinate(tiPickedObject))
				{
					tiPickedObject = null;
				}
				// After the origin is picked, the cursor is projected onto baseDimensionLineAxis
				// and the preview's text follows it; with a horizontal axis through (0,0), a
				// cursor at (5,3) puts the text at (5,0).
				if (activeDimension != null)
				{
					lastPoint = baseDimensionLineAxis.getPointProjection(pickedPoint);
					activeDimension.setAlignedBaseTextPoint(1, lastPoint);
					getListener().setDimensionPreview(activeDimension, true, false);
				}
				else
				{
					lastPoint = pickedPoint;
				}
				listener.getContext().rollover(tiPickedObject);
			}
		}

		/// <summary>
		/// A base ordinate has coinciding start and end points, which is how
		/// setBaseDimensionBasePoint builds one by using the origin for both ends.
		/// </summary>
		private bool isBaseOrdinate(Object candidate)
		{
			if (candidate is IBlockDimension)
			{
				if (((IBlockDimension) candidate).getDimension() is OrdinateDimensionUV)
				{
					OrdinateDimensionUV woExistingDimension = (OrdinateDimensionUV) ((IBlockDimension) candidate).getDimension();
					if (woExistingDimension.getStartPoint().Equals(woExistingDimension.getEndPoint()))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns null until both the origin and the dependent point are known; otherwise the
		/// measurement starts at zero and is updated from the default style before the annotation
		/// is built.
		/// </summary>
		private OrdinateDimensionUV createDimension(PointUV textPoint)
		{
			OrdinateDimensionPlugin thisPlugin = this;
			DimensionStyle style;
			if (baseDimensionBasePoint != null && dependentDimensionBasePoint != null)
			{
				style = getContext().getDefaultDimensionStyle();
				Measurement linearMeasurement = new Measurement(0d, getContext().getDefaultDistanceFormat());
				DimensionAnnotation.updateForModifiedDimensionStyle(linearMeasurement, 0, null, false, style, false);
				UnitOptions unitOptions = getListener().getContext().getUnitOptions();
				EntityHeaderProperties sketchProperties = thisPlugin.getHeaderProperties();
				DimensionAnnotation annotation = new DimensionAnnotation(style, unitOptions, sketchProperties, linearMeasurement, new TextBundle(style.dimTextFont));
				// The dimension spans origin to dependent point, with its text at textPoint and
				// its axis perpendicular to the baseline axis.
				OrdinateDimensionUV tiDimension = OrdinateDimensionUV.newParallelDimension(style, annotation, sketchProperties, baseDimensionBasePoint.getPoint(), dependentDimensionBasePoint.getPoint(), textPoint, baselineAxis.getAxis().perpendicular());
				// The distance format is fetched, adjusted by the context, then set back on the
				// primary measurement.
				MeasurementFormat distFormat = annotation.getPrimaryMeasurement().getFormat();
				getListener().getContext().prepareDistanceMeasurementFormat(distFormat);
				annotation.getPrimaryMeasurement().setFormat(distFormat);
				// A dual annotation is attached only when the style shows dual dimensions, and it
				// is updated after it is attached.
				if (style.showDualDimensions)
				{
					DimensionAnnotation dualAnnotation = annotation.createDualDimensionAnnotation(annotation.getUnitOptions(), tiDimension);
					tiDimension.setDualAnnotation(dualAnnotation);
					dualAnnotation.updateForModifiedDimensionStyle(tiDimension);
				}
				// Clearing cancelTransaction makes the calling click keep its transaction.
				cancelTransaction = false;
				return tiDimension;
			}
			return null;
		}

		/// <summary>
		/// A picked reference figure is used directly; otherwise the current primitive's primary
		/// reference figure is used, or null when there is no primitive.
		/// </summary>
		private IReferenceFigureUV createRefFigure(Object pickedObject)
		{
			return (pickedObject is IReferenceFigureUV)? (IReferenceFigureUV) pickedObject:(primitive == null)?null:primitive.getPrimaryReferenceFigure();
		}
		
		private EntityHeaderProperties getHeaderProperties()
		{
			return new EntityHeaderProperties(getContext().getCurrentDimensionEntityLayerId(), null);
		}
		
		/// <summary>The picked primitive's figure when it is a circle or an arc.</summary>
		private CircularFigureUV getCircularFigureFromPickedObject()
		{
			return (primitive == null ? null : primitive.getFigure()) as CircularFigureUV;
		}
		
		/// <summary>The picked primitive's figure when it is a line.</summary>
		private LineUV getLinearFigureFromPickedObject()
		{
			return (primitive == null ? null : primitive.getFigure()) as LineUV;
		}
		
		/// <summary>A dependent dimension drives when its distance from the base point, across the
		/// baseline, can still be constrained.</summary>
		private bool isDrivingDimension(OrdinateDimensionUV dimension)
		{
			return getListener().getSession().canConstrainDistance(baseDimensionBasePoint, dependentDimensionBasePoint, baselineAxis.getAxis().perpendicular().direction);
		}
		
		private bool getIsCircularFigure(bool whenClick, PointUV[] nextPoint)
		{
			OrdinateDimensionPlugin thisPlugin = this;
			BlockListener listener = getListener();
			CircularFigureUV circularFigure = thisPlugin.getCircularFigureFromPickedObject();
			if (circularFigure != null)
			{
				// For a circle or arc, the pick is redirected to the reference point nearest its
				// center, so the center is what gets dimensioned.
				PointUV point = circularFigure.getCenter();
				pickedObject = primitive.findNearestReferencePoint(point);
				return true;
			}
			return false;
		}
		
		private bool getIsLinearFigure(bool whenClick, PointUV[] nextPoint)
		{
			OrdinateDimensionPlugin thisPlugin = this;
			BlockListener listener = getListener();
			LineUV linearFigure = thisPlugin.getLinearFigureFromPickedObject();
			// Lines are redirected to an end point only after the baseline stage; while the
			// baseline is being picked the line itself is wanted.
			if (linearFigure != null && (getCurrentInterestArea() != PICK_BASELINE))
			{
				PointUV start = linearFigure.getStart();
				PointUV end = linearFigure.getEnd();
				// The nearer end wins and ties go to the end point; a click at (1,0) on a line
				// from (0,0) to (10,0) gives distances 1 and 9, so (0,0) is chosen.
				PointUV closest = (lastPoint.distance(start) < lastPoint.distance(end)) ? start : end;
				pickedObject = primitive.findNearestReferencePoint(closest);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Commits activeDimension to the session as a cartesian dimension between the origin and
		/// the dependent point, then lets the listener update it.
		/// </summary>
		private IBlockDimension makeNewDimension(bool isDriving)
		{
			IBlockDimension newDimension = getSession().newCartesianDimension(activeDimension, baseDimensionBasePoint, dependentDimensionBasePoint, null, null, isDriving);
			getListener().updateDimension(newDimension);
			return newDimension;
		}
		
		private void processObjects(Object pickedObject)
		{
			OrdinateDimensionPlugin thisPlugin = this;
			// All derived fields are reset first, so nothing from an earlier pick carries over.
			this.refPoint = null;
			this.refAxis = null;
			this.refFigure = null;
			this.refFigure = thisPlugin.createRefFigure(pickedObject);
			this.refAxis = ((refFigure is IReferenceAxisUV)) ? (IReferenceAxisUV) refFigure : null;
			this.refPoint = ((refFigure is IReferencePointUV)) ? (IReferencePointUV) refFigure : null;
			// baseline holds the primitive's figure only when it is a line; setBaselineAxis falls
			// back to it when no reference axis was picked.
			FigureUV geometry = primitive == null ? null : primitive.getFigure();
			this.baseline = ((geometry is LineUV)) ? (LineUV) geometry : null;
		}
		
		private void processPickedObject(Object pickedObject)
		{
			OrdinateDimensionPlugin thisPlugin = this;
			thisPlugin.processObjects(pickedObject);
			// The baseline and origin steps advance only when the pick yields an axis or a point;
			// text placement always advances; the dependent step keeps its area so several
			// dependent points can be picked.
			if (getCurrentInterestArea() == PICK_BASELINE)
			{
				thisPlugin.setBaselineAxis();
			}
			else if (getCurrentInterestArea() == PICK_ORIGIN)
			{
				thisPlugin.setBaseDimensionBasePoint();
			}
			else if (getCurrentInterestArea() == PICK_ORIGIN_TEXT_POINT)
			{
				thisPlugin.setBaseDimensionTextPoint();
			}
			else if (getCurrentInterestArea() == PICK_DEPENDENT_DIMENSION_POINT)
			{
				thisPlugin.setDependentDimensionBasePoint();
			}
		}
		
		private void rolloverValidObjects(bool isCircularFigure, bool isLine, Object cachedPickedObject)
		{
			BlockListener listener = getListener();
			// Outside baseline picking, a pick that is neither a reference point nor a circle or
			// line sets reinitialize and is rejected.
			bool reinitialize = getCurrentInterestArea() == PICK_BASELINE || pickedObject is IReferencePointUV || isCircularFigure || isLine ? false : true;
			// Faces and planes are always rejected; rejection clears pickedObject, while accepted
			// picks are highlighted and circle or line picks are also selected.
			if (pickedObject is FaceInstance || pickedObject is PlaneInstance || reinitialize == true)
			{
				pickedObject = null;
			}
			else
			{
				listener.getContext().rollover(cachedPickedObject);
				if (isCircularFigure || isLine)
				{
					listener.getContext().select(pickedObject);
				}
			}
		}
		
		private void setActiveDimension(OrdinateDimensionUV activeDimension)
		{
			this.activeDimension = activeDimension;
			getListener().setDimensionPreview(activeDimension, true, false);
		}
		
		private void setBaselineAxis()
		{
			OrdinateDimensionPlugin thisPlugin = this;
			// A picked reference axis is used directly; otherwise the line goes through
			// createRefFigure, which falls back to the primitive's primary reference figure, cast
			// to an axis.
			if (refAxis != null)
			{
				baselineAxis = refAxis;
				setCurrentInterestArea(PICK_ORIGIN);
			}
			else if (baseline != null)
			{
				baselineAxis = (IReferenceAxisUV) thisPlugin.createRefFigure(baseline);
				setCurrentInterestArea(PICK_ORIGIN);
			}
			// Pick-start mode is turned off even when no axis was found; in that case the stage
			// stays at baseline picking.
			setPickStartMode(false);
		}
		
		private void setDependentDimensionBasePoint()
		{
			OrdinateDimensionPlugin thisPlugin = this;
			if (refPoint != null)
			{
				dependentDimensionBasePoint = refPoint;
				// The dimension is first built with its text at the dependent point, then its text
				// is moved through ordinateDimensionAlignmentPoint to line up with the base
				// dimension.
				activeDimension = thisPlugin.createDimension(dependentDimensionBasePoint.getPoint());
				if (activeDimension != null)
				{
                    activeDimension.alignTextPointThroughPoint(ordinateDimensionAlignmentPoint);
					// It is driving only when the session can still constrain the distance; the
					// preview is then cleared and the stage stays the same for the next dependent
					// point.
					thisPlugin.makeNewDimension(thisPlugin.isDrivingDimension(activeDimension));
				}
				thisPlugin.setActiveDimension(null);
			}
		}
		
		private void setBaseDimensionBasePoint()
		{
			OrdinateDimensionPlugin thisPlugin = this;
			if (refPoint != null)
			{
				// Using the origin as both ends makes the base dimension's start and end coincide,
				// which isBaseOrdinate later relies on to recognise it.
				baseDimensionBasePoint = refPoint;
				dependentDimensionBasePoint = refPoint;
				// The text starts at the origin; updateMoveLocation then slides it along
				// baseDimensionLineAxis until the next click.
				ordinateDimensionAlignmentPoint = baseDimensionBasePoint.getPoint();
				activeDimension = thisPlugin.createDimension(ordinateDimensionAlignmentPoint);
				if (activeDimension != null)
				{
					activeDimension.setAlignmentStatus(1);
				}
				getListener().setDimensionPreview(activeDimension, true, false);
				setCurrentInterestArea(PICK_ORIGIN_TEXT_POINT);
				// The axis runs through the origin at the baseline's angle and is in place before
				// any later mouse move reads it.
				baseDimensionLineAxis = new AxisUV(baseDimensionBasePoint.getPoint(), baselineAxis.getAxis().direction.asAngle());
			}
		}
		
		private void setBaseDimensionTextPoint()
		{
			OrdinateDimensionPlugin thisPlugin = this;
			// The text point is wherever the last mouse move left it; activeDimension comes from
			// the origin step, the only way this stage is reached.
			activeDimension.setAlignmentStatus(1);
			// The base dimension is never driving; its committed text point becomes the alignment
			// point for dependent dimensions, and clearing cancelTransaction keeps it.
			baseDimension = thisPlugin.makeNewDimension(false);
			ordinateDimensionAlignmentPoint = (baseDimension.getDimension()).getTextPoint();
			cancelTransaction = false;
			thisPlugin.setActiveDimension(null);
			setCurrentInterestArea(PICK_DEPENDENT_DIMENSION_POINT);
		}
	}
}
