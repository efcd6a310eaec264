/*
 * Builds a B-spline that passes through points the user picks, then optionally fixes its start and
 * end slopes from a picked straight line or a typed vector before submitting it.
 * interpolationPoints holds the committed points in its first nCurrentInterpolationPoints entries,
 * and may hold one trailing preview point that previewPoint replaces as the cursor moves and
 * processPoint commits. Every change rebuilds the spline from the whole list through
 * computeInterpolatedSpline and redraws it. The current interest area drives the flow from first
 * point to next points, start vector, end vector and commit. Escape, or a click on an existing
 * figure, can end point picking early. Reference points met while clicking are kept and become
 * inferences when the spline is submitted.
 */
using System;

namespace com.renvonix.engineering.app
{
	using Container = com.fenvovio.jgl.Container;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using InputIterator = com.fenvovio.jgl.InputIterator;
	using Sequence = com.fenvovio.jgl.Sequence;

	using EdgeInstance = com.renvonix.design.client.EdgeInstance;
	using BSplineCurveUV = com.renvonix.geometry.BSplineCurveUV;
	using LineUV = com.renvonix.geometry.LineUV;
	using PointUV = com.renvonix.geometry.PointUV;
	using VectorUV = com.renvonix.geometry.VectorUV;
	using IReferencePointUV = com.renvonix.constraint.IReferencePointUV;
	using EngineeringContext = com.renvonix.engineering.client.EngineeringContext;
	using BlockInference = com.renvonix.engineering.client.BlockInference;
	using LString = com.renvonix.executive.locale.LString;
	using HotSpotUV = com.renvonix.ui.directX.HotSpotUV;
	using InterestArea = com.renvonix.utils.InterestArea;
	using CalculatorUV = com.renvonix.utils.CalculatorUV;

	/// <summary>
	///
	/// Creates a spline that passes through the picked points.
	/// 
	/// There are three steps to this process. 
	/// First, the user picks the interpolation points one after another.
	///
	/// Next the user can pick start and end directions by selecting a line or entering a vector.
	///
	/// Lastly, the spline is submitted once the end direction is picked or the user presses escape.
	/// </summary>
	public sealed class InterpolationPointBSplinePlugin : BSplinePlugin
	{
		/// <summary>
		/// Interest areas are compared by reference, so these two instances serve only as identity
		/// tokens for the start and end slope steps.
		/// </summary>
		private static readonly InterestArea PICK_START_VECTOR = new InterestArea();
		private static readonly InterestArea PICK_END_VECTOR = new InterestArea();

		/// <summary>
		/// PointUV values in pick order: the committed points first, then a trailing preview point
		/// while one is shown.
		/// </summary>
		private Sequence interpolationPoints;
		/// <summary>
		/// Null until a vector is processed; previewEndCondition sets them only for the length of a
		/// single preview.
		/// </summary>
		private VectorUV slopeAtStart;
		private VectorUV slopeAtEnd;
		/// <summary>
		/// Count of committed points; entries beyond it in interpolationPoints are preview only and
		/// are popped before submitting or finishing on escape.
		/// </summary>
		private int nCurrentInterpolationPoints;
		/// <summary>
		/// True when this plugin opened the point page for vector entry, so submitSpline knows to
		/// close it again.
		/// </summary>
		private bool invokedDirectEntry = false;
		/// <summary>
		/// Reference point found under the latest click in PICK_NEXT_POINT; cleared at the start of
		/// each click and appended to coincidentRefPoints when processPoint commits the point.
		/// </summary>
		private IReferencePointUV coincidentRefPoint;
		private Sequence coincidentRefPoints;

		public InterpolationPointBSplinePlugin() : base()
		{
			interpolationPoints = new com.fenvovio.jgl.Array();
			invokedDirectEntry = false;
			coincidentRefPoints = new com.fenvovio.jgl.Array();
		}

		public override string getDefaultCursorID()
		{
			return (isDisplay()) ? "SPLINE_CURSOR" : "CONSTRUCTION_SPLINE_CURSOR";
		}

		public override void previewSelectedVector(VectorUV selectedVector)
		{
			InterpolationPointBSplinePlugin thisPlugin = this;
			thisPlugin.previewEndCondition(selectedVector);
		}

		public override void setSelectedVector(VectorUV selectedVector)
		{
			InterpolationPointBSplinePlugin thisPlugin = this;
			thisPlugin.processEndCondition(selectedVector);
		}

		/// <summary>
		/// In point steps the drag moves the preview through the base class and redraws the spline;
		/// in vector steps it only highlights a line. The hint is refreshed in every step.
		/// </summary>
		public override void updateDragLocation(int currentX, int currentY)
		{
			InterpolationPointBSplinePlugin thisPlugin = this;
			InterestArea interestArea = getCurrentInterestArea();
			if (interestArea == PICK_FIRST_POINT || interestArea == PICK_NEXT_POINT)
			{
				base.updateDragLocation(currentX, currentY);
				setSpline(thisPlugin.computeInterpolatedSpline());
				updatePreview();
			}
			else if (interestArea == PICK_START_VECTOR || interestArea == PICK_END_VECTOR)
			{
				// Only straight lines can supply a direction: a primitive whose figure is a
				// LineUV, or an edge that reports itself straight, and only if the context lets it
				// be selected.
				object @object = getListener().getSceneBuilder().findBestObject(currentX, currentY);
				bool isPickableLine = false;
				if (@object is IBlockPrimitive)
				{
					isPickableLine = ((IBlockPrimitive)@object).getFigure() is LineUV;
				}
				if (@object is EdgeInstance)
				{
					isPickableLine = ((EdgeInstance) @object).getEdge().isStraight();
				}
				if (isPickableLine && getContext().canSelectObject(@object))
				{
					getListener().getRolloverHelper().rolloverObject(@object);
				}
			}
			getListener().updateHint(getCurrentInterestArea());
		}

		public override bool isInPointPickMode()
		{
			InterestArea ia = this.getCurrentInterestArea();
			// Any area other than the two vector steps counts as point picking, COMMIT_SPLINE
			// included.
			return !PICK_START_VECTOR.Equals(ia) && !PICK_END_VECTOR.Equals(ia);
		}

		public override bool isInVectorPickMode()
		{
			InterestArea ia = this.getCurrentInterestArea();
			return PICK_START_VECTOR.Equals(ia) || PICK_END_VECTOR.Equals(ia);
		}

		public override void onEscape()
		{
			InterpolationPointBSplinePlugin thisPlugin = this;
			InterestArea interestArea = getCurrentInterestArea();
			// Escape during the end vector step submits with whatever start slope was already set.
			if (interestArea == PICK_END_VECTOR)
			{
				setCurrentInterestArea(BSplinePlugin.COMMIT_SPLINE);
				submitSpline();
				return;
			}

			// With fewer than two committed points, or before the first point is picked, escape is
			// left to the base class.
			if (nCurrentInterpolationPoints >= 2 && interestArea != PICK_START_POINT)
			{
				if (interestArea == PICK_NEXT_POINT)
				{
					if (spline != null)
					{
						// Remove the temporary preview point
						while (interpolationPoints.size() > nCurrentInterpolationPoints)
						{
							interpolationPoints.popBack();
						}

						setSpline(thisPlugin.computeInterpolatedSpline());
					}
					setCurrentInterestArea(BSplinePlugin.COMMIT_SPLINE);
					submitSpline();
				}
				else if (interestArea == PICK_START_VECTOR)
				{
					// Escape at the start vector step skips it, moving to the end vector step
					// without setting a start slope.
					setCurrentInterestArea(PICK_END_VECTOR);
				}
				// Reached after either branch, so the spline is rebuilt and redrawn even after a
				// submit.
				setSpline(thisPlugin.computeInterpolatedSpline());
				updatePreview();
				return;
			}
			base.onEscape();
		}

		public override bool reInitialize()
		{
			base.reInitialize();
			slopeAtStart = null;
			slopeAtEnd = null;
			interpolationPoints.clear();
			nCurrentInterpolationPoints = 0;
			coincidentRefPoint = null;
			coincidentRefPoints.clear();
			return true;
		}

		public override bool checkForObjectsAtLocation()
		{
			return this.getCurrentInterestArea() == PICK_NEXT_POINT;
		}

		/// <summary>
		/// In a vector step the rolled-over object goes to the object overload of
		/// processEndCondition, which only fills the point page coordinates; a slope is set only
		/// when a vector reaches setSelectedVector.
		/// </summary>
		public override void click(int currentX, int currentY)
		{
			InterpolationPointBSplinePlugin thisPlugin = this;
			coincidentRefPoint = null;
			setupChangeTransaction();
			InterestArea interestArea = getCurrentInterestArea();
			if (interestArea == PICK_START_VECTOR || interestArea == PICK_END_VECTOR)
			{
				thisPlugin.processEndCondition(getContext().getRollover());
				return;
			}

			bool figureAtPoint = false;
			if (interestArea == PICK_NEXT_POINT)
			{
				// Before the base class handles the click, look under the cursor for a reference
				// point to remember and for an existing figure.
				Container pickedObjects = getListener().findObjectsAtLocation(currentX, currentY);
				IReferencePointUV refPoint = getListener().findFirstReferencePoint(pickedObjects);
				if (refPoint != null)
				{
					coincidentRefPoint = refPoint;
				}
				figureAtPoint = isFigureAtPoint(currentX, currentY);
			}

			base.click(currentX, currentY);

			// Clicking on an existing figure ends the spline at that point and submits it.
			if (figureAtPoint)
			{
				setCurrentInterestArea(BSplinePlugin.COMMIT_SPLINE);
				submitSpline();
			}
		}

		public override IReferencePointUV getBestPickPoint(IReferencePointUV refPoint)
		{
			PointUV point = refPoint.getPoint();
			double pickThreshold = getListener().getPickThreshold();
			// The last entry is skipped because it is the point being previewed; a match within
			// the pick threshold snaps to the earlier point. With points A, B and preview C, only
			// A and B are tested.
			for (int index = 0; index < interpolationPoints.size() - 1; ++index)
			{
				PointUV testPoint = (PointUV) interpolationPoints.at(index);
				if (point.equals(testPoint, pickThreshold))
				{
					getListener().setDesiredCursorId("NEAREST_CURSOR");
					return getListener().getSession().newReferencePoint(testPoint);
				}
			}
			return refPoint;
		}

		public override void initHints()
		{
			base.initHints();
			getListener().addHintString(PICK_NEXT_POINT, LString.getLocalizedString("DLG_BSplinePlugin_Interp_NextPoint"));
			getListener().addHintString(PICK_START_VECTOR, LString.getLocalizedString("DLG_BSplinePlugin_StartVector"));
			getListener().addHintString(PICK_END_VECTOR, LString.getLocalizedString("DLG_BSplinePlugin_EndVector"));

			addInterestAreaHint(PICK_START_VECTOR, LString.getLocalizedString("SketchPluginActionHint_Vector_Start"));
			addInterestAreaHint(PICK_END_VECTOR, LString.getLocalizedString("SketchPluginActionHint_Vector_End"));
		}

		public override void previewPoint(PointUV point)
		{
			InterpolationPointBSplinePlugin thisPlugin = this;
			InterestArea interestArea = getCurrentInterestArea();
			if (interestArea == PICK_FIRST_POINT || interestArea == PICK_NEXT_POINT)
			{
				// The first preview seeds the list; later previews equal to the last entry change
				// nothing.
				if (interpolationPoints.isEmpty())
				{
					interpolationPoints.add(point);
				}
				else if (!((PointUV) interpolationPoints.back()).Equals(point))
				{
					if (interpolationPoints.size() == nCurrentInterpolationPoints)
					{
						// No preview yet, so append one after the committed points.
						interpolationPoints.pushBack(point);
					}
					else if (interpolationPoints.size() > nCurrentInterpolationPoints)
					{
						// A preview already exists: replace it, also dropping the new last entry
						// when it equals the incoming point so the point is not listed twice.
						interpolationPoints.popBack();
						if (!interpolationPoints.isEmpty() && ((PointUV) interpolationPoints.back()).Equals(point))
						{
							interpolationPoints.popBack();
						}
						interpolationPoints.pushBack(point);
					}
				}
			}
			setSpline(thisPlugin.computeInterpolatedSpline());
			updatePreview();
		}

		public override void processPoint(PointUV point)
		{
			InterpolationPointBSplinePlugin thisPlugin = this;
			InterestArea interestArea = getCurrentInterestArea();
			if (interestArea == PICK_FIRST_POINT || interestArea == PICK_NEXT_POINT)
			{
				if (interestArea == PICK_FIRST_POINT)
				{
					// The first point's reference is kept as the spline start.
					refStart = lastRefPoint;
				}
				// The back entry is the preview added by previewPoint; it is replaced if it
				// differs, so the committed point is exactly the processed one.
				if (!((PointUV) interpolationPoints.back()).Equals(point))
				{
					interpolationPoints.popBack();
					interpolationPoints.pushBack(point);
				}
				if (coincidentRefPoint != null)
				{
					coincidentRefPoints.add(coincidentRefPoint);
				}
				// Everything now in the list counts as committed, so there is no preview until the
				// next previewPoint call.
				nCurrentInterpolationPoints =interpolationPoints.size();
				setSpline(thisPlugin.computeInterpolatedSpline());
				updatePreview();
				setCurrentInterestArea(PICK_NEXT_POINT);
			}
		}

		public override void setCurrentInterestArea(InterestArea currentInterestArea)
		{
			// The start and end references are taken from the last picked reference point, before
			// the base class switches areas.
			if (getCurrentInterestArea() == PICK_FIRST_POINT && currentInterestArea == PICK_NEXT_POINT)
			{
				refStart = lastRefPoint;
			}
			else if (getCurrentInterestArea() == PICK_NEXT_POINT && currentInterestArea == PICK_START_VECTOR)
			{
				refEnd = lastRefPoint;
			}
			base.setCurrentInterestArea(currentInterestArea);
			if (isInVectorPickMode())
			{
				// Entering a vector step opens the point page if it is hidden and sets it to mode
				// 1; point steps set mode 0.
				if (!getListener().showingPointPage())
				{
					getListener().showPointPage(true);
					invokedDirectEntry = true;
				}
				getListener().updatePointPageMode(1);
				getListener().updatePointPageHint(getCurrentInterestAreaHint());
			}
			else if (isInPointPickMode())
			{
				getListener().updatePointPageMode(0);
			}
		}

		public override void submitSpline()
		{
			InterpolationPointBSplinePlugin thisPlugin = this;
			if (invokedDirectEntry)
			{
				getListener().showPointPage(false);
				invokedDirectEntry = false;
			}

			// Trim to the committed points and rebuild, so the submitted curve leaves out the
			// preview.
			if (spline != null)
			{
				// Remove the temporary preview points such that we have just 'nCurrentInterpolationPoints' remaining
				while (interpolationPoints.size() > nCurrentInterpolationPoints)
				{
					interpolationPoints.popBack();
				}

				setSpline(thisPlugin.computeInterpolatedSpline());
				PointUV lastPointOnSpline = (PointUV) interpolationPoints.back();
				// Each remembered reference point is added as an inference unless it lies on the
				// last spline point; nextElement has already advanced the iterator, so the skip
				// cannot stall the loop.
				ForwardIterator iter = coincidentRefPoints.start();
				while (!iter.atEnd())
				{
					IReferencePointUV refPoint = (IReferencePointUV) iter.nextElement();
					if (refPoint.getPoint().Equals(lastPointOnSpline))
					{
						continue;
					}
					BlockInference inference = new BlockInference(refPoint, refPoint.getPoint(), 16);
					getListener().getInferenceConsort().addInference(inference);
				}
			}

			base.submitSpline();
		}

		public override void terminate()
		{
			// Submitting first means the points are trimmed and used before the list is cleared.
			submitSpline();
			slopeAtStart = null;
			slopeAtEnd = null;
			interpolationPoints.clear();
			nCurrentInterpolationPoints = 0;
			base.terminate();
		}

		public override void updatePreview()
		{
			erasePreview();
			// Point markers are drawn only once there are at least two points; a single point gets
			// none.
			if (interpolationPoints.size() > 1)
			{
				ForwardIterator iterator = interpolationPoints.start();
				while (!iterator.atEnd())
				{
					PointUV point = (PointUV) iterator.get();
					HotSpotUV hotSpot = getListener().newHotSpotUV(null, point);
					hotSpot.setColor(BSplinePlugin.INTERP_POINT_COLOR);
					hotSpot.setHotSpotType(0);
					hotSpot.setHotSpotPenWidth(2);
					previewPointFrames.add(hotSpot);
					iterator.advance();
				}
			}
			 base.updatePreview();
		}

		private BSplineCurveUV computeInterpolatedSpline()
		{
			// Points are flattened to alternating u and v values: (0,0), (1,2), (3,1) give
			// [0,0,1,2,3,1]. Curvatures are always null, and the slopes come from the fields, so
			// they are null unless set.
			int nInterpolationPoints = interpolationPoints.size();
			VectorUV slopeAtStart = this.slopeAtStart;
			VectorUV slopeAtEnd = this.slopeAtEnd;
			VectorUV curvatureAtStart = null;
			VectorUV curvatureAtEnd = null;

			double[] points = new double[2 * nInterpolationPoints];
			for (int index = 0; index < nInterpolationPoints; ++index)
			{
				PointUV point = (PointUV) interpolationPoints.at(index);
				points[2 * index] = point.u;
				points[2 * index + 1] = point.v;
			}

			BSplineCurveUV calculatedSpline = CalculatorUV.getSingleton().createBSplineByInterpolation(points, getDegree(), slopeAtStart, slopeAtEnd, curvatureAtStart, curvatureAtEnd);

			points = null;

			return calculatedSpline;
		}

		/// <summary>
		/// The slope is set just long enough to build and draw one preview, then reset to null; the
		/// previewed spline stays until the next rebuild.
		/// </summary>
		private void previewEndCondition(VectorUV vector)
		{
			InterpolationPointBSplinePlugin thisPlugin = this;
			InterestArea interestArea = getCurrentInterestArea();
			if (interestArea == PICK_START_VECTOR)
			{
				slopeAtStart = vector;
				setSpline(thisPlugin.computeInterpolatedSpline());
				updatePreview();
				slopeAtStart = null;
			}
			else if (interestArea == PICK_END_VECTOR)
			{
				slopeAtEnd = vector;
				setSpline(thisPlugin.computeInterpolatedSpline());
				updatePreview();
				slopeAtEnd = null;
			}
		}

		private void processEndCondition(object @object)
		{
			// Turns a picked straight line into a direction and writes its u and v components to
			// the point page; a null or non-line object writes 0, 0.
			VectorUV sideVector = null;
			if (@object != null)
			{
				if (@object is IBlockPrimitive || @object is EdgeInstance)
				{
					if (@object is IBlockPrimitive && ((IBlockPrimitive)@object).getFigure() is LineUV)
					{
						sideVector = ((LineUV)((IBlockPrimitive)@object).getFigure()).asVector();
					}
					else
					{
						// Edges are converted to a temporary primitive; when it is a line, its
						// vector is read and the primitive is removed again.
						object componentsObject = getContext().newPrimitiveForObject(@object, false, false, true);
						if (componentsObject is IBlockPrimitive && ((IBlockPrimitive)componentsObject).getFigure() is LineUV)
						{
							sideVector = ((LineUV)((IBlockPrimitive)componentsObject).getFigure()).asVector();
                            getSession().removePrimitives(new com.fenvovio.jgl.Array(1, componentsObject), true, false);
						}
					}
				}
			}

			// Components go through the listener's measurement formatting and are parsed back, so
			// the page receives the formatted values rather than the raw doubles.
			double x = (sideVector != null) ? Double.Parse(getListener().getFormattedMeasurement(sideVector.u, true).Trim()) : 0;
			double y = (sideVector != null) ? Double.Parse(getListener().getFormattedMeasurement(sideVector.v, true).Trim()) : 0;
			getListener().updatePointPageCartesianCoordinates(x, y);
		}

		private void processEndCondition(VectorUV vector)
		{
			InterpolationPointBSplinePlugin thisPlugin = this;
			// A null vector is ignored. A start slope is kept and moves on to the end step; an end
			// slope completes the spline and submits it.
			if (vector != null)
			{
				InterestArea interestArea = getCurrentInterestArea();
				if (interestArea == PICK_START_VECTOR)
				{
					slopeAtStart = vector;
					setSpline(thisPlugin.computeInterpolatedSpline());
					updatePreview();
					setCurrentInterestArea(PICK_END_VECTOR);
				}
				else if (interestArea == PICK_END_VECTOR)
				{
					slopeAtEnd = vector;
					setSpline(thisPlugin.computeInterpolatedSpline());
					setCurrentInterestArea(BSplinePlugin.COMMIT_SPLINE);
					submitSpline();
				}
			}
		}
	}
}
