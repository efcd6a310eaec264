/*
 * Draws line primitives from two picked points, with a live preview line, snapping to inferred
 * constraints, and cross-hair markers when the point entry page is showing. The first processPoint
 * stores the start, and the second calls submitLine, which creates the primitive, applies
 * inferences, closes the transaction and resets. Because the plugin runs in continuous mode, the
 * end point then becomes the next start, so clicks chain into connected segments. Drag and move
 * events go through processDragLocation to reshape the preview.
 */
namespace com.renvonix.design.app.sketchXYZ
{
	using com.renvonix.utils;
	using System;

	using com.renvonix.ui.directX;

	using com.renvonix.design.sketchXYZ;
	using com.renvonix.design.client.sketchXYZ;

	public class LineXYZPlugin : FigurePrimitivePlugin
	{
		public LineXYZPlugin()
		{
			// Only this constructor sets continuousPickMode, so submitLine always chains the next
			// segment.
			continuousPickMode = true;
			isLastRefEndSaved = false;
		}

		public override bool reInitialize()
		{
			var _this = this;

			base.reInitialize();
			// Cross-hairs and both reference points are cleared here; submitLine saves refEnd
			// beforehand so it survives this reset.
			_this.removeCrossHairs();
			refStart = null;
			refEnd = null;
			isLastRefEndSaved = false;
			setCurrentInterestArea(FigurePrimitivePlugin.PICK_FIRST_POINT);
			return true;
		}

		public override string getDefaultCursorID()
		{
			return !isDisplay() ? "CONSTRUCTION_LINE_CURSOR" : "LINE_CURSOR";
		}

		public override com.renvonix.geometry.PointXYZ inferRelations(com.renvonix.geometry.PointXYZ pickPoint, double worldThreshold, com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ coincidencePrimitive, com.fenvovio.jgl.Sequence alignmentHints)
		{
			
			SketchXYZInferenceConsort consort = getListener().getInferenceConsort();

			// Inference applies only while the second point is being picked, once a start exists.
			if (this.getCurrentInterestArea() == FigurePrimitivePlugin.PICK_NEXT_POINT && refStart != null)
			{
				com.renvonix.geometry.PointXYZ preferredSnapPt = pickPoint;

				consort.resetInferences();
				consort.inferConstraintsOnLine(refStart.getPoint(), preferredSnapPt, worldThreshold, null);

				java.util.Enumeration iter = consort.getInferences().elements();

				com.renvonix.geometry.FigureXYZ figure = null;

				// The snap point of the last inference listed wins; with no inferences the raw
				// pick point is returned.
				while (iter.hasMoreElements())
				{
					SketchXYZInference inference = (SketchXYZInference)iter.nextElement();

					preferredSnapPt = inference.getSnapPoint();
				}

				return preferredSnapPt;
			}

			return pickPoint;
		}

		public override void previewSelectedPoint(com.renvonix.geometry.PointXYZ selectedPoint)
		{
			var _this = this;

			// A typed point only moves the preview; setSelectedPoint is what commits one.
			com.renvonix.constraint.IReferencePointXYZ refDrag = getSession().newReferencePoint(selectedPoint);
			_this.processDragLocation(refDrag);
		}

		public override void setSelectedPoint(com.renvonix.geometry.PointXYZ selectedPoint)
		{
			var refPoint = getSession().newReferencePoint(selectedPoint);
			processPoint(refPoint);
		}

		public override void updateDragLocation(int currentX, int currentY)
		{
			var _this = this;
			base.updateDragLocation(currentX, currentY);
			// getReferencePoint may yield null, which processDragLocation ignores.
			_this.processDragLocation(getListener().getReferencePoint(currentX, currentY));
		}

		public override void constrainToInference(com.fenvovio.jgl.Sequence primitives)
		{
			processInferences(primitives);
		}

		public override void initialize(SketchXYZListener listener)
		{
			base.initialize(listener, "ACTION_LinePlugin");
			line = null;
			setCurrentInterestArea(FigurePrimitivePlugin.PICK_FIRST_POINT);
		}

		public override void initHints()
		{
			base.initHints();
			SketchXYZListener listener = getListener();
			
			listener.addHintString(FigurePrimitivePlugin.PICK_FIRST_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_LinePlugin_997"));
			listener.addHintString(FigurePrimitivePlugin.PICK_NEXT_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_LinePlugin_998"));
		}

		public override void processPoint(com.renvonix.constraint.IReferencePointXYZ refPoint)
		{
			var _this = this;
			if (refStart == null)
			{
				refStart = refPoint;
				// Starts as a zero-length line at the start point; processDragLocation stretches
				// it to the cursor.
				line = new com.renvonix.geometry.LineXYZ(refStart.getPoint(), refStart.getPoint());

				// Remove any earlier start marker before creating a new one, so markers do not
				// pile up.
				if(startCrossHair != null)
				{
					startCrossHair.remove();
				}

				startCrossHair = _this.createCrossHair(refStart);

				getListener().setElevation(refPoint.getPoint());
				setCurrentInterestArea(FigurePrimitivePlugin.PICK_NEXT_POINT);
			}
			else
			{
				// When the start was carried over from the previous segment, it is replaced by the
				// listener's coincident reference point for it before the new line is created.
				if (isLastRefEndSaved)
				{
					refStart = getListener().getCoincidentReferencePoint(refStart);
				}

				refEnd = refPoint;
				
				if(endCrossHair != null)
				{
					endCrossHair.remove();
				}

				endCrossHair = _this.createCrossHair(refEnd);

				getListener().setElevation(refPoint.getPoint());
				_this.submitLine();
			}
		}

		public override void setCurrentInterestArea(InterestArea currentInterestArea)
		{
			base.setCurrentInterestArea(currentInterestArea);
			// Start-point mode is on only while the first point is being picked.
			setPickStartMode(currentInterestArea == FigurePrimitivePlugin.PICK_FIRST_POINT);
			getListener().updateHint(currentInterestArea);
		}

		public override void terminate()
		{
			var _this = this;
			_this.removeCrossHairs();
			base.terminate();
		}

		public override string updateCursorHint(com.renvonix.geometry.PointXYZ location)
		{
			// Before a start exists the base hint is used; afterwards the hint shows the formatted
			// start-to-cursor length.
			if (refStart == null)
			{
				return base.updateCursorHint(location);
			}
			
			com.renvonix.geometry.PointXYZ startPt = refStart.getPoint();

			com.renvonix.geometry.LineXYZ lineXYZ = new com.renvonix.geometry.LineXYZ(startPt, location);

			string strLength = getFormattedMeasurement(startPt.distance(location));

			string cursorHint = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LinePluginXYZ_Length", strLength);

			return cursorHint;
		}

		public override void updateMoveLocation(int currentX, int currentY)
		{
			base.updateMoveLocation(currentX, currentY);
			// Hover moves run the drag path too, so the preview line follows the cursor without a
			// button held.
			updateDragLocation(currentX, currentY);
			getListener().updateHint(getCurrentInterestArea());
		}

        private HotSpotXYZ createCrossHair(com.renvonix.constraint.IReferencePointXYZ refPoint)
        {
            var _this = this;

            HotSpotXYZ crossHair = null;

            // Markers are made only while the point entry page is showing; otherwise null is
            // returned, and callers check for null before removing.
            if (getListener().isShowingPointPage())
            {
                crossHair = getListener().newHotSpotXYZ(null, refPoint.getPoint());
                crossHair.setHotSpotType(3);
            }

            return crossHair;
        }

        private void removeCrossHairs()
        {
            if(startCrossHair != null)
            {
                startCrossHair.remove();
                startCrossHair = null;
            }

            if (endCrossHair != null)
            {
                endCrossHair.remove();
                endCrossHair = null;
            }
        }

        private void processDragLocation(com.renvonix.constraint.IReferencePointXYZ refEnd)
		{
			if (refEnd == null)
			{
				return;
			}
			
			com.renvonix.geometry.PointXYZ ptEnd = refEnd.getPoint();

			updateGuides(ptEnd);

			// In continuous mode line still holds the previous segment, because reInitialize does
			// not clear it, so it can be reshaped here.
			if (refStart != null)
			{
				line.modifyLine(refStart.getPoint(), ptEnd);
				getListener().updatePreview(getPreviewDisplaySymbols(line));
			}
			else
			{
				// Without a start there is no line to preview; the canvas is only refreshed so the
				// guides show.
				getListener().getActiveCanvas().update();
			}
		}

		private void submitLine()
		{
			var _this = this;

			// Kept before reInitialize clears refEnd, so it can become the next segment's start.
			com.renvonix.constraint.IReferencePointXYZ referencePoint = refEnd;

			var newLineFigurePrimitive = getSession().newLinePrimitive(refStart, refEnd, isDisplay(), false, new com.renvonix.engineering.EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null));

			com.fenvovio.jgl.Sequence list = new com.fenvovio.jgl.Array();

			// Inferred constraints are applied only when the session returned a primitive.
			if (newLineFigurePrimitive != null)
			{
				list.add(newLineFigurePrimitive);
				constrainToInference(list);
			}

			// The transaction is closed before the reset, so each segment is committed on its own.
			closeChangeTransaction();

			getListener().clearPreview();
			reInitialize();

			if (continuousPickMode)
			{
				// The previous end becomes the new start, and isLastRefEndSaved makes the next
				// processPoint swap it for the coincident reference point.
				refStart = referencePoint;
				startCrossHair = _this.createCrossHair(refStart);
				isLastRefEndSaved = true;
				setCurrentInterestArea(FigurePrimitivePlugin.PICK_NEXT_POINT);
			}
			else
			{
				setCurrentInterestArea(FigurePrimitivePlugin.PICK_FIRST_POINT);
				line = null;
				isLastRefEndSaved = false;
			}
			
		}
		private bool continuousPickMode;
		private HotSpotXYZ startCrossHair;
		private HotSpotXYZ endCrossHair;
		private com.renvonix.geometry.LineXYZ line;
		private com.renvonix.constraint.IReferencePointXYZ refStart;
		private com.renvonix.constraint.IReferencePointXYZ refEnd;
		private bool isLastRefEndSaved;
	}
}
