/*
 * Draws a circular arc from three picks: the center, then a start point that sets the radius, then
 * an end point that sets the sweep. processPoint moves through the interest areas
 * PICK_CENTER_POINT, PICK_START_POINT and PICK_END_POINT, and processMoveLocation redraws the
 * preview radius line and the arc for the current stage on every mouse move. inferRelations
 * adjusts each pick point with circle, constraint, angle and alignment snaps. A radius typed into
 * the LINE_LENGTH edit box overrides the dragged length through modifyFirstPreviewRadius. After
 * the end pick, submitCircularArc builds the primitive, applies inferred constraints and an
 * optional radius dimension, then reInitialize returns to the center stage.
 */
using System;

using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.utils;
using com.renvonix.ui.directX;
using com.renvonix.executive.locale;
using com.renvonix.engineering.client;

using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
	public sealed class CircularArcPlugin : BlockPrimitiveDimensionPreviewPlugin
	{
		/// <summary>
		/// Markers for the chosen center and start points, created in processPoint and removed by
		/// removeCrossHairs.
		/// </summary>
		private com.renvonix.ui.directX.HotSpotUV centerPtCrosshair, startPtCrosshair;

		/// <summary>
		/// Created in the center stage with all three points at the center, so later stages always
		/// have an arc to modify.
		/// </summary>
		private CircularArcUV arc = null;
		
		/// <summary>
		/// Dashed line from the center to the start point: its length is the radius and its angle
		/// is the start direction. reInitialize does not reset it, so its angle carries over to the
		/// next arc.
		/// </summary>
		private LineUV firstPreviewRadius = new LineUV();
		
		private IReferencePointUV refCenter = null;
		private IReferencePointUV refEnd = null;
		private IReferencePointUV refStart = null;
		
		/// <summary>
		/// Radius read from the edit box on entering the end stage and used for the radius
		/// dimension in submitCircularArc.
		/// </summary>
		private Pair radiusValue = null;
		
		/// <summary>
		/// Together these track the sweep direction between moves; see
		/// setPreviousQuadrantAndRightHandRule.
		/// </summary>
		private int previousQuadrant = 1;
		private bool useRightHandRule = true;
		
		/// <summary>
		/// Becomes true once a typed radius differs from the dragged one. It is cleared when edit
		/// boxes are removed outside the end stage.
		/// </summary>
		private bool addRadiusDimension = false;
		
		
		/// <summary>
		/// Crosshairs are removed before the stage is reset, so no markers from the previous arc
		/// remain.
		/// </summary>
		public override bool reInitialize()
		{
			base.reInitialize();
			arc = null;
			useRightHandRule = true;
			previousQuadrant = 1;
			addRadiusDimension = false;
			
			removeCrossHairs();
			
			setCurrentInterestArea(PICK_CENTER_POINT);
			
			return true;
		}
		
		
		public override PointUV inferRelations(PointUV pickPoint, double worldThreshold, IBlockPrimitive coincidencePrimitive, Sequence alignmentHints)
		{
			if (getCurrentInterestArea() == PICK_END_POINT)
			{
				// End stage: the radius comes from the chosen start point, and the pick is
				// projected onto that circle. Example: center (0,0) and start (3,4) give radius 5,
				// and a pick at (10,0) becomes (5,0).
				PointUV center = refCenter.getPoint();
				double radius = center.distance(refStart.getPoint());
				
				VectorUV pickVector = new VectorUV(pickPoint.u - center.u, pickPoint.v - center.v).normalize();
				PointUV inferredPickPoint = new PointUV(center.u + pickVector.u * radius, center.v + pickVector.v * radius);
				
				BlockInferenceConsort consort = getListener().getInferenceConsort();
				
				consort.resetInferences();
				consort.inferConstraintsOnCircle(refCenter.getPoint(), inferredPickPoint, worldThreshold, coincidencePrimitive);
				
				Sequence inferences = consort.getInferences();
				if (inferences.size() > 0)
				{
					// When constraint inferences exist on the circle, the first one's snap point
					// replaces the projected point.
					inferredPickPoint = ((BlockInference)(inferences.at(0))).getSnapPoint();
				}
				
				// The angle snap is measured from the radius line's start point, which is the
				// center.
				PointUV anglePoint = getAngleInferenceConsort().getNearestAngleSnapPoint(firstPreviewRadius.getStart(), inferredPickPoint, getListener().getAngleSnapThreshold(), ! arc.isRightHandRule());
				if (anglePoint != null)
				{
					inferredPickPoint = anglePoint;
				}
				
				// Alignment hints are used only when the pick is not on another figure, and an
				// angle snap takes precedence over them.
				if (alignmentHints != null && coincidencePrimitive == null)
				{
					FigureUV pickFigure = new CircleUV(center, radius);
					
					PointUV alignmentHintPt = consort.calculateHintLines(inferredPickPoint, pickFigure, worldThreshold, alignmentHints);
					if (anglePoint == null && alignmentHintPt != null)
					{
						inferredPickPoint = alignmentHintPt;
					}
				}
				
				return(inferredPickPoint);
			}
			else
			{
				PointUV anglePoint = null;
				
				if (getCurrentInterestArea() == PICK_START_POINT)
				{
					// In the start stage the angle snap uses the preview end point, which is
					// pulled onto the fixed radius when the length is locked.
					anglePoint = getAngleInferenceConsort().getNearestAngleSnapPoint(firstPreviewRadius.getStart(), this.getPreviewRadiusEndPt(pickPoint), getListener().getAngleSnapThreshold(), false);
					
					if (anglePoint != null)
					{
						pickPoint = anglePoint;
					}
				}
				
				if (alignmentHints != null)
				{
					FigureUV ignoredFigure = coincidencePrimitive != null ? coincidencePrimitive.getFigure() : null;
					
					PointUV alignmentHintPt = getListener().getInferenceConsort().calculateHintLines(getPreviewRadiusEndPt(pickPoint), ignoredFigure, worldThreshold, alignmentHints);
					if (anglePoint == null && alignmentHintPt != null)
					{
						pickPoint = alignmentHintPt;
					}
				}
				return(pickPoint);
			}
		}
		
		
		public override String getDefaultCursorID()
		{
			String defaultCursor = isDisplay() ? "CIRCULARARC_CURSOR" : "CONSTRUCTION_CIRCULARARC_CURSOR";

			return(defaultCursor);
		}
		
		
		public override void previewSelectedPoint(PointUV selectedPoint)
		{
			this.processMoveLocation(getSession().newReferencePoint(selectedPoint));
		}
		
		public override void setSelectedPoint(PointUV selectedPoint)
		{
			processPoint(getSession().newReferencePoint(selectedPoint), false);
		}
		
		public override bool canApplyHorzVertConstraints()
		{
			// Horizontal or vertical constraints are refused only while the start point is being
			// picked with a locked radius.
			return(getCurrentInterestArea() != PICK_START_POINT || ! isLengthFixed());
		}
		
		public override void editPrimitive(java.lang.Integer parameterEdited)
		{
			// Edits act only in the start stage: the radius line and arc are rebuilt before the
			// base class handles the edit.
			if (getCurrentInterestArea() == PICK_START_POINT)
			{
				this.modifyFirstPreviewRadius(parameterEdited);
				
				base.editPrimitive(parameterEdited);
			}
		}
		
		public override FigureUV getPreviewPrimitiveFigure()
		{
			return(getCurrentInterestArea() == PICK_START_POINT ? firstPreviewRadius : null);
		}
		
		public override void initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_CircularArcPlugin");
		}
		
		public override void initHints()
		{
			base.initHints();
			
			BlockListener listener = getListener();
			
			listener.addHintString(PICK_CENTER_POINT, LString.getLocalizedString("DLG_CircularArcPlugin_986"));
			listener.addHintString(PICK_START_POINT, LString.getLocalizedString("DLG_CircularArcPlugin_987"));
			listener.addHintString(PICK_END_POINT, LString.getLocalizedString("DLG_CircularArcPlugin_988"));
			
			setCurrentInterestArea(PICK_CENTER_POINT);
		}
		
		public override void processPoint(IReferencePointUV refPoint, bool isFigureAtPoint)
		{
			InterestArea currentArea = getCurrentInterestArea();
			
			if (currentArea == PICK_CENTER_POINT)
			{
				refCenter = refPoint;
				
				PointUV centerPt = refCenter.getPoint();
				// All three points start at the center, so the arc is degenerate until the mouse
				// moves.
				arc = new CircularArcUV(centerPt, centerPt, centerPt, true);
				
				if (centerPtCrosshair != null)
				{
					centerPtCrosshair.remove();
				}
				
				centerPtCrosshair = this.createCrossHair(refCenter);
				centerPtCrosshair.setHotSpotType(1);
				
				setCurrentInterestArea(PICK_START_POINT);
			}
			else if (currentArea == PICK_START_POINT)
			{
				refStart = refPoint;
				
				if (isLengthFixed())
				{
					// With a locked radius, the session reference point is moved to the end of the
					// radius line, so the start lands on the circle rather than at the click.
					getSession().setReferencePoint(refStart, firstPreviewRadius.getEnd());
				}
				else
				{
					firstPreviewRadius.modifyLine(firstPreviewRadius.getStart(), refPoint.getPoint());
				}
				
				if (startPtCrosshair != null)
				{
					startPtCrosshair.remove();
				}
				
				startPtCrosshair = this.createCrossHair(refStart);
				startPtCrosshair.setHotSpotType(1);
				
				setCurrentInterestArea(PICK_END_POINT);
			}
			else
			{
				refEnd = refPoint;
				
				// The direction is updated once more before submitting, so the created arc matches
				// the last preview.
				this.setPreviousQuadrantAndRightHandRule();
				
				this.submitCircularArc();
				
				setCurrentInterestArea(PICK_CENTER_POINT);
			}
		}
		
		public override void removeCrossHairs()
		{
			if (centerPtCrosshair != null)
			{
				centerPtCrosshair.remove();
				centerPtCrosshair = null;
			}
			if (startPtCrosshair != null)
			{
				startPtCrosshair.remove();
				startPtCrosshair = null;
			}
		}
		
		public override void removeParameterEditBoxes()
		{
			// In the end stage the flag is kept, because submitCircularArc still needs it.
			if (getCurrentInterestArea() != PICK_END_POINT)
			{
				addRadiusDimension = false;
			}
			
			base.removeParameterEditBoxes();
		}
		
		public override void setCurrentInterestArea(InterestArea currentInterestArea)
		{
			base.setCurrentInterestArea(currentInterestArea);
			
			if (currentInterestArea == PICK_END_POINT)
			{
				// Read before setupParameterEditBoxes below removes the edit boxes.
				radiusValue = this.getParamterValue(LINE_LENGTH);
			}
			
			if (getUseRealTimeDimensioning())
			{
				setupParameterEditBoxes();
			}
			
			if (currentInterestArea == PICK_START_POINT)
			{
				getAngleInferenceConsort().setupAngularSnapAxes();
			}
			else if (currentInterestArea == PICK_END_POINT)
			{
				// In the end stage the snap axes are set from the radius line.
				getAngleInferenceConsort().setupAngularSnapAxes(firstPreviewRadius);
			}
			
			// Pick-start mode is on only while picking the center.
			setPickStartMode(currentInterestArea == PICK_CENTER_POINT);
			
			getListener().updateHint(currentInterestArea);
		}
		
		public override void setupParameterEditBoxes()
		{
			this.removeParameterEditBoxes();

			if (getCurrentInterestArea() == PICK_START_POINT)
			{
				this.prepareParameterEditBoxes(new java.lang.Integer[] { LINE_LENGTH });
			}
		}
		
		public override void submitPrimitive(java.lang.Integer parameterEdited)
		{
			// Confirming a typed radius applies it and moves to the end stage without a click.
			// modifyFirstPreviewRadius has already set refStart.
			if (getCurrentInterestArea() == PICK_START_POINT)
			{
				this.modifyFirstPreviewRadius(parameterEdited);
				
				base.submitPrimitive(parameterEdited);
				
				setCurrentInterestArea(PICK_END_POINT);
			}
		}
		
		public override String updateCursorHint(PointUV location)
		{
			String cursorHint = null;
			
			InterestArea currentArea = this.getCurrentInterestArea();
			
			if (currentArea == PICK_START_POINT)
			{
				if (this.getUseRealTimeDimensioning())
				{
					cursorHint = LString.getLocalizedString("DLG_CircularArcPlugin_989_0", this.getFormattedAngle(firstPreviewRadius.getAngle().getRadians()));
				}
				else
				{
					cursorHint = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory", this.getFormattedMeasurement(firstPreviewRadius.getLength()), this.getFormattedAngle(firstPreviewRadius.getAngle().getRadians()));
				}
			}
			else if (currentArea == PICK_END_POINT)
			{
				// Shows the included angle, or 2π minus it when the arc is not right-handed. For
				// example, an included 90° is shown as 270°.
				AngleUV sweepAngle = arc.getIncludedAngle();
				
				if (! arc.isRightHandRule())
				{
					sweepAngle = AngleUV.TWO_PI.subtract(sweepAngle);
				}
				
				cursorHint = LString.getLocalizedString("DLG_CircularArcPlugin_989_0", this.getFormattedAngle(sweepAngle.getRadians()));
			}
			
			return(cursorHint);
		}
		
		
		public override void updateMoveLocation(Int32 currentX, Int32 currentY)
		{
			base.updateMoveLocation(currentX, currentY);
			
			// The base class updates first, then the preview geometry, then the dimension preview.
			this.processMoveLocation(getListener().getReferencePoint(currentX, currentY));
			
			this.updateDimensionPreview();
		}
		
		
		public override void updatePrimitivePreview()
		{
			getListener().updatePreview(getPreviewDisplaySymbols(arc));
		}
		
		
		private HotSpotUV createCrossHair(IReferencePointUV refPoint)
		{
			HotSpotUV newCrossHair = getListener().newHotSpotUV(null, refPoint.getPoint());
			
			return(newCrossHair);
		}
		
		private PointUV getPreviewRadiusEndPt(PointUV pickPoint)
		{
			// With a locked length, the direction toward the pick is kept and the distance is set
			// to the radius. Example: center (1,1), radius 2 and pick (1,5) give (1,3).
			if (this.isLengthFixed())
			{
				PointUV center = refCenter.getPoint();
				double radius = firstPreviewRadius.getLength();
				
				AngleUV pickAngle = center.findAngle(pickPoint);
				
				return(new PointUV(center.u + radius * System.Math.Cos(pickAngle.getRadians()), center.v + radius * System.Math.Sin(pickAngle.getRadians())));
			}
			
			return(pickPoint);
		}
		
		private bool isLengthFixed()
		{
			PreviewConsort consort = getPreviewConsort(LINE_LENGTH);
			
			// Returns false when no consort exists for LINE_LENGTH.
			return (consort != null && consort.isParameterFixed());
		}
		
		private void modifyFirstPreviewRadius(java.lang.Integer parameterEdited)
		{
			// Reads the radius from the edit box; whenever this runs, refCenter and arc were set
			// by the center pick.
			double radiusLength = getPreviewConsort(LINE_LENGTH).getParameterValue();
			
			if (parameterEdited == LINE_LENGTH)
			{
				// The operator != binds tighter than |, so the flag becomes true once any edit
				// differs from the current length and stays true.
				addRadiusDimension = addRadiusDimension | firstPreviewRadius.getLength() != radiusLength;
				
				if (this.addRadiusDimension)
				{
					this.filterInferredConstraints(ARC_CENTER_START_END, LINE_LENGTH);
				}
			}
			
			// The radius line keeps its angle while its length changes. The arc then collapses to
			// the new start, and refStart becomes a fresh reference point there.
			firstPreviewRadius.modifyLine(refCenter.getPoint(), radiusLength, firstPreviewRadius.getAngle());
			
			arc.modifyCircularArc(refCenter.getPoint(), firstPreviewRadius.getEnd(), firstPreviewRadius.getEnd(), false);
			
			refStart = getSession().newReferencePoint(firstPreviewRadius.getEnd());
			
			this.updateArcPreview();
		}
		
		private void processMoveLocation(IReferencePointUV refPoint)
		{
			InterestArea currentArea = getCurrentInterestArea();
			
			if (currentArea == PICK_START_POINT)
			{
				firstPreviewRadius.modifyLine(refCenter.getPoint(), this.getPreviewRadiusEndPt(refPoint.getPoint()));
				
				// With a locked length, refStart is a new point on the circle; otherwise it is the
				// raw reference point.
				refStart = isLengthFixed() ? getSession().newReferencePoint(firstPreviewRadius.getEnd()) : refPoint;
				
				arc.modifyCircularArc(refCenter.getPoint(), refStart.getPoint(), refStart.getPoint(), false);
			}
			else if (currentArea == PICK_END_POINT)
			{
				refEnd = refPoint;
				
				this.setPreviousQuadrantAndRightHandRule();
				
				arc.modifyCircularArc(refCenter.getPoint(), refStart.getPoint(), refEnd.getPoint(), useRightHandRule);
			}
			
			this.updateArcPreview();
			
			getListener().updateHint(currentArea);
		}
		
		/// <summary>
		/// The sweep is the end angle minus the start angle, both taken from the center. The
		/// direction flips only when the sweep moves between quadrants 1 and 4, which means
		/// crossing the start direction. Passing through quadrants 2 or 3, on the far side, keeps
		/// the current direction. Example: moving from just above the start direction (quadrant 1)
		/// to just below it (quadrant 4) switches to left-hand.
		/// </summary>
		private void setPreviousQuadrantAndRightHandRule()
		{
			AngleUV endAngle = refCenter.getPoint().findAngle(refEnd.getPoint());
			AngleUV startAngle = refCenter.getPoint().findAngle(refStart.getPoint());
			
			AngleUV sweepAngle = endAngle.subtract(startAngle);
			
			int quadrant = sweepAngle.getQuadrant();
			
			switch (quadrant)
			{
				case 1:
					if (previousQuadrant == 4)
					{
						useRightHandRule = true;
					}
					
					break;
				
				case 4:
					if (previousQuadrant == 1)
					{
						useRightHandRule = false;
					}
					
					break;
			}
			
			previousQuadrant = quadrant;
		}
		
		private void submitCircularArc()
		{
			// The parameter transaction is cancelled before the primitive is created.
			cancelParameterTransaction();
			
			IBlockPrimitive resultPrimitive = getSession().newCircularArcPrimitive(refCenter, refStart, refEnd, useRightHandRule, isDisplay(), false, new EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null));
			
			// When creation returns null, the constraints and the dimension are skipped, but the
			// transaction is still closed and the tool is still reset.
			if (resultPrimitive != null)
			{
				if (this.addRadiusDimension)
				{
					// Inferred constraints are filtered against the radius dimension right before
					// they are applied.
					this.filterInferredConstraints(ARC_CENTER_START_END, LINE_LENGTH);
				}
				
				applyInferredConstraints(resultPrimitive);

				if (this.addRadiusDimension)
				{
					this.createCircularDimension(resultPrimitive, radiusValue, LINE_LENGTH);
				}
			}
			
			closeChangeTransaction();
			
			clearPreview();
			
			reInitialize();
		}
		
		private void updateArcPreview()
		{
			InterestArea currentArea = getCurrentInterestArea();
			
			// Nothing is previewed in the center stage. The end stage adds a second dashed radius
			// to the arc's current end.
			if (currentArea == PICK_START_POINT || currentArea == PICK_END_POINT)
			{
				Sequence previewSymbols = getPreviewDisplaySymbols(arc);
				
				previewSymbols.add(getPreviewDashedSymbol(firstPreviewRadius));
				
				if (currentArea == PICK_END_POINT)
				{
					LineUV arcRadius = new LineUV(refCenter.getPoint(), arc.getEnd());
					
					previewSymbols.add(getPreviewDashedSymbol(arcRadius));
				}
				
				getListener().updatePreview(previewSymbols);
			}
		}
	}
}
