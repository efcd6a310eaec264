/*
 * Lets the user draw a circular arc that leaves an existing line or arc tangentially at one of its
 * endpoints. A first click on a line or arc fixes refStart at its nearer endpoint and moves the
 * tool from PICK_SOURCE to PICK_END_POINT. Pointer moves then solve the center on the normal at
 * refStart, reshape the shared arc and redraw the preview, while inferRelations snaps the pick to
 * circle, angle and hint-line inferences. A second click settles the end and center, and
 * submitCircularArc creates the primitive, its constraints and an optional radius dimension;
 * reInitialize then returns the tool to PICK_SOURCE. The sweep direction is kept in
 * useRightHandRule and flips only as the end crosses the normal.
 */
using System;

using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.fenvovio.jgl;

using Integer = java.lang.Integer;


namespace com.renvonix.engineering.app
{
	
	public sealed class TangentCircularArcPlugin : BlockPrimitiveDimensionPreviewPlugin
	{
		private com.renvonix.ui.directX.HotSpotUV centerPtCrosshair;

		/// <summary>
		/// Sweep direction passed to every arc update and to the created primitive; only
		/// setPreviousQuadrantAndRightHandRule changes it.
		/// </summary>
		private bool useRightHandRule;
		/// <summary>
		/// Quadrant from the last direction test. It starts at 1, so the first move into quadrant 4
		/// turns the right-hand rule off.
		/// </summary>
		private int previousQuadrant;
		/// <summary>
		/// Set once a typed radius differs from the arc's current radius and kept through later
		/// edits. It decides whether a radius dimension is created, and is cleared when the edit
		/// boxes are removed or the tool is reinitialized.
		/// </summary>
		private bool addRadiusDimension;
		private CircularArcUV arc;
		/// <summary>
		/// Reused line from center to refStart that serves as the reference axis for angle snapping
		/// in inferRelations.
		/// </summary>
		private LineUV firstPreviewRadius;
		private IReferencePointUV refStart, refEnd, refCenter;
		/// <summary>
		/// Line or arc picked in PICK_SOURCE; its figure supplies the normal at refStart.
		/// </summary>
		private IBlockPrimitive tangentPrimitive;
		
		
		public TangentCircularArcPlugin()
			: base()
		{
			useRightHandRule = true;
			previousQuadrant = 1;
			addRadiusDimension = false;
			firstPreviewRadius = new LineUV();
		}
		
		/// <summary>
		/// Resets the tool for the next arc; submitCircularArc also calls it after each arc is
		/// created.
		/// </summary>
		public override bool reInitialize()
		{
			base.reInitialize();
			
			useRightHandRule = true;
			addRadiusDimension = false;
			previousQuadrant = 1;
			arc = null;
			refStart = null;
			refEnd = null;
			tangentPrimitive = null;
			removeCrossHairs();
			getListener().removeAlignmentVisuals();
			getListener().removeHintLines();
			setCurrentInterestArea(PICK_SOURCE);
			
			return true;
		}

		public override PointUV inferRelations(PointUV pickPoint, double worldThreshold, IBlockPrimitive coincidencePrimitive, Sequence alignmentHints)
		{
			bool RHR = true;
			FigureUV fig = null;
			BlockInferenceConsort inferenceConsort = getListener().getInferenceConsort();
			
			// The pick is projected onto the arc and snapped only while the end point is being
			// placed and a start and center are known; otherwise only hint-line alignment applies.
			if (refEnd != null && refCenter != null && getCurrentInterestArea() == PICK_END_POINT) {
				inferenceConsort.resetInferences();
				
				PointUV center = getCenter(pickPoint);
				if (center != null) {
					// Reshaping the arc and then taking its end moves the pick onto the arc, which
					// matters when a fixed radius makes the center ignore the pick.
					modifyArc(center, pickPoint);
					pickPoint = getArcEnd();
				} else {
					return pickPoint;
				}
				
				// Check for relations on the radius value
				inferenceConsort.inferConstraintsOnCircle(center, pickPoint, worldThreshold, coincidencePrimitive );

				Sequence inf = inferenceConsort.getInferences();
				// Only the first inference is used; its snap point replaces the pick.
				if (inf.size() > 0) {
					// use this value
					BlockInference bsrel = (BlockInference)inf.front();
					pickPoint = bsrel.getSnapPoint();
			
				}


				// update radius reference line, include installed angle inferencing at,
				// then update arc with the supplied angle inference point
				firstPreviewRadius.modifyLine(center, refStart.getPoint());
				com.renvonix.engineering.client.AngleInferenceConsort asc = getAngleInferenceConsort();

				asc.setupAngularSnapAxes(firstPreviewRadius);
				// XOR with true passes the opposite of the arc's right-hand flag.
				PointUV angleSnapPoint = asc.getNearestAngleSnapPoint(firstPreviewRadius.getStart(), pickPoint, getListener().getAngleSnapThreshold(), (arc.isRightHandRule() ^ RHR) );
				if (angleSnapPoint != null) {
					modifyArc(center, angleSnapPoint);
					pickPoint = getArcEnd();
				}

				if (alignmentHints != null && coincidencePrimitive == null) {
					fig = new CircleUV(center, center.distance(pickPoint));
					PointUV alignedPick = inferenceConsort.calculateHintLines(pickPoint, fig, worldThreshold, alignmentHints);
					// An angle snap outranks hint-line alignment, so the aligned pick is used only
					// when no angle snap point was found.
					if ((angleSnapPoint == null) && (alignedPick != null)) {
						pickPoint = alignedPick;
					}
				}
				
			} else if (alignmentHints != null) {
				if (coincidencePrimitive != null)
					fig = coincidencePrimitive.getFigure();
				PointUV alignedPick = inferenceConsort.calculateHintLines(pickPoint, fig, worldThreshold, alignmentHints);
				if (alignedPick != null)
					pickPoint = alignedPick;
			}

			return pickPoint;
		}
		
		public override System.String getDefaultCursorID()
		{
			return ((isDisplay()) ? "CIRCULARARC_CURSOR" : "CONSTRUCTION_CIRCULARARC_CURSOR");
		}
		
		/// <summary>
		/// Each click opens a change transaction. In the end-point phase an invalid arc is not
		/// submitted; the user gets a prompt instead.
		/// </summary>
		public override void click(int currentX, int currentY)
		{
			setupChangeTransaction();
			
			if (getCurrentInterestArea() == PICK_SOURCE) {
				
				processPrimitive(getListener().findFirstPrimitive(currentX, currentY),
				                 getListener().getPoint(currentX, currentY));
				
			} else if (!isValidPrimitiveFigure()) {
				FlatMessageBox.show(((MeasurementEdit)getEditBoxesMap().get(ARC_RADIUS)).getForm(), LString.getLocalizedString("DLG_TangentCircularArcPlugin_Prompt_End_Point"));
				
			} else {
				IReferencePointUV referencePoint = getReferencePoint(currentX, currentY);
				applyHorzVertContraints(referencePoint);
				processPoint(referencePoint, false);
			}
		}
		
		/// <summary>
		/// The typed parameters reshape the arc before the base edit runs.
		/// </summary>
		public override void editPrimitive(Integer parameterEdited)
		{
			this.modifyParameters(parameterEdited);
			base.editPrimitive(parameterEdited);
		}
		
		public override FigureUV getPreviewPrimitiveFigure()
		{
			return arc;
		}
		
		public override void initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_CircularArcPlugin");
		}
		
		public override void initHints()
		{
			base.initHints();
			
			BlockListener hintUpdater = getListener();
			hintUpdater.addHintString(PICK_SOURCE, LString.getLocalizedString("DLG_TangentCircularArcPlugin_1"));
			hintUpdater.addHintString(PICK_END_POINT, LString.getLocalizedString("DLG_TangentCircularArcPlugin_2"));
			setCurrentInterestArea(PICK_SOURCE);
		}
		
		/// <summary>
		/// The radius becomes infinite when the end lies on the tangent line at refStart, and NaN
		/// when the end equals the start, because getCenter then divides by n·d = 0. A sweep equal
		/// to a full turn is also rejected.
		/// </summary>
		public override bool isValidPrimitiveFigure()
		{
			double radius = arc.getRadius();
			return ( !java.lang.Double.isInfinite(radius) && !java.lang.Double.isNaN(radius) &&
			         AngleUV.fromRadians(System.Math.Abs(arc.getIncludedAngle().getRadians())).Equals(AngleUV.TWO_PI) == false );
		}
		
		public override void processPoint(IReferencePointUV refPoint, bool isFigureAtPoint)
		{
			InterestArea ia = getCurrentInterestArea();
			if (ia == PICK_SOURCE) {
			
			} else if (ia == PICK_END_POINT) {
				refEnd = refPoint;
				
				// With a fixed radius the center stays put, and the end reference point is moved
				// onto the arc's end instead of the arc being reshaped.
				if (isRadiusFixed() == false) {
					modifyArc(getCenter(refEnd.getPoint()), refEnd.getPoint());
				} else {
                    getSession().setReferencePoint(refEnd, getArcEnd());
				}
				
				setPreviousQuadrantAndRightHandRule(refCenter.getPoint(), refEnd.getPoint());
				submitCircularArc();
			}
		}
		
		public override void removeCrossHairs()
		{
			if (centerPtCrosshair != null) {
				centerPtCrosshair.remove();
				centerPtCrosshair = null;
			}
		}
		
		public override void removeParameterEditBoxes()
		{
			addRadiusDimension = false;
			base.removeParameterEditBoxes();
		}
		
		public override void setCurrentInterestArea(InterestArea currentInterestArea)
		{
			base.setCurrentInterestArea(currentInterestArea);
			if (getUseRealTimeDimensioning()) {
				setupParameterEditBoxes();
			}
			
			setPickStartMode((currentInterestArea == PICK_SOURCE));
			getListener().updateHint(currentInterestArea);
		}
		
		/// <summary>
		/// Clearing the boxes first also clears addRadiusDimension. A radius box is offered only in
		/// the end-point phase.
		/// </summary>
		public override void setupParameterEditBoxes()
		{
			removeParameterEditBoxes();
			
			if (getCurrentInterestArea() == PICK_END_POINT) {
				prepareParameterEditBoxes(new Integer[] {ARC_RADIUS});
			}
		}
		
		/// <summary>
		/// A submitted value only edits the preview; the arc itself is created by a click.
		/// </summary>
		public override void submitPrimitive(Integer parameterEdited)
		{
			editPrimitive(parameterEdited);
		}
		
		public override String updateCursorHint(PointUV location)
		{
			String hintText = null;
			
			if ((arc != null) && (refCenter != null) && (getCurrentInterestArea() == PICK_END_POINT)) {
				AngleUV includedAngle = arc.getIncludedAngle();
				// When the arc is not right-handed the complement is shown, so an included angle
				// of π/2 is displayed as 3π/2.
				if (!arc.isRightHandRule()) {
					includedAngle = AngleUV.TWO_PI.subtract(includedAngle);
				}
				
				if (getUseRealTimeDimensioning()) {
					hintText = LString.getLocalizedString("DLG_CircularArcPlugin_989_0", getFormattedAngle(includedAngle.getRadians()));
				} else {
					// Without real-time dimensioning, the radius shown is the distance from the
					// current center to the cursor, not the arc's stored radius.
					double radius = refCenter.getPoint().distance(location);
					hintText = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory",
						getFormattedMeasurement(radius),
						getFormattedAngle(includedAngle.getRadians())
					);
				}
			}
			
			return hintText;
		}
		
		public override void updateMoveLocation(int currentX, int currentY)
		{
			BlockListener listener = getListener();
			InterestArea interestArea = getCurrentInterestArea();
			
			// While the source is being picked, only selectable lines and circular arcs get a
			// rollover highlight.
			if (interestArea == PICK_SOURCE) {
				object tempObj = listener.getSceneBuilder().findBestObject(currentX, currentY);
				if (tempObj is IBlockPrimitive && listener.getContext().canSelectObject(tempObj)) {
					FigureUV figure = ((IBlockPrimitive)tempObj).getFigure();
					if (figure is LineUV || figure is CircularArcUV) {
						listener.rolloverLocation(currentX, currentY);
						setCurrentInterestArea(PICK_SOURCE);
					}
				} else {
					listener.getRolloverHelper().resetRollover();
					listener.clearInferenceHotSpot();
				}
			} else {
				base.updateMoveLocation(currentX, currentY);
				processMoveLocation(listener.getReferencePoint(currentX, currentY));
				updateDimensionPreview();
			}
			getListener().updateHint(interestArea);
		}
		
		public override void updatePrimitivePreview()
		{
			getListener().updatePreview(getPreviewDisplaySymbols(arc));
		}
		
		private HotSpotUV createCrossHair(IReferencePointUV refPoint) {
			return getListener().newHotSpotUV(null, refPoint.getPoint());
		}
		
		/// <summary>
		/// Finds the end by turning from the start angle through the included angle at the arc's
		/// radius, so it lies on the arc even when the pick did not.
		/// </summary>
		private PointUV getArcEnd()
		{
			AngleUV endAngle = arc.getIncludedAngle().add(arc.getStartAngle());
			PointUV arcEnd = arc.getCenter().getRadialPoint(endAngle, arc.getRadius());
			
			return arcEnd;
		}
		
		/// <summary>
		/// With a fixed radius the existing center is reused, so refCenter must already be set;
		/// otherwise the center is solved from refStart and the given end.
		/// </summary>
		private PointUV getCenter(PointUV arcEnd)
		{
			return (isRadiusFixed() == false) ? getCenter(refStart.getPoint(), arcEnd) : refCenter.getPoint();
		}
		
		/// <summary>
		/// The center of the tangent arc from start to end: the point on the normal at start that
		/// is as far from end as from start. With d = end - start and n the unit normal, that is
		/// start + n * |d|² / (2 n·d); an end on the tangent line (n·d = 0) gives no finite center.
		/// </summary>
		private PointUV getCenter(PointUV start, PointUV end)
		{
			LineUV normal = getNormal();
			VectorUV n = new VectorUV(normal.getStart(), normal.getEnd()).normalize();
			VectorUV d = new VectorUV(start, end);
			// For start (0,0), unit normal (0,1) and end (2,2): d·d = 8 and n·d = 2, so t = 2 and
			// the center is (0,2), which is 2 from both points.
			double t = d.dotProduct(d) / (2 * n.dotProduct(d));
			return new PointUV(start.u + n.u * t, start.v + n.v * t);
		}
		
		/// <summary>
		/// For a line, the normal is a copy of the line rotated a quarter turn about refStart; for
		/// an arc, it runs from the arc's centroid to refStart. Other figures give null, but
		/// processPrimitive accepts only these two kinds.
		/// </summary>
		private LineUV getNormal()
		{
			LineUV normal = null;
			FigureUV tangentFigure = tangentPrimitive.getFigure();
			if (tangentFigure is LineUV) {
				normal = (LineUV)tangentFigure.copy();
				normal.applyTransform(TransformUV.newRotationAboutPoint(AngleUV.HALF_PI, refStart.getPoint()));
			} else if (tangentFigure is CircularArcUV) {
				normal = new LineUV(tangentFigure.getCentroid(), refStart.getPoint());
			}
			return normal;
		}
		
		/// <summary>
		/// The radius counts as fixed only when a radius preview consort exists and reports its
		/// parameter as fixed.
		/// </summary>
		private bool isRadiusFixed()
		{
			PreviewConsort previewConsort = getPreviewConsort(ARC_RADIUS);
			return (previewConsort != null) && previewConsort.isParameterFixed();
		}
		
		/// <summary>
		/// A null center leaves the arc and refCenter unchanged. Each call creates a new center
		/// reference point and updates the direction before the arc is reshaped through refStart
		/// and the end.
		/// </summary>
		private void modifyArc(PointUV center, PointUV end)
		{
			if (center == null) {
				return;
			}
			
			refCenter = getSession().newReferencePoint(center);
			
			setPreviousQuadrantAndRightHandRule(center, end);

			arc.modifyCircularArc(center, refStart.getPoint(), end, useRightHandRule);
		}
		
		/// <summary>
		/// Keeps the center on the same side of refStart along the normal but at the typed
		/// distance: direction (0,1) from start (0,0) with radius 5 gives center (0,5).
		/// </summary>
		private void modifyParameters(Integer parameterEdited)
		{
			double origRadius = arc.getRadius();
			double curRadius = getPreviewConsort(ARC_RADIUS).getParameterValue();
			
			VectorUV unitV = new VectorUV(refStart.getPoint(), getCenter(refStart.getPoint(), refEnd.getPoint())).normalize();
			PointUV newCenter = refStart.getPoint().offset( unitV.scale(curRadius) );
			
			modifyArc(newCenter, refEnd.getPoint());
			updateArcPreview(newCenter);
			
			if (parameterEdited == ARC_RADIUS) {
				addRadiusDimension = (addRadiusDimension || (origRadius != curRadius));
				if (addRadiusDimension) {
					filterInferredConstraints(ARC_TANGENT_START_END, ARC_RADIUS);
				}
			}
		}
		
		private void processMoveLocation(IReferencePointUV refPoint)
		{
			if (getCurrentInterestArea() == PICK_END_POINT) {
				refEnd = refPoint;
				
				PointUV center = getCenter(refEnd.getPoint());
				modifyArc(center, refEnd.getPoint());
				updateArcPreview((isValidPrimitiveFigure()) ? center : null);
			}
		}

		/// <summary>
		/// The endpoint nearer the click becomes refStart, and a tie picks the start. Only when a
		/// coincident reference point is found is the primitive pushed for inference, a fresh arc
		/// created and the end-point phase entered.
		/// </summary>
		private void processPrimitive(IBlockPrimitive primitive, PointUV helperPoint)
		{
			if (primitive != null) {
				FigureUV figure = primitive.getFigure();
				if (figure is LineUV || figure is CircularArcUV) {
					tangentPrimitive = primitive;
					getListener().connectDisjointObject(tangentPrimitive, false);
					
					if (helperPoint != null) {
						BlockListener listener = getListener();
						double distToStart = helperPoint.distance(figure.getStart());
						double distToEnd = helperPoint.distance(figure.getEnd());
						refStart = (distToStart <= distToEnd) ? listener.getCoincidentReferencePoint(primitive.getReferencePoint(figure.getStart()))
						                                      : listener.getCoincidentReferencePoint(primitive.getReferencePoint(figure.getEnd()));
						if (refStart != null) {
							listener.getInferenceConsort().pushInferencePrimitive(tangentPrimitive);
							arc = new CircularArcUV();
							setCurrentInterestArea(PICK_END_POINT);
						}
					}
				}
			}
		}

		/// <summary>
		/// Direction changes only on a direct move between quadrants 1 and 4 of the angle
		/// start→center minus start→end. Passing through quadrants 2 or 3 keeps it, and nothing is
		/// updated while the sweep exceeds 170 degrees.
		/// </summary>
		private void setPreviousQuadrantAndRightHandRule(PointUV centerPt, PointUV endPt)
		{
			if ((arc != null) && System.Math.Abs(arc.getIncludedAngle().getDegrees()) > 170) {
				// return before setPQRHRA() called from GUI which will change direction if
				// we get close to the tangent point of refStart and essentially zero's
				// out the included angle.
				
			} else {
				AngleUV startToCenter = refStart.getPoint().findAngle(centerPt);
				AngleUV startToEnd = refStart.getPoint().findAngle(endPt);
				AngleUV angle = startToCenter.subtract(startToEnd);
				int quadrant = angle.getQuadrant();
				
				switch (quadrant) {
					case 1:
						if (previousQuadrant == 4) {
							useRightHandRule = true;
						}
						break;
					case 4:
						if (previousQuadrant == 1) {
							useRightHandRule = false;
						}
						break;
				}
				
				previousQuadrant = quadrant;
			}
		}
		
		/// <summary>
		/// The radius value is read before the parameter transaction is cancelled. The change
		/// transaction is closed and the tool reset whether or not a primitive was created.
		/// </summary>
		private void submitCircularArc()
		{
			Pair rp = getParamterValue(ARC_RADIUS);
			
			cancelParameterTransaction();
			
			IBlockPrimitive tempPrimitive = getSession().newCircularArcPrimitive(
					refCenter,
			        refStart,
			        refEnd,
			        useRightHandRule,
			        isDisplay(),
			        false,
					new EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null)
			);
			
			if (tempPrimitive != null) {
				if (addRadiusDimension) {
					filterInferredConstraints(ARC_TANGENT_START_END, ARC_RADIUS);
				}
				
				// Inferred constraints are filtered before they are applied, and the radius
				// dimension is added after them.
				applyInferredConstraints(tempPrimitive);
				
				if (addRadiusDimension) {
					createCircularDimension(tempPrimitive, rp, ARC_RADIUS);
				}
			}
			
			closeChangeTransaction();
			clearPreview();
			reInitialize();
		}
		
		/// <summary>
		/// A null center, passed when the arc is invalid, removes the crosshair and clears the
		/// preview. Otherwise the arc is shown with dashed radii to its start and end.
		/// </summary>
		private void updateArcPreview(PointUV center)
		{
			if (center != null) {
				updateCrossHair();
				
				Sequence displaySymbols = getPreviewDisplaySymbols(arc);
				displaySymbols.add(getPreviewDashedSymbol(new LineUV(arc.getCenter(), arc.getStart())));
				displaySymbols.add(getPreviewDashedSymbol(new LineUV(arc.getCenter(), getArcEnd())));
				
				getListener().updatePreview(displaySymbols);
				
			} else {
				if (centerPtCrosshair != null) {
					centerPtCrosshair.remove();
				}
				getListener().clearPreview();
			}
		}
		
		/// <summary>
		/// Replaces any previous crosshair with a new one at refCenter.
		/// </summary>
		private void updateCrossHair()
		{
			if (centerPtCrosshair != null) {
				centerPtCrosshair.remove();
			}
			centerPtCrosshair = createCrossHair(refCenter);
			centerPtCrosshair.setHotSpotType(1);
		}
		
	}
	
}
