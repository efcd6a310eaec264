/*
 * Builds a B-spline that passes through points the user picks. interpolationPoints keeps the
 * committed points in its first nCurrentInterpolationPoints entries, and any entry after them is
 * the preview point under the cursor. previewPoint replaces that trailing entry and processPoint
 * commits it, and both refit the curve through every stored point with CalculatorXYZ and the
 * optional end slopes. Escape with two or more committed points, or submitSpline, drops the
 * preview entry, creates the primitive and resets the state through reInitialize.
 */
namespace com.renvonix.design.app.sketchXYZ
{
	using System;

	using com.renvonix.utils;



	using com.renvonix.design.sketchXYZ;
	using com.renvonix.ui.directX;
	
	public sealed class InterpolationPointBSplineXYZPlugin : BSplineXYZPlugin
	{

		public InterpolationPointBSplineXYZPlugin()
		{
			interpolationPoints = new com.fenvovio.jgl.Array();
			invokedDirectEntry = false;

			coincidentRefPoints = new com.fenvovio.jgl.Array();
		}
		public override string getDefaultCursorID()
		{
			// Display splines and construction splines use different cursors.
			return !isDisplay() ? "CONSTRUCTION_SPLINE_CURSOR" : "SPLINE_CURSOR";
		}

		/// <summary>
		/// Vector input does nothing in this plugin.
		/// </summary>
		public override void previewSelectedVector(com.renvonix.geometry.VectorXYZ selectedVector)
		{
		}

		public override void setSelectedVector(com.renvonix.geometry.VectorXYZ selectedVector)
		{
		}

		public override void updateDragLocation(int currentX, int currentY)
		{
			InterestArea interestArea = this.getCurrentInterestArea();
			// Drag updates reach the base only while points are being picked; in the vector areas
			// they are ignored.
			if (interestArea == PICK_FIRST_POINT || interestArea == PICK_NEXT_POINT)
			{
				base.updateDragLocation(currentX, currentY);
			}
		}

		public override bool isInPointPickMode()
		{
			InterestArea interestArea = this.getCurrentInterestArea();
			int inVectorMode;
			// inVectorMode is 1 in either vector area and 0 otherwise, including when no area is
			// set.
			if (!PICK_START_VECTOR.Equals(interestArea) && !PICK_END_VECTOR.Equals(interestArea))
			{
				inVectorMode = 0;
			}
			else
			{
				inVectorMode = 1;
			}
			// XOR with 1 flips 0 and 1, so point-pick mode is exactly the opposite of vector-pick
			// mode.
			return (inVectorMode ^ 1) != 0;
		}

		public override bool isInVectorPickMode()
		{
			InterestArea interestArea = this.getCurrentInterestArea();
			int inVectorMode;
			if (!PICK_START_VECTOR.Equals(interestArea) && !PICK_END_VECTOR.Equals(interestArea))
			{
				inVectorMode = 0;
			}
			else
			{
				inVectorMode = 1;
			}
			return inVectorMode != 0;
		}

		public override void onEscape()
		{
			InterestArea interestArea = this.getCurrentInterestArea();
			// With fewer than two committed points, or still at the start point, escape falls back
			// to the base handling; in PICK_NEXT_POINT with two or more it commits the spline; in
			// any other area it does nothing.
			if (nCurrentInterpolationPoints < 2 || interestArea == PICK_START_POINT)
			{
				base.onEscape();
			}
			else if (interestArea == PICK_NEXT_POINT)
			{
				setCurrentInterestArea(COMMIT_SPLINE);
				submitSpline();
			}
		}

		public override bool reInitialize()
		{
			InterpolationPointBSplineXYZPlugin c = this;
			// The base state is reset first, then this plugin's own points and slopes are cleared.
			base.reInitialize();
			c.slopeAtStart = null;
			c.slopeAtEnd = null;
			interpolationPoints.clear();
			c.nCurrentInterpolationPoints = 0;
			c.coincidentRefPoint = null;
			coincidentRefPoints.clear();
			return true;
		}

		public override com.renvonix.constraint.IReferencePointXYZ getBestPickPoint(com.renvonix.constraint.IReferencePointXYZ targetRefPoint)
		{
			InterpolationPointBSplineXYZPlugin l = this;
			com.renvonix.geometry.PointXYZ pickPoint = targetRefPoint.getPoint();
			double threshold = getListener().getPickThreshold();
			int index;
			com.renvonix.constraint.IReferencePointXYZ candidate;
			com.renvonix.geometry.PointXYZ candidatePoint;
			// Only committed points are candidates, so the trailing preview point cannot snap to
			// itself; a match within the pick threshold returns the existing reference point.
			for (index = 0; index < interpolationPoints.size() && index < nCurrentInterpolationPoints; index++)
			{
				candidate = (com.renvonix.constraint.IReferencePointXYZ)(interpolationPoints.at(index));
				candidatePoint = candidate.getPoint();
				if (pickPoint.equals(candidatePoint, threshold))
				{
					getListener().setDesiredCursorId("NEAREST_CURSOR");
					return candidate;
				}
			}
			return targetRefPoint;
		}

		public override void initHints()
		{
			base.initHints();
			getListener().addHintString(PICK_NEXT_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_BSplinePlugin_Interp_NextPoint"));
			getListener().addHintString(PICK_START_VECTOR, com.renvonix.executive.locale.LString.getLocalizedString("DLG_BSplinePlugin_StartVector"));
			getListener().addHintString(PICK_END_VECTOR, com.renvonix.executive.locale.LString.getLocalizedString("DLG_BSplinePlugin_EndVector"));

			addInterestAreaHint(PICK_START_VECTOR, com.renvonix.executive.locale.LString.getLocalizedString("SketchPluginActionHint_Vector_Start"));
			addInterestAreaHint(PICK_END_VECTOR, com.renvonix.executive.locale.LString.getLocalizedString("SketchPluginActionHint_Vector_End"));
		}

		public override void previewPoint(com.renvonix.constraint.IReferencePointXYZ refPoint)
		{
			InterpolationPointBSplineXYZPlugin c = this;
			InterestArea interestArea = getCurrentInterestArea();
			if (interestArea == PICK_FIRST_POINT || interestArea == PICK_NEXT_POINT)
			{
				// The very first preview point is stored even though nothing is committed yet;
				// processPoint later commits it.
				if (interpolationPoints.isEmpty())
				{
					interpolationPoints.add(refPoint);
				}
				else if (!((com.renvonix.constraint.IReferencePointXYZ)(interpolationPoints.back())).getPoint().Equals(refPoint.getPoint()))
				{
					// Example: with 2 committed points and size 2 the preview is appended, giving
					// size 3; on the next move size 3 > 2, so the old preview is replaced.
					if (interpolationPoints.size() == nCurrentInterpolationPoints)
					{
						interpolationPoints.pushBack(refPoint);
					}
					else if (interpolationPoints.size() > nCurrentInterpolationPoints)
					{
						interpolationPoints.popBack();
						// If the new point coincides with the last committed point, that entry is
						// swapped for refPoint, leaving size equal to the count and no duplicate
						// point in the fit.
						if (!interpolationPoints.isEmpty() && ((com.renvonix.constraint.IReferencePointXYZ)(interpolationPoints.back())).getPoint().Equals(refPoint.getPoint()))
						{
							interpolationPoints.popBack();
						}
						interpolationPoints.pushBack(refPoint);
					}
				}
			}
			// The curve is refitted even outside the point-pick areas, using whatever points are
			// stored.
			setSpline(c.computeInterpolatedSpline());
			updatePreview(refPoint.getPoint());
		}

		public override void processPoint(com.renvonix.constraint.IReferencePointXYZ targetRefPoint)
		{
			InterpolationPointBSplineXYZPlugin c = this;
			InterestArea interestArea = getCurrentInterestArea();
			if (interestArea == PICK_FIRST_POINT || interestArea == PICK_NEXT_POINT)
			{
				// Drop the preview entry so only committed points precede the new one.
				if (!interpolationPoints.isEmpty() && interpolationPoints.size() > nCurrentInterpolationPoints)
				{
					interpolationPoints.popBack();
				}
				// A click on the last committed point replaces it rather than adding a zero-length
				// span.
				if (!interpolationPoints.isEmpty() && ((com.renvonix.constraint.IReferencePointXYZ)(interpolationPoints.back())).getPoint().Equals(targetRefPoint.getPoint()))
				{
					interpolationPoints.popBack();
				}
				interpolationPoints.pushBack(targetRefPoint);
				// Every stored point now counts as committed; the next previewPoint appends after
				// it.
				nCurrentInterpolationPoints = interpolationPoints.size();
				setSpline(c.computeInterpolatedSpline());
				updatePreview(targetRefPoint.getPoint());
				setCurrentInterestArea(PICK_NEXT_POINT);
				// Later picks use the elevation of this point.
				getListener().setElevation(targetRefPoint.getPoint());
			}
		}

		public override void setCurrentInterestArea(InterestArea currentInterestArea)
		{
			// refStart is taken from lastRefPoint when the first point is accepted, and refEnd
			// when leaving point picking for the start vector.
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
				// Entering a vector area opens the point entry page if it is hidden, and
				// invokedDirectEntry records that this plugin opened it.
				if (!getListener().isShowingPointPage())
				{
					getListener().showPointXYZPage(true);
					invokedDirectEntry = true;
				}
			}
			else if (isInPointPickMode())
			{
			}
		}

		public override void submitSpline()
		{
			InterpolationPointBSplineXYZPlugin c = this;
			if (spline != null)
			{
				// Trim any preview entry so the committed spline runs only through picked points.
				while (interpolationPoints.size() > nCurrentInterpolationPoints)
				{
					interpolationPoints.popBack();
				}
				setSpline(c.computeInterpolatedSpline());

				com.fenvovio.jgl.Array pointsCopy = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.algorithms.Copying.copy(interpolationPoints, pointsCopy);

				getSession().newBSplinePrimitive(spline, interpolationPoints, isDisplay(), false, new com.renvonix.engineering.EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null));
			}

			// The transaction is closed and all previews cleared even when no spline exists, and
			// the state is then reset.
			closeChangeTransaction();
			erasePreview();
			getListener().clearPreview();
			reInitialize();
		}

		public override void terminate()
		{
			InterpolationPointBSplineXYZPlugin d = this;
			d.erasePreview();
			d.reInitialize();
			d.slopeAtStart = null;
			d.slopeAtEnd = null;
			interpolationPoints.clear();
			d.nCurrentInterpolationPoints = 0;
			base.terminate();
		}

		public override void updatePreview(com.renvonix.geometry.PointXYZ guideLocationPointXYZ)
		{
			InterpolationPointBSplineXYZPlugin c = this;
			erasePreview();
			// Markers appear only once there are two or more stored points, and only the committed
			// ones are marked.
			if (interpolationPoints.size() > 1)
			{
				int markerCount = 0;
				com.fenvovio.jgl.ForwardIterator pointIterator = interpolationPoints.start();
				while (pointIterator.hasMoreElements() && markerCount < nCurrentInterpolationPoints)
				{
					com.renvonix.constraint.IReferencePointXYZ refPoint = (com.renvonix.constraint.IReferencePointXYZ)(pointIterator.get());
					com.renvonix.geometry.PointXYZ point = refPoint.getPoint();
					com.renvonix.ui.directX.HotSpotXYZ hotSpot = getListener().newHotSpotXYZ(null, point);
					hotSpot.setColor(INTERP_POINT_COLOR);
					hotSpot.setHotSpotType(3);
					hotSpot.setHotSpotPenWidth(2);
					previewPointFrames.add(hotSpot);
					pointIterator.advance();
					markerCount++;
				}
			}
			// The base preview is redrawn after the point markers have been queued.
			base.updatePreview(guideLocationPointXYZ);
		}

		private com.renvonix.geometry.BSplineCurveXYZ computeInterpolatedSpline()
		{
			// Every stored point, the preview entry included, goes into the fit.
			int pointCount = interpolationPoints.size();
			com.renvonix.geometry.VectorXYZ startSlope = slopeAtStart;
			com.renvonix.geometry.VectorXYZ endSlope = slopeAtEnd;
			com.renvonix.geometry.VectorXYZ g = null;
			com.renvonix.geometry.VectorXYZ i = null;
			double[] coordinates;
			int index;
			com.renvonix.constraint.IReferencePointXYZ refPoint;
			com.renvonix.geometry.PointXYZ point;
			com.renvonix.geometry.BSplineCurveXYZ curve;
			// Coordinates are flattened as x,y,z triples, e.g. 4 points give a 12-element array
			// with point index at 3 * index..3 * index + 2.
			int coordinateCount = 3 * pointCount;
			coordinates = new double[coordinateCount];
			for (index = 0; index < pointCount; index++)
			{
				refPoint = (com.renvonix.constraint.IReferencePointXYZ)(interpolationPoints.at(index));
				point = refPoint.getPoint();
				coordinates[3 * index] = point.x;
				coordinates[3 * index + 1] = point.y;
				coordinates[3 * index + 2] = point.z;
			}
			// Degree comes from getDegree; the slopes pass through as stored and are null after
			// reInitialize.
			curve = com.renvonix.utils.CalculatorXYZ.getSingleton().createBSplineByInterpolation(coordinates, getDegree(), startSlope, endSlope, g, i, null, null);

			coordinates = null;
			return curve;
		}

		/// <summary>
		/// These area instances are compared by reference, so each is a unique marker value.
		/// </summary>
		private static readonly InterestArea PICK_START_VECTOR = new InterestArea();
		private static readonly InterestArea PICK_END_VECTOR = new InterestArea();
		private com.renvonix.geometry.VectorXYZ slopeAtStart;
		private com.renvonix.geometry.VectorXYZ slopeAtEnd;
		/// <summary>
		/// Count of committed entries at the front of interpolationPoints; entries after this are
		/// preview.
		/// </summary>
		private int nCurrentInterpolationPoints;
		private com.fenvovio.jgl.Sequence interpolationPoints;
		/// <summary>
		/// Set when entering vector picking opened the point entry page.
		/// </summary>
		private bool invokedDirectEntry;

		private com.renvonix.constraint.IReferencePointXYZ coincidentRefPoint;
		private com.fenvovio.jgl.Sequence coincidentRefPoints;
	}
}
