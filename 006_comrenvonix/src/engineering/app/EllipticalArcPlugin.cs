/*
 * Drives an interactive tool that builds an elliptical arc from five picks in a fixed order:
 * center, major radius point, minor radius point, start point and end point. Clicks go through
 * processPoint, which stores each reference point and moves the interest area on to the next pick.
 * Mouse moves and previews go through processMoveLocation, which recomputes the shapes from the
 * stored points and redraws them. The fifth click submits the primitive with the center and radius
 * point recorded at the major-radius click, applies the inferred constraint, and resets every
 * field for the next arc.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.engineering.client;
using com.renvonix.ui.directX;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
	public sealed class EllipticalArcPlugin : EllipticalFigurePlugin
	{
		/// <summary>
		/// One hot spot per slot; each is removed before it is replaced or when the tool resets or
		/// terminates.
		/// </summary>
		private com.renvonix.ui.directX.HotSpotUV centerPtCrosshair, majorPtCrosshair, minorPtCrosshair, startPtCrosshair;

		private com.renvonix.geometry.EllipseUV ellipse;
		private com.renvonix.geometry.EllipticalArcUV ellipticalArc;
		private com.renvonix.geometry.AngleUV hintAngle;
		private com.renvonix.geometry.FigureUV previewFigure;
		private com.renvonix.constraint.IReferencePointUV refCenter;
		private com.renvonix.constraint.IReferencePointUV refMajorRadius;
		private com.renvonix.constraint.IReferencePointUV refMinorRadius;
		private com.renvonix.constraint.IReferencePointUV refStart;
		private com.renvonix.constraint.IReferencePointUV refEnd;
		/// <summary>
		/// Direction flag passed to the arc; it is flipped only by
		/// setPreviousQuadrantAndRightHandRule as the end point moves.
		/// </summary>
		private bool useRightHandRule;
		/// <summary>
		/// Quadrant of the start-to-end sweep seen on the last end-point update, used to detect
		/// which way the sweep crossed the start direction.
		/// </summary>
		private int previousQuadrant;
		/// <summary>
		/// Clears all picks, shapes, crosshairs and the inherited constraint state (type -1 means
		/// none), and returns to center picking.
		/// </summary>
		public override bool reInitialize()
		{
			base.reInitialize();
			this.useRightHandRule = true;
			this.previousQuadrant = 1;
			this.ellipse = null;
			this.ellipticalArc = null;
			this.refCenter = null;
			this.refEnd = null;
			this.refMajorRadius = null;
			this.refMinorRadius = null;
			this.refStart = null;
			this.hintAngle = null;
			this.constrainedRefCenter = null;
			this.constrainedRadiusPoint = null;
			this.constraintType = -1;
			this.removeCrossHairs();
			this.setCurrentInterestArea(BlockPrimitivePlugin.PICK_CENTER_POINT);
			return true;
		}
		[JavaFlags(0)]
		public override string getDefaultCursorID()
		{
			return this.isDisplay() ? "ELLIPTICALARC_CURSOR" : "CONSTRUCTION_ELLIPTICALARC_CURSOR";
		}
		[JavaFlags(0)]
		public override com.renvonix.geometry.PointUV inferRelations(com.renvonix.geometry.PointUV pickPoint, double worldThreshold, IBlockPrimitive coincidencePrimitive, Sequence alignmentHints)
		{
			com.renvonix.geometry.FigureUV figureUV = null;
			BlockInferenceConsort inferenceConsort = this.getListener().getInferenceConsort();
			com.renvonix.geometry.PointUV result;
			// While picking the major radius, the point is snapped with inferences along the line
			// from the center to the cursor.
			if (this.getCurrentInterestArea() == BlockPrimitivePlugin.PICK_MAJOR_RADIUS_POINT)
			{
				com.renvonix.geometry.PointUV snapPoint = pickPoint;
				// Counts what already pins the point: the coincident primitive and each inference
				// add one. With two or more the point is fully fixed and hint lines are skipped.
				int fixingConstraintCount = 0;
				if (coincidencePrimitive != null)
				{
					fixingConstraintCount++;
					figureUV = coincidencePrimitive.getFigure();
				}
				inferenceConsort.resetInferences();
				inferenceConsort.inferConstraintsOnLine(this.refCenter.getPoint(), pickPoint, worldThreshold, coincidencePrimitive);
				java.util.Enumeration enumeration = inferenceConsort.getInferences().elements();
				while (enumeration.hasMoreElements())
				{
					BlockInference blockInference = (BlockInference)enumeration.nextElement();
					// With several inferences, the figure and snap point of the last one
					// enumerated are used.
					figureUV = blockInference.getFigure();
					snapPoint = blockInference.getSnapPoint();
					fixingConstraintCount++;
				}
				if (alignmentHints != null && fixingConstraintCount < 2)
				{
					com.renvonix.geometry.PointUV point = inferenceConsort.calculateHintLines(snapPoint, figureUV, worldThreshold, alignmentHints);
					if (point != null)
					{
						snapPoint = point;
					}
				}
				result = snapPoint;
			}
			else
			{
				// For every other pick only hint-line alignment applies, measured against the
				// coincident primitive's figure when there is one.
				if (alignmentHints != null)
				{
					figureUV = (coincidencePrimitive != null ? coincidencePrimitive.getFigure() : null);
					com.renvonix.geometry.PointUV point2 = inferenceConsort.calculateHintLines(pickPoint, figureUV, worldThreshold, alignmentHints);
					if (point2 != null)
					{
						pickPoint = point2;
					}
				}
				result = pickPoint;
			}
			return result;
		}
		[JavaFlags(0)]
		public override void previewSelectedPoint(com.renvonix.geometry.PointUV selectedPoint)
		{
			// Treats the chosen point like a cursor position, so only the preview changes and no
			// pick is committed.
			IReferencePointUV refPoint = this.getSession().newReferencePoint(selectedPoint);
			this.processMoveLocation(refPoint);
		}
		[JavaFlags(0)]
		public override void setSelectedPoint(com.renvonix.geometry.PointUV selectedPoint)
		{
			this.processPoint(this.getSession().newReferencePoint(selectedPoint), false);
			// The ellipse takes precedence while it exists; it is not cleared until the tool
			// resets, so the arc is shown here only when no ellipse is held.
			if (this.ellipse != null)
			{
				this.getListener().updatePreview(this.ellipse);
				return;
			}
			if (this.ellipticalArc != null)
			{
				this.getListener().updatePreview(this.ellipticalArc);
			}
		}
		[JavaFlags(4)]
		public override bool canApplyHorzVertConstraints()
		{
			// Horizontal and vertical constraints are offered only for the center and the major
			// radius point.
			return this.getCurrentInterestArea() == BlockPrimitivePlugin.PICK_CENTER_POINT || this.getCurrentInterestArea() == BlockPrimitivePlugin.PICK_MAJOR_RADIUS_POINT;
		}
		[JavaFlags(4)]
		public override void initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_EllipticalArcPlugin");
		}
		[JavaFlags(4)]
		public override void initHints()
		{
			base.initHints();
			BlockListener blockListener = this.getListener();
			blockListener.addHintString(BlockPrimitivePlugin.PICK_CENTER_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_EllipticalArcPlugin_1031"));
			blockListener.addHintString(BlockPrimitivePlugin.PICK_MAJOR_RADIUS_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_EllipticalArcPlugin_1032"));
			blockListener.addHintString(BlockPrimitivePlugin.PICK_MINOR_RADIUS_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_EllipticalArcPlugin_1033"));
			blockListener.addHintString(BlockPrimitivePlugin.PICK_START_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_EllipticalArcPlugin_1034"));
			blockListener.addHintString(BlockPrimitivePlugin.PICK_END_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_EllipticalArcPlugin_1035"));
			this.setCurrentInterestArea(BlockPrimitivePlugin.PICK_CENTER_POINT);
		}
		[JavaFlags(4)]
		public override void processPoint(IReferencePointUV refPoint, bool isFigureAtPoint)
		{
			com.renvonix.utils.InterestArea currentInterestArea = this.getCurrentInterestArea();
			if (currentInterestArea == BlockPrimitivePlugin.PICK_CENTER_POINT)
			{
				this.setFieldsForPickCenterMode(refPoint);
				return;
			}
			if (currentInterestArea == BlockPrimitivePlugin.PICK_MAJOR_RADIUS_POINT)
			{
				// The interest area is moved before the fields are set; setupConstrainToInference
				// then records the center and this point, which the end-point step and
				// submitFigure rely on.
				this.setCurrentInterestArea(BlockPrimitivePlugin.PICK_MINOR_RADIUS_POINT);
				this.setFieldsForPickMajorRadiusMode(refPoint);
				this.setupConstrainToInference(this.refCenter, this.refMajorRadius);
				return;
			}
			if (currentInterestArea == BlockPrimitivePlugin.PICK_MINOR_RADIUS_POINT)
			{
				this.setCurrentInterestArea(BlockPrimitivePlugin.PICK_START_POINT);
				this.setFieldsForPickMinorRadiusMode(refPoint);
				return;
			}
			if (currentInterestArea == BlockPrimitivePlugin.PICK_START_POINT)
			{
				this.setFieldsForPickStartMode(refPoint);
				return;
			}
			if (this.getCurrentInterestArea() == BlockPrimitivePlugin.PICK_END_POINT)
			{
				// Resets the interest area first so the hint and pick mode are back to center even
				// before submitFigure reinitializes.
				this.setCurrentInterestArea(BlockPrimitivePlugin.PICK_CENTER_POINT);
				this.setFieldsForPickEndMode(refPoint);
				this.submitFigure();
			}
		}
		[JavaFlags(4)]
		public override void setCurrentInterestArea(com.renvonix.utils.InterestArea currentInterestArea)
		{
			base.setCurrentInterestArea(currentInterestArea);
			// Pick-start mode is on only while the center is being picked, and the hint is
			// refreshed on every change.
			this.setPickStartMode(this.getCurrentInterestArea() == BlockPrimitivePlugin.PICK_CENTER_POINT);
			this.getListener().updateHint(this.getCurrentInterestArea());
		}
		[JavaFlags(4)]
		public override void terminate()
		{
			this.removeCrossHairs();
			base.terminate();
		}
		[JavaFlags(4)]
		public override string updateCursorHint(com.renvonix.geometry.PointUV location)
		{
			string result;
			// No center yet means nothing of this figure to measure, so the inherited hint is
			// used.
			if (this.refCenter == null)
			{
				result = base.updateCursorHint(location);
			}
			else if (this.getCurrentInterestArea() == BlockPrimitivePlugin.PICK_MAJOR_RADIUS_POINT)
			{
				string majorRadiusLabel = com.renvonix.executive.locale.LString.getLocalizedString("DLG_EllipsePlugin_1029");
				result = majorRadiusLabel + this.getFormattedMeasurement(this.ellipse.getMajorRadius());
			}
			else if (this.getCurrentInterestArea() == BlockPrimitivePlugin.PICK_MINOR_RADIUS_POINT)
			{
				string minorRadiusLabel = com.renvonix.executive.locale.LString.getLocalizedString("DLG_EllipsePlugin_1030");
				result = minorRadiusLabel + this.getFormattedMeasurement(this.ellipse.getMinorRadius());
			}
			else if (this.getCurrentInterestArea() == BlockPrimitivePlugin.PICK_START_POINT)
			{
				result = com.renvonix.executive.locale.LString.getLocalizedString("DLG_EllipticalArcPlugin_1036");
			}
			else if (this.getCurrentInterestArea() == BlockPrimitivePlugin.PICK_END_POINT && this.hintAngle != null)
			{
				result = com.renvonix.executive.locale.LString.getLocalizedString("DLG_CircularArcPlugin_989_0", this.getFormattedAngle(this.hintAngle.getRadians()));
			}
			else
			{
				result = null;
			}
			return result;
		}
		[JavaFlags(4)]
		public override void updateMoveLocation(int currentX, int currentY)
		{
			base.updateMoveLocation(currentX, currentY);
			IReferencePointUV referencePoint = this.getListener().getReferencePoint(currentX, currentY);
			this.processMoveLocation(referencePoint);
		}
		/// <summary>
		/// Removes any existing hot spot in the slot before creating a new one at the point, so a
		/// slot never holds two.
		/// </summary>
		private HotSpotUV createCrossHair(HotSpotUV crossHair, com.renvonix.geometry.PointUV point)
		{
			crossHair = this.killCrossHair(crossHair);
			crossHair = this.getListener().newHotSpotUV(null, point);
			crossHair.setHotSpotType(1);
			return crossHair;
		}
		/// <summary>
		/// Returns null after removal so callers can assign the result back to the field in one
		/// step.
		/// </summary>
		private HotSpotUV killCrossHair(HotSpotUV crossHair)
		{
			if (crossHair != null)
			{
                crossHair.remove();
				crossHair = null;
			}
			return crossHair;
		}
		private void makeMajorRadiusFigure(IReferencePointUV refPoint, Sequence figures)
		{
			// Draws the major axis as a dashed line through the center, from the major point to
			// its mirror image, only until the start is picked. Example: center (0,0), major point
			// (3,1) gives a line from (-3,-1) to (3,1).
			if (this.getCurrentInterestArea() != BlockPrimitivePlugin.PICK_START_POINT && this.getCurrentInterestArea() != BlockPrimitivePlugin.PICK_END_POINT && this.refMajorRadius != null && this.ellipticalArc == null)
			{
				com.renvonix.geometry.PointUV point = new com.renvonix.geometry.PointUV(this.refMajorRadius.getPoint().u, this.refMajorRadius.getPoint().v);
				com.renvonix.geometry.PointUV point2 = new com.renvonix.geometry.PointUV(this.refCenter.getPoint().u + (this.refCenter.getPoint().u - this.refMajorRadius.getPoint().u), this.refCenter.getPoint().v + (this.refCenter.getPoint().v - this.refMajorRadius.getPoint().v));
				com.renvonix.geometry.LineUV lineUV = new com.renvonix.geometry.LineUV(point2, point);
				figures.add(this.getPreviewDashedSymbol(lineUV));
			}
		}
		private void makeMinorRadiusFigure(IReferencePointUV refPoint, Sequence figures)
		{
			if (this.getCurrentInterestArea() != BlockPrimitivePlugin.PICK_START_POINT && this.getCurrentInterestArea() != BlockPrimitivePlugin.PICK_END_POINT)
			{
				com.renvonix.geometry.PointUV point;
				// During the major-radius pick no minor point exists yet, so the cursor stands in
				// for it.
				if (this.refMinorRadius == null)
				{
					point = new com.renvonix.geometry.PointUV(refPoint.getPoint().u, refPoint.getPoint().v);
				}
				else
				{
					point = new com.renvonix.geometry.PointUV(this.refMinorRadius.getPoint().u, this.refMinorRadius.getPoint().v);
				}
				if (this.ellipticalArc == null)
				{
					// The minor half-length is the cursor's perpendicular distance from the major
					// axis: |sine of the angle to the axis| times the distance. Example: center
					// (0,0), major (5,0), cursor (2,3) gives sine 3/√13 and distance √13, so
					// length 3 and a dashed line from (0,-3) to (0,3), at right angles to the
					// major axis.
					com.renvonix.geometry.AngleUV angleUV = this.refCenter.getPoint().findAngle(point).subtract(this.refCenter.getPoint().findAngle(this.refMajorRadius.getPoint()));
					double cursorDistance = this.refCenter.getPoint().distance(point);
					double minorLength = System.Math.Abs(angleUV.getSine() * cursorDistance);
					com.renvonix.geometry.AngleUV angle = this.refCenter.getPoint().findAngle(this.refMajorRadius.getPoint());
					com.renvonix.geometry.AngleUV angle2 = angle.add(com.renvonix.geometry.AngleUV.HALF_PI);
					com.renvonix.geometry.PointUV point2 = new com.renvonix.geometry.PointUV(this.refCenter.getPoint().u + angle2.getCosine() * System.Math.Abs(minorLength), this.refCenter.getPoint().v + angle2.getSine() * System.Math.Abs(minorLength));
					com.renvonix.geometry.PointUV point3 = new com.renvonix.geometry.PointUV(this.refCenter.getPoint().u + (this.refCenter.getPoint().u - point2.u), this.refCenter.getPoint().v + (this.refCenter.getPoint().v - point2.v));
					com.renvonix.geometry.LineUV lineUV = new com.renvonix.geometry.LineUV(point3, point2);
					figures.add(this.getPreviewDashedSymbol(lineUV));
				}
			}
		}
		private void makeEllipticalArcFigure(IReferencePointUV refPoint, Sequence figures)
		{
			if (this.ellipticalArc != null)
			{
				figures.add(this.getPreviewSolidChubbySymbol(this.ellipticalArc, false));
			}
		}
		/// <summary>
		/// Rebuilds the preview for the current cursor point: the ellipse (solid for display
		/// figures, dashed for construction), the axis lines, then the arc. During the start pick
		/// no field changes, but the preview is still redrawn. During the center pick only the hint
		/// is updated.
		/// </summary>
		private void processMoveLocation(IReferencePointUV refPoint)
		{
			if (this.getCurrentInterestArea() != BlockPrimitivePlugin.PICK_CENTER_POINT)
			{
				if (this.getCurrentInterestArea() == BlockPrimitivePlugin.PICK_MAJOR_RADIUS_POINT)
				{
					this.setFieldsForPickMajorRadiusMode(refPoint);
				}
				else if (this.getCurrentInterestArea() == BlockPrimitivePlugin.PICK_MINOR_RADIUS_POINT)
				{
					this.setFieldsForPickMinorRadiusMode(refPoint);
				}
				else if (this.getCurrentInterestArea() == BlockPrimitivePlugin.PICK_END_POINT)
				{
					this.setFieldsForPickEndMode(refPoint);
				}
				Sequence sequence = new com.fenvovio.jgl.Array();
				if (this.ellipse != null)
				{
					sequence.add(this.isDisplay() ? this.getPreviewSolidSymbol(this.ellipse) : this.getPreviewDashedSymbol(this.ellipse));
				}
				this.makeMajorRadiusFigure(refPoint, sequence);
				this.makeMinorRadiusFigure(refPoint, sequence);
				this.makeEllipticalArcFigure(refPoint, sequence);
				this.getListener().updatePreview(sequence);
			}
			this.getListener().updateHint(this.getCurrentInterestArea());
		}
		private void removeCrossHairs()
		{
			this.centerPtCrosshair = this.killCrossHair(this.centerPtCrosshair);
			this.startPtCrosshair = this.killCrossHair(this.startPtCrosshair);
			this.majorPtCrosshair = this.killCrossHair(this.majorPtCrosshair);
			this.minorPtCrosshair = this.killCrossHair(this.minorPtCrosshair);
		}
		private void setCenter(IReferencePointUV refCenter)
		{
			this.refCenter = refCenter;
		}
		private void setEllipse(com.renvonix.geometry.EllipseUV ellipse)
		{
			this.ellipse = ellipse;
		}
		private void setEnd(IReferencePointUV refEnd)
		{
			this.refEnd = refEnd;
		}
		private void setFieldsForPickCenterMode(IReferencePointUV refPoint)
		{
			this.setCenter(refPoint);
			this.setCurrentInterestArea(BlockPrimitivePlugin.PICK_MAJOR_RADIUS_POINT);
			// Until a major point exists, the ellipse is degenerate, with all three defining
			// points at the center.
			this.setEllipse(new com.renvonix.geometry.EllipseUV(this.refCenter.getPoint(), this.refCenter.getPoint(), this.refCenter.getPoint()));
			this.setPreviewFigure(this.ellipse);
			this.centerPtCrosshair = this.createCrossHair(this.centerPtCrosshair, this.refCenter.getPoint());
		}
		private void setFieldsForPickEndMode(IReferencePointUV refPoint)
		{
			this.setEnd(refPoint);
			this.setPreviousQuadrantAndRightHandRule();
			// Uses the constrained center and radius recorded at the major-radius click rather
			// than refCenter and refMajorRadius, so setupConstrainToInference must have run first.
			this.ellipticalArc.modifyEllipticalArc(this.constrainedRefCenter.getPoint(), this.constrainedRadiusPoint.getPoint(), this.refMinorRadius.getPoint(), this.refStart.getPoint(), this.refEnd.getPoint(), this.useRightHandRule);
			this.hintAngle = this.ellipticalArc.getIncludedAngle();
		}
		private void setFieldsForPickMajorRadiusMode(IReferencePointUV refPoint)
		{
			this.setMajorRadius(refPoint);
			this.majorPtCrosshair = this.createCrossHair(this.majorPtCrosshair, this.refMajorRadius.getPoint());
			// The major point is passed as the minor point too until a minor point is picked.
			this.ellipse.modifyEllipticalFigure(this.refCenter.getPoint(), this.refMajorRadius.getPoint(), this.refMajorRadius.getPoint());
		}
		private void setFieldsForPickMinorRadiusMode(IReferencePointUV refPoint)
		{
			this.setMinorRadius(refPoint);
			this.ellipse.modifyEllipticalFigure(this.refCenter.getPoint(), this.refMajorRadius.getPoint(), this.refMinorRadius.getPoint());
		}
		private void setFieldsForPickStartMode(IReferencePointUV refPoint)
		{
			this.setStart(refPoint);
			this.setCurrentInterestArea(BlockPrimitivePlugin.PICK_END_POINT);
			// The arc begins with start and end at the same point and the right-hand direction,
			// and it is widened as end points arrive.
			this.ellipticalArc = new com.renvonix.geometry.EllipticalArcUV(this.refCenter.getPoint(), this.refMajorRadius.getPoint(), this.refMinorRadius.getPoint(), this.refStart.getPoint(), this.refStart.getPoint(), true);
			this.setPreviewFigure(this.ellipticalArc);
			this.majorPtCrosshair = this.killCrossHair(this.majorPtCrosshair);
			this.minorPtCrosshair = this.killCrossHair(this.minorPtCrosshair);
			// The start crosshair sits at the arc's own start point rather than at the raw pick.
			this.startPtCrosshair = this.createCrossHair(this.startPtCrosshair, this.ellipticalArc.getStart());
		}
		private void setMajorRadius(IReferencePointUV refMajorRadius)
		{
			this.refMajorRadius = refMajorRadius;
		}
		private void setMinorRadius(IReferencePointUV refMinorRadius)
		{
			this.refMinorRadius = refMinorRadius;
		}
		private void setPreviewFigure(com.renvonix.geometry.FigureUV previewFigure)
		{
			this.previewFigure = previewFigure;
		}
		private void setPreviousQuadrantAndRightHandRule()
		{
			// Measures the sweep from start to end around the center. When its quadrant goes from
			// 4 to 1 the right-hand rule is set, and when it goes from 1 to 4 it is cleared.
			// Quadrants 2 and 3 keep the current direction, so the arc follows the side to which
			// the cursor crossed the start direction.
			com.renvonix.geometry.AngleUV angle = this.refCenter.getPoint().findAngle(this.refEnd.getPoint());
			com.renvonix.geometry.AngleUV angle2 = this.refCenter.getPoint().findAngle(this.refStart.getPoint());
			com.renvonix.geometry.AngleUV angleUV = angle.subtract(angle2);
			int quadrant = angleUV.getQuadrant();
			switch (quadrant)
			{
			case 1:
				if (this.previousQuadrant == 4)
				{
					this.useRightHandRule = true;
				}
				break;
			case 4:
				if (this.previousQuadrant == 1)
				{
					this.useRightHandRule = false;
				}
				break;
			}
			this.previousQuadrant = quadrant;
		}
		private void setStart(IReferencePointUV refStart)
		{
			this.refStart = refStart;
		}
		private void submitFigure()
		{
			// Replaces the picked radius points with the ones computed by the arc before building
			// the primitive.
			this.refMinorRadius = this.getSession().newReferencePoint(this.ellipticalArc.getMinorRadiusPoint());
			this.refMajorRadius = this.getSession().newReferencePoint(this.ellipticalArc.getMajorRadiusPoint());
			// If the constrained radius point is not the arc's minor point, it is kept as the
			// major radius. Otherwise it coincides with the minor point (within 1E-06), so it is
			// passed as the minor point and the arc's major point takes the major slot. Either way
			// the constrained point stays part of the primitive.
			if (this.constrainedRadiusPoint.distance(this.refMinorRadius) > 1E-06)
			{
                this.getSession().newEllipticalArcPrimitive(this.constrainedRefCenter, this.constrainedRadiusPoint, this.refMinorRadius, this.refStart, this.refEnd, this.useRightHandRule, this.isDisplay(), false, new EntityHeaderProperties(this.getContext().getCurrentEntityLayerId(), null));
			}
			else
			{
                this.getSession().newEllipticalArcPrimitive(this.constrainedRefCenter, this.refMajorRadius, this.constrainedRadiusPoint, this.refStart, this.refEnd, this.useRightHandRule, this.isDisplay(), false, new EntityHeaderProperties(this.getContext().getCurrentEntityLayerId(), null));
			}
			// The constraint is added after the primitive is created and before the transaction
			// closes, so both go into the same change.
			this.addConstrainToInference();
			this.closeChangeTransaction();
			this.getListener().clearPreview();
			this.getListener().clearBlockInferences();
			this.reInitialize();
		}

		public EllipticalArcPlugin() {
			this.useRightHandRule = true;
			this.previousQuadrant = 1;
		}
	}
}
