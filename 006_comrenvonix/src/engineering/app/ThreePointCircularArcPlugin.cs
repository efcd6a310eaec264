/*
 * Drives interactive drawing of a circular arc from three picks: a start point, an end point that
 * fixes the chord, and a third point on the arc that sets the center. The current interest area is
 * the state machine: processPoint moves it from start to end to radius, and the third valid pick
 * calls submitCircularArc, which creates the primitive and resets to the start stage. Between
 * picks, cursor moves go through processMoveLocation, which reshapes the shared chord or arc and
 * refreshes the preview, and inferRelations snaps pick points. Typed lengths and radii arrive
 * through editPrimitive and submitPrimitive, which rebuild the chord with modifyChord or place the
 * center with modifyArc.
 */
using System;

namespace com.renvonix.engineering.app {
   /******************************************************************
    * Object Name: ThreePointCircularArcPlugin
    * Package: com.renvonix.engineering.app
    ******************************************************************/
   public sealed class ThreePointCircularArcPlugin : BlockPrimitiveDimensionPreviewPlugin {
       /// <summary>
       /// Markers drawn at the start, center and end points; each is removed before it is replaced,
       /// so at most one of each is on screen.
       /// </summary>
       private com.renvonix.ui.directX.HotSpotUV startPtCrosshair, centerPtCrosshair, endPtCrosshair;

      /// <summary>
      /// Quadrant values from AngleUV.getQuadrant that setPreviousQuadrantAndRightHandRule watches;
      /// only a direct move between these two flips the arc direction.
      /// </summary>
      private const int CIRCULARARC_FLIP_RIGHT_HAND_RULE_QUADRANT_1 = 1;
      private const int CIRCULARARC_FLIP_RIGHT_HAND_RULE_QUADRANT_4 = 4;
      /// <summary>
      /// Constraint type code compared in shouldRemoveConstraint; it is the only type that can be
      /// kept.
      /// </summary>
      private const int PERPENDICULAR_CONSTRAINT_TYPE = 16384;
      /// <summary>
      /// Smallest distance the third point may lie from the chord; anything closer is treated as
      /// collinear and rejected by isValidPrimitiveFigure.
      /// </summary>
      private const double INTERMEDIATE_POINT_THRESHOLD = 1e-06;

      /// <summary>
      /// Arc being previewed; created at the start pick with all three points equal and then
      /// reshaped in place by modifyCircularArc.
      /// </summary>
      private com.renvonix.geometry.CircularArcUV arc;
      /// <summary>
      /// Rubber-band chord from start to end, created once in the constructor and reshaped with
      /// modifyLine instead of being rebuilt.
      /// </summary>
      private com.renvonix.geometry.LineUV chord;
      /// <summary>
      /// Reference points filled in pick order; refIntermediate is the live cursor point in the
      /// radius stage, and refCenter is derived from it or from a typed radius.
      /// </summary>
      private com.renvonix.constraint.IReferencePointUV refStart;
      private com.renvonix.constraint.IReferencePointUV refEnd;
      private com.renvonix.constraint.IReferencePointUV refIntermediate;
      private com.renvonix.constraint.IReferencePointUV refCenter;
      /// <summary>
      /// Arc direction passed to modifyCircularArc and newCircularArcPrimitive; it also picks which
      /// side of the chord modifyArc puts the center on.
      /// </summary>
      private bool useRightHandRule;
      /// <summary>
      /// Quadrant seen on the last direction check; a flip needs both this and the new quadrant.
      /// </summary>
      private int previousQuadrant;
      /// <summary>
      /// Set once a typed radius differs from the arc's radius. It stays set until reInitialize or
      /// removeParameterEditBoxes clears it, and submitCircularArc then adds a radius dimension.
      /// </summary>
      private bool addRadiusDimension;

      /// <summary>
      /// Resets the pick state so the next click starts a new arc. The chord object and refCenter
      /// are kept; refCenter is overwritten before it is used again.
      /// </summary>
      public override bool reInitialize() {
         base.reInitialize();
         this.useRightHandRule = true;
         this.addRadiusDimension = false;
         this.previousQuadrant = 1;
         this.arc = null;
         this.refStart = null;
         this.refEnd = null;
         this.refIntermediate = null;
         removeCrossHairs();
         setCurrentInterestArea(BlockPrimitivePlugin.PICK_START_POINT);
         return true;
      }
      
      /// <summary>
      /// Snaps the raw pick point according to the stage. In the radius stage, once a center exists
      /// and the radius is not fixed, the point is snapped to circle inferences against the start
      /// and end points and then to alignment hints on the circle through it. In every other case
      /// the end stage tries angle snapping first, and alignment hints are used only when no angle
      /// snap happened.
      /// </summary>
      public override com.renvonix.geometry.PointUV inferRelations(/*readonly*/ com.renvonix.geometry.PointUV pickPoint, double worldThreshold, IBlockPrimitive coincidencePrimitive, com.fenvovio.jgl.Sequence alignmentHints) {
         com.renvonix.geometry.FigureUV figure = null;
         com.renvonix.utils.InterestArea currentInterestArea = getCurrentInterestArea();
         BlockInferenceConsort client_consort = getListener().getInferenceConsort();
         if (this.refIntermediate != null && this.refCenter != null && currentInterestArea == BlockPrimitivePlugin.PICK_RADIUS_POINT) {
            // A fixed radius means the typed value owns the arc, so the pick is returned
            // untouched.
            if (isRadiusFixed() == false) {
               com.renvonix.geometry.PointUV center = this.refCenter.getPoint();
               // The chord end points are passed so the inference can snap the third point
               // relative to them on the candidate circle.
               com.fenvovio.jgl.Sequence constraint_points = new com.fenvovio.jgl.Array();
               constraint_points.add(this.refStart.getPoint());
               constraint_points.add(this.refEnd.getPoint());
               client_consort.resetInferences();
               client_consort.inferConstraintsOnCircle(center, pickPoint, worldThreshold, coincidencePrimitive, constraint_points);
               com.fenvovio.jgl.Sequence inferences = client_consort.getInferences();
               if (inferences.size() > 0) {
                  // Only the first inference is used; the rest are ignored.
                  pickPoint = ((com.renvonix.engineering.client.BlockInference)inferences.at(0)).getSnapPoint();
               }
               // Hint lines are skipped when the point already coincides with another primitive,
               // so the coincidence wins.
               if (alignmentHints != null && coincidencePrimitive == null) {
                  com.renvonix.geometry.FigureUV arcCircle = new com.renvonix.geometry.CircleUV(center, center.distance(pickPoint));
                  com.renvonix.geometry.PointUV hint = client_consort.calculateHintLines(pickPoint, arcCircle, worldThreshold, alignmentHints);
                  if (hint != null) {
                     pickPoint = hint;
                  }
               }
            }
         }
         else {
            com.renvonix.geometry.PointUV angleSnapPoint = null;
            if (currentInterestArea == BlockPrimitivePlugin.PICK_END_POINT) {
               // The angle is measured from the chord start to the length-adjusted end point, so a
               // fixed length still snaps by direction.
               angleSnapPoint = getAngleInferenceConsort().getNearestAngleSnapPoint(this.chord.getStart(), getChordEndPt(pickPoint), getListener().getAngleSnapThreshold(), false);
               if (angleSnapPoint != null) {
                  pickPoint = angleSnapPoint;
               }
            }
            if (alignmentHints != null) {
               figure = ((coincidencePrimitive != null) ? coincidencePrimitive.getFigure() : null);
               // Hints are computed against the touched primitive's figure, or against nothing
               // when there is none.
               com.renvonix.geometry.PointUV hintPoint = client_consort.calculateHintLines(getChordEndPt(pickPoint), figure, worldThreshold, alignmentHints);
               // An angle snap takes priority over an alignment hint.
               if (angleSnapPoint == null && hintPoint != null) {
                  pickPoint = hintPoint;
               }
            }
         }
         return pickPoint;
      }
      
      public override string getDefaultCursorID() {
         // The construction cursor is shown when the arc is not a display primitive.
         return (!isDisplay()) ? "CONSTRUCTION_CIRCULARARC_CURSOR" : "CIRCULARARC_CURSOR";
      }
      
      /// <summary>
      /// Previews a point that was entered rather than clicked, through the same path as a mouse
      /// move.
      /// </summary>
      public override void previewSelectedPoint(/*readonly*/ com.renvonix.geometry.PointUV selectedPoint) {
         processMoveLocation(getSession().newReferencePoint(selectedPoint));
      }
      
      /// <summary>
      /// Accepts an entered point exactly like a click that has no figure under it.
      /// </summary>
      public override void setSelectedPoint(/*readonly*/ com.renvonix.geometry.PointUV selectedPoint) {
         processPoint(getSession().newReferencePoint(selectedPoint), false);
      }
      
      /// <summary>
      /// Horizontal and vertical constraints are refused only while the chord length is fixed,
      /// since a fixed length plus an axis lock would over-constrain the end point.
      /// </summary>
      public override bool canApplyHorzVertConstraints() {
         bool toReturn = true;
         com.renvonix.utils.InterestArea currentInterestArea = getCurrentInterestArea();
         if (currentInterestArea == BlockPrimitivePlugin.PICK_END_POINT) {
            toReturn = isLengthFixed() == false;
         }
         return toReturn;
      }
      
      /// <summary>
      /// Applies a value typed into an edit box. In the end stage the chord gets the typed length
      /// at its current angle. In the radius stage the center is recomputed, and a radius too short
      /// for the chord unfixes the parameters and shows an error instead of passing the edit to the
      /// base class.
      /// </summary>
      public override void editPrimitive(java.lang.Integer parameterEdited) {
         com.renvonix.utils.InterestArea currentInterestArea = getCurrentInterestArea();
         if (currentInterestArea == BlockPrimitivePlugin.PICK_END_POINT) {
            modifyChord();
            base.editPrimitive(parameterEdited);
         }
         else if (currentInterestArea == BlockPrimitivePlugin.PICK_RADIUS_POINT) {
            bool modified_ok = modifyArc(parameterEdited);
            if (modified_ok) {
               base.editPrimitive(parameterEdited);
            }
            else {
               unfixParameters();
               com.renvonix.ui.FlatMessageBox.show(((com.renvonix.engineering.ui.MeasurementEdit)getEditBoxesMap().get(BlockPrimitiveDimensionPreviewPlugin.ARC_RADIUS)).getForm(), com.renvonix.executive.locale.LString.getLocalizedString("DLG_ThreePointCircularArcPlugin_Invalid_Radius"));
            }
         }
      }
      
      /// <summary>
      /// Returns the chord while the end is picked and the arc while the third point is picked, and
      /// null in the start stage.
      /// </summary>
      public override com.renvonix.geometry.FigureUV getPreviewPrimitiveFigure() {
         com.renvonix.utils.InterestArea currentInterestArea = getCurrentInterestArea();
         com.renvonix.geometry.FigureUV toReturn;
         if (currentInterestArea == BlockPrimitivePlugin.PICK_END_POINT) {
            toReturn = this.chord;
         }
         else if (currentInterestArea == BlockPrimitivePlugin.PICK_RADIUS_POINT) {
            toReturn = this.arc;
         }
         else {
            toReturn = null;
         }
         return toReturn;
      }
      
      /// <summary>
      /// Registers under the action name and sets up the angle snap axes that inferRelations uses
      /// in the end stage.
      /// </summary>
      public override void initialize(BlockListener listener) {
         base.initialize(listener, "ACTION_CircularArcPlugin");
         getAngleInferenceConsort().setupAngularSnapAxes();
      }
      
      /// <summary>
      /// Registers one localized hint per stage, then re-enters the start stage so the first hint
      /// shows.
      /// </summary>
      public override void initHints() {
         base.initHints();
         BlockListener listener = getListener();
         listener.addHintString(BlockPrimitivePlugin.PICK_START_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ThreePointCircularArcPlugin_1"));
         listener.addHintString(BlockPrimitivePlugin.PICK_END_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ThreePointCircularArcPlugin_2"));
         listener.addHintString(BlockPrimitivePlugin.PICK_RADIUS_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ThreePointCircularArcPlugin_3"));
         setCurrentInterestArea(BlockPrimitivePlugin.PICK_START_POINT);
      }
      
      /// <summary>
      /// Only the radius stage is checked. The radius must be finite, because near-collinear points
      /// give a huge or undefined center. The third point must also lie more than
      /// INTERMEDIATE_POINT_THRESHOLD from the chord. Other stages are always valid.
      /// </summary>
      public override bool isValidPrimitiveFigure() {
         bool toReturn = true;
         com.renvonix.utils.InterestArea currentInterestArea = getCurrentInterestArea();
         if (currentInterestArea == BlockPrimitivePlugin.PICK_RADIUS_POINT) {
            double arcRadius = this.arc.getRadius();
            // the radius must be a finite number
            toReturn = (double.IsInfinity(arcRadius) || double.IsNaN(arcRadius)) == false;
            if (this.refIntermediate != null) {
               toReturn = toReturn && Math.Abs(this.refIntermediate.getPoint().distance(this.chord)) > INTERMEDIATE_POINT_THRESHOLD;
            }
         }
         return toReturn;
      }
      
      /// <summary>
      /// Records a click and advances the stage. Start stores the point, seeds a zero-size arc and
      /// marks it. End stores the point, snapping it onto the chord end when the length is fixed,
      /// and marks it. The third click submits the arc if the figure is valid and otherwise shows
      /// the invalid-radius message without changing stage.
      /// </summary>
      public override void processPoint(/*readonly*/ com.renvonix.constraint.IReferencePointUV refPoint, bool isFigureAtPoint) {
         com.renvonix.utils.InterestArea currentInterestArea = getCurrentInterestArea();
         if (currentInterestArea == BlockPrimitivePlugin.PICK_START_POINT) {
            this.refStart = refPoint;
            com.renvonix.geometry.PointUV startUVPt = this.refStart.getPoint();
            // All three arc points start at the start pick; later moves reshape this arc in place.
            this.arc = new com.renvonix.geometry.CircularArcUV(startUVPt, startUVPt, startUVPt, 
               true);
            if (this.startPtCrosshair != null) {
               this.startPtCrosshair.remove();
            }
            this.startPtCrosshair = createCrossHair(refPoint);
            this.startPtCrosshair.setHotSpotType(1);
            setCurrentInterestArea(BlockPrimitivePlugin.PICK_END_POINT);
         }
         else if (currentInterestArea == BlockPrimitivePlugin.PICK_END_POINT) {
            this.refEnd = refPoint;
            if (isLengthFixed()) {
                    // With a fixed length the clicked point may lie off the chord, so it is moved
                    // onto the already sized chord end.
                    getSession().setReferencePoint(this.refEnd, this.chord.getEnd());
            }
            if (this.endPtCrosshair != null) {
               this.endPtCrosshair.remove();
            }
            this.endPtCrosshair = createCrossHair(this.refEnd);
            this.endPtCrosshair.setHotSpotType(1);
            setCurrentInterestArea(BlockPrimitivePlugin.PICK_RADIUS_POINT);
         }
         else if (isValidPrimitiveFigure() == false) {
            com.renvonix.ui.FlatMessageBox.show(((com.renvonix.engineering.ui.MeasurementEdit)getEditBoxesMap().get(BlockPrimitiveDimensionPreviewPlugin.ARC_RADIUS)).getForm(), com.renvonix.executive.locale.LString.getLocalizedString("DLG_ThreePointCircularArcPlugin_Invalid_Radius"));
         }
         else {
            if (this.refIntermediate != null) {
               // The direction is re-checked against the final third point before the arc is
               // created.
               setPreviousQuadrantAndRightHandRule();
            }
            submitCircularArc();
            // submitCircularArc has already called reInitialize; this call re-runs the stage
            // change so edit boxes, pick mode and hint match the start stage.
            setCurrentInterestArea(BlockPrimitivePlugin.PICK_START_POINT);
         }
      }
      /// <summary>
      /// Removes and forgets each marker so later stages create fresh ones.
      /// </summary>
      public override void removeCrossHairs() {
         if (this.startPtCrosshair != null) {
            startPtCrosshair.remove();
            startPtCrosshair = null;
         }
         if (this.centerPtCrosshair != null) {
            centerPtCrosshair.remove();
            centerPtCrosshair = null;
         }
         if (this.endPtCrosshair != null) {
            endPtCrosshair.remove();
            endPtCrosshair = null;
         }
      }
      
      /// <summary>
      /// Clearing the flag here also means any stage change with real-time dimensioning drops a
      /// pending radius dimension.
      /// </summary>
      public override void removeParameterEditBoxes() {
         addRadiusDimension = false;
         base.removeParameterEditBoxes();
      }
      
      /// <summary>
      /// Each stage change rebuilds the edit boxes when real-time dimensioning is on, turns
      /// pick-start mode on only in the start stage, and updates the hint.
      /// </summary>
      public override void setCurrentInterestArea(com.renvonix.utils.InterestArea currentInterestArea) {
         base.setCurrentInterestArea(currentInterestArea);
         if (getUseRealTimeDimensioning())
            setupParameterEditBoxes();
         setPickStartMode(currentInterestArea == BlockPrimitivePlugin.PICK_START_POINT);
         getListener().updateHint(currentInterestArea);
      }
      
      /// <summary>
      /// Old boxes are always removed first. The end stage gets a length box, the radius stage a
      /// radius box, and the start stage none.
      /// </summary>
      public override void setupParameterEditBoxes() {
         com.renvonix.utils.InterestArea currentInterestArea = getCurrentInterestArea();
         removeParameterEditBoxes();
         if (currentInterestArea == BlockPrimitivePlugin.PICK_END_POINT) {
            prepareParameterEditBoxes(
               new java.lang.Integer[] {BlockPrimitiveDimensionPreviewPlugin.LINE_LENGTH});
         }
         else if (currentInterestArea == BlockPrimitivePlugin.PICK_RADIUS_POINT) {
            prepareParameterEditBoxes(
               new java.lang.Integer[] {BlockPrimitiveDimensionPreviewPlugin.ARC_RADIUS});
         }
      }

      /// <summary>
      /// Decides which inferred constraints are dropped. Everything is removed except a constraint
      /// of PERPENDICULAR_CONSTRAINT_TYPE whose source figure is a line perpendicular to the
      /// current chord.
      /// </summary>
      public override bool shouldRemoveConstraint(com.renvonix.engineering.client.BlockInference blockInference) {
         bool toReturn;
         if (blockInference.getConstraintType() == PERPENDICULAR_CONSTRAINT_TYPE) {
            IBlockPrimitive sourcePrimitive = blockInference.getSourcePrimitive();
            com.renvonix.geometry.FigureUV figure = sourcePrimitive.getFigure();
            if (figure is com.renvonix.geometry.LineUV && ((com.renvonix.geometry.LineUV) figure).isPerpendicular(this.chord)) {
               toReturn = false;
            }
            else {
               toReturn = true;
            }
         }
         else {
            toReturn = true;
         }
         return toReturn;
      }
      
      /// <summary>
      /// Commits a typed value with Enter. In the end stage it fixes the chord and moves on to the
      /// radius stage. In the radius stage it places the center from the typed radius and creates
      /// the arc, or unfixes the parameters and shows the error when the radius is shorter than
      /// half the chord.
      /// </summary>
      public override void submitPrimitive(java.lang.Integer parameterEdited) {
         com.renvonix.utils.InterestArea currentInterestArea = getCurrentInterestArea();
         if (currentInterestArea == BlockPrimitivePlugin.PICK_END_POINT) {
            modifyChord();
            base.submitPrimitive(parameterEdited);
            setCurrentInterestArea(BlockPrimitivePlugin.PICK_RADIUS_POINT);
         }
         else if (currentInterestArea == BlockPrimitivePlugin.PICK_RADIUS_POINT) {
            bool mod_ok = modifyArc(parameterEdited);
            if (mod_ok) {
               base.submitPrimitive(parameterEdited);
               submitCircularArc();
            }
            else {
               unfixParameters();
               com.renvonix.ui.FlatMessageBox.show(((com.renvonix.engineering.ui.MeasurementEdit) getEditBoxesMap().get(BlockPrimitiveDimensionPreviewPlugin.ARC_RADIUS)).getForm(), com.renvonix.executive.locale.LString.getLocalizedString("DLG_ThreePointCircularArcPlugin_Invalid_Radius"));
            }
         }
      }
      
      /// <summary>
      /// In the end stage only the angle is shown when edit boxes already show the length;
      /// otherwise length and angle are shown. In the radius stage, without edit boxes, the
      /// distance from the center to the cursor is shown. Otherwise the hint is null.
      /// </summary>
      public override string updateCursorHint(/*readonly*/ com.renvonix.geometry.PointUV location) {
         string hint = null;
         com.renvonix.utils.InterestArea currentInterestArea = getCurrentInterestArea();
         bool realTimeEditBox = getUseRealTimeDimensioning();
         if (currentInterestArea == BlockPrimitivePlugin.PICK_END_POINT) {
            if (realTimeEditBox) { 
               hint = com.renvonix.executive.locale.LString.getLocalizedString("DLG_CircularArcPlugin_989_0", 
                  getFormattedAngle(this.chord.getAngle().getRadians()));
            }
            else {
               hint = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LinePlugin", 
                  getFormattedMeasurement(this.chord.getLength()), getFormattedAngle(this.chord.getAngle().getRadians()));
            }
         }
         else if (this.refCenter != null && (! realTimeEditBox) && currentInterestArea == BlockPrimitivePlugin.PICK_RADIUS_POINT) {
            hint = com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_X", 
               getFormattedMeasurement(this.refCenter.getPoint().distance(location)));
         }
         return hint;
      }
      
      /// <summary>
      /// The base class handles the move first; then the preview is reshaped and the dimension
      /// preview follows the new shape.
      /// </summary>
      public override void updateMoveLocation(int currentX, int currentY) {
         base.updateMoveLocation(currentX, currentY);
         processMoveLocation(getListener().getReferencePoint(currentX, currentY));
         updateDimensionPreview();
      }
      
      public override void updatePrimitivePreview() {
         getListener().updatePreview(getPreviewDisplaySymbols(arc));
      }
      
      /// <summary>
      /// The marker is placed at the point's position at creation time, so it must be recreated
      /// when the point moves.
      /// </summary>
      private com.renvonix.ui.directX.HotSpotUV createCrossHair(/*readonly*/ com.renvonix.constraint.IReferencePointUV refPoint) {
         return getListener().newHotSpotUV(null, refPoint.getPoint());
      }

      /*
       * x1(y2-y3) - y1(x2-x3) + (x2y3-x3y2)
       */
      private com.renvonix.geometry.PointUV getCenter(com.renvonix.geometry.PointUV p1, com.renvonix.geometry.PointUV p2, com.renvonix.geometry.PointUV p3) {
         //For three points P1(x1,y1), P2(x2,y2), P3(x3,y3), the equation of the circle through these points is given by the values of D, E and F that solve:
         //x2+y2+Dx+Ey+F=0
         double x1 = p1.u;
         // Solves x²+y²+Dx+Ey+F=0 by Cramer's rule; denom is the determinant of the rows (x, y,
         // 1), which is zero exactly when the points are collinear. Example: (2,1), (1,2), (0,1)
         // give denom 2, Dnum -4 and Enum -4, so the center is (1,1).
         double y1 = p1.v;
         double x2 = p2.u;
         double y2 = p2.v;
         double x3 = p3.u;
         double y3 = p3.v;
         double x1s_plus_y1s = x1 * x1 + y1 * y1;
         double x2s_plus_y2s = x2 * x2 + y2 * y2;
         double x3s_plus_y3s = x3 * x3 + y3 * y3;
         double denom = x1 * (y2 - y3) - y1 * (x2 - x3) + 1.0 * (x2 * y3 - x3 * y2);
         // Only an exact zero returns null; near-collinear points return a far center that
         // isValidPrimitiveFigure later rejects.
         if (denom == 0.0) {
            return null;
         }
         double Dnum = -1.0 * (x1s_plus_y1s * (y2 - y3) - y1 * (x2s_plus_y2s - x3s_plus_y3s) + 1.0 * (x2s_plus_y2s * y3 - x3s_plus_y3s * y2));
         double Enum = x1s_plus_y1s * (x2 - x3) - x1 * (x2s_plus_y2s - x3s_plus_y3s) + 1.0 * (x2s_plus_y2s * x3 - x3s_plus_y3s * x2);
         // The center is (-D/2, -E/2), with D = Dnum/denom and E = Enum/denom.
         double u = (-1.0 * Dnum / (2.0 * denom));
         double v = (-1.0 * Enum / (2.0 * denom));
         return new com.renvonix.geometry.PointUV(u, v);
      }

      /// <summary>
      /// With a fixed length the end point is placed along the direction toward the pick, at the
      /// chord's current length. Example: start (0,0), length 5, pick (3,3) gives 45 degrees and an
      /// end near (3.536, 3.536). Without a fixed length the pick is the end point.
      /// </summary>
      private com.renvonix.geometry.PointUV getChordEndPt(/*readonly*/ com.renvonix.geometry.PointUV pickPoint) {
         com.renvonix.geometry.PointUV toReturn;
         if (isLengthFixed()) {
            com.renvonix.geometry.PointUV chordStartPt = this.refStart.getPoint();
            double chordLength = this.chord.getLength();
            com.renvonix.geometry.AngleUV chordAngle = chordStartPt.findAngle(pickPoint);
            toReturn = new com.renvonix.geometry.PointUV(chordStartPt.u + chordLength * Math.Cos(chordAngle.getRadians()), chordStartPt.v + chordLength * Math.Sin(chordAngle.getRadians()));
         }
         else {
            toReturn = pickPoint;
         }
         return toReturn;
      }

      /// <summary>
      /// False when no radius edit box exists, as in stages other than the radius stage.
      /// </summary>
      private bool isRadiusFixed() {
         BlockPrimitiveDimensionPreviewPlugin.PreviewConsort consort = getPreviewConsort(BlockPrimitiveDimensionPreviewPlugin.ARC_RADIUS);
         return consort != null && consort.isParameterFixed();
      }
      
      private bool isLengthFixed() {
         BlockPrimitiveDimensionPreviewPlugin.PreviewConsort consort = getPreviewConsort(BlockPrimitiveDimensionPreviewPlugin.LINE_LENGTH);
         return consort != null && consort.isParameterFixed();
      }
      
      /// <summary>
      /// Resizes the chord from the start point to the typed length without changing its angle, and
      /// re-creates refEnd at the new chord end so later stages use it.
      /// </summary>
      private void modifyChord() {
         double chordLength = getPreviewConsort(BlockPrimitiveDimensionPreviewPlugin.LINE_LENGTH).getParameterValue();
         this.chord.modifyLine(this.refStart.getPoint(), 
                               chordLength, 
                               this.chord.getAngle());
         this.refEnd = getSession().newReferencePoint(this.chord.getEnd());
         updateArcPreview(null);
      }
      
      /// <summary>
      /// Places the center on the chord's perpendicular bisector at distance sqrt(r² − (L/2)²) from
      /// the midpoint, on the side given by useRightHandRule. Example: start (0,0), end (4,0), r
      /// 2.5 gives L 4, offset 1.5, and center (2,1.5) with the rule on or (2,−1.5) with it off.
      /// Returns false when the radius is shorter than half the chord beyond UV_EPSILON.
      /// </summary>
      private bool modifyArc(java.lang.Integer parameterEdited) {
         double arcRadius = getPreviewConsort(BlockPrimitiveDimensionPreviewPlugin.ARC_RADIUS).getParameterValue();
         /*
          * http://www.mathopenref.com/constcirclecenter.html
          */
         com.renvonix.geometry.PointUV startUVPt = this.refStart.getPoint();
         com.renvonix.geometry.PointUV endUVPt = this.refEnd.getPoint();
         double dx_start_end = startUVPt.u - endUVPt.u;
         double dy_start_end = startUVPt.v - endUVPt.v;

         double start_end_length = startUVPt.distance(endUVPt);
         com.renvonix.geometry.PointUV startEndMidPt = startUVPt.midPoint(endUVPt);
         double arc_radius_squared_minus_half_length_squared = (arcRadius * arcRadius) - ((start_end_length / 2.0) * (start_end_length / 2.0));
         /*
          * the radius is not greater than the length / 2
          */
         if (arc_radius_squared_minus_half_length_squared + com.renvonix.geometry.VectorUV.UV_EPSILON < 0.0) {
            return false;
         }
         double sqrt_r2_minus_l2_over_2 = Math.Sqrt(arc_radius_squared_minus_half_length_squared);
         com.renvonix.geometry.PointUV arcCenter = useRightHandRule ? 
            new com.renvonix.geometry.PointUV(startEndMidPt.u + sqrt_r2_minus_l2_over_2 * dy_start_end / start_end_length, startEndMidPt.v + sqrt_r2_minus_l2_over_2 * -dx_start_end / start_end_length) : 
            new com.renvonix.geometry.PointUV(startEndMidPt.u - sqrt_r2_minus_l2_over_2 * dy_start_end / start_end_length, startEndMidPt.v - sqrt_r2_minus_l2_over_2 * -dx_start_end / start_end_length);

         // Only a radius edit that actually changes the arc's radius asks for a dimension; the
         // flag then stays on for later edits.
         if (parameterEdited == BlockPrimitiveDimensionPreviewPlugin.ARC_RADIUS) {
            this.addRadiusDimension = addRadiusDimension || (this.arc.getRadius() != arcRadius);
            if (addRadiusDimension) {
               // Leaves only the radius-related inferred constraints so they do not clash with the
               // dimension that will be added.
               filterInferredConstraints(
                  BlockPrimitiveDimensionPreviewPlugin.ARC_START_END_RADIUS, 
                  BlockPrimitiveDimensionPreviewPlugin.ARC_RADIUS);
            }
         }

         refCenter = getSession().newReferencePoint(arcCenter);
         this.arc.modifyCircularArc(refCenter.getPoint(),
                                    this.refStart.getPoint(),
                                    this.refEnd.getPoint(),
                                    this.useRightHandRule);
         updateCrossHair();
         updateArcPreview(refCenter.getPoint());
         return true;
      }

      /// <summary>
      /// Reshapes the preview for the cursor point. In the end stage it redraws the chord, keeping
      /// refEnd at the chord end when the length is fixed. In the radius stage, unless the radius
      /// is fixed, the cursor becomes the third point, the center is solved from all three, and the
      /// direction and arc are updated; collinear points leave the arc as it was and clear the
      /// preview.
      /// </summary>
      private void processMoveLocation(/*readonly*/ com.renvonix.constraint.IReferencePointUV refPoint) {
         com.renvonix.geometry.PointUV center = null;
         com.renvonix.utils.InterestArea smart_current_interest_area = getCurrentInterestArea();
         if (smart_current_interest_area == BlockPrimitivePlugin.PICK_END_POINT) {
            this.chord.modifyLine(this.refStart.getPoint(), getChordEndPt(refPoint.getPoint()));
            this.refEnd = !isLengthFixed() ? refPoint :
               getSession().newReferencePoint(this.chord.getEnd());
            updateArcPreview(null);
         }
         else if (smart_current_interest_area == BlockPrimitivePlugin.PICK_RADIUS_POINT && isRadiusFixed() == 
                  false) {
            this.refIntermediate = refPoint;
            center = getCenter(this.refStart.getPoint(), this.refIntermediate.getPoint(), this.refEnd.getPoint());
            if (center != null) { // its possible the rad_start_pt/rad_end_pt/p2 is collinear and the center is null
               this.refCenter = getSession().newReferencePoint(center);
               setPreviousQuadrantAndRightHandRule();
               this.arc.modifyCircularArc(this.refCenter.getPoint(),
                                          this.refStart.getPoint(),
                                          this.refEnd.getPoint(),
                                          this.useRightHandRule);
               updateCrossHair();
            }
            updateArcPreview(center);
         }
         getListener().updateHint(smart_current_interest_area);
      }
      
      /// <summary>
      /// Tracks which side of the start-end line the third point is on. It takes the angle from the
      /// center to the end minus the angle from the center to the third point. The direction flips
      /// only when that difference moves directly between quadrants 1 and 4: 4 to 1 sets the
      /// right-hand rule and 1 to 4 clears it, while moves through other quadrants keep the current
      /// setting.
      /// </summary>
      private void setPreviousQuadrantAndRightHandRule() {
         com.renvonix.geometry.AngleUV start_center_end_angle = this.refCenter.getPoint().findAngle(this.refEnd.getPoint());
         com.renvonix.geometry.AngleUV start_center_intermediate_angle = 
            this.refCenter.getPoint().findAngle(this.refIntermediate.getPoint());
         com.renvonix.geometry.AngleUV difference_angle = 
            start_center_end_angle.subtract(start_center_intermediate_angle);
         int currentQuadrant = difference_angle.getQuadrant();
         switch (currentQuadrant)
         {
            case CIRCULARARC_FLIP_RIGHT_HAND_RULE_QUADRANT_1:

               if (this.previousQuadrant == 
                     CIRCULARARC_FLIP_RIGHT_HAND_RULE_QUADRANT_4) {
                  this.useRightHandRule = true;
               }
               break;

            case CIRCULARARC_FLIP_RIGHT_HAND_RULE_QUADRANT_4:

               if (this.previousQuadrant ==
                     CIRCULARARC_FLIP_RIGHT_HAND_RULE_QUADRANT_1) {
                  this.useRightHandRule = false;
               }
               break;
         } 
         this.previousQuadrant = currentQuadrant;
      }

      /// <summary>
      /// Creates the arc primitive from the center, start and end points and the current direction.
      /// The typed radius is read before the parameter transaction is cancelled. If the primitive
      /// was added, the inferred constraints are filtered when a radius dimension is due, then
      /// applied, and the dimension is created. The change transaction is then closed, the preview
      /// cleared and the tool reset.
      /// </summary>
      private void submitCircularArc() {
         java.lang.Integer parameterEdited = ARC_RADIUS;
         com.fenvovio.jgl.Pair parameterValue = getParamterValue(parameterEdited);
         cancelParameterTransaction();
         IBlockDefinitionSession session = getSession();
         EntityHeaderProperties propLayer = new EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null);
         IBlockPrimitive addedCircularArc =
            session.newCircularArcPrimitive(
               refCenter, refStart, refEnd, 
               useRightHandRule, isDisplay(), false, propLayer);
         if (addedCircularArc != null) {
            if (addRadiusDimension) {
               filterInferredConstraints(BlockPrimitiveDimensionPreviewPlugin.ARC_START_END_RADIUS, 
                  BlockPrimitiveDimensionPreviewPlugin.ARC_RADIUS);
            }
            applyInferredConstraints(addedCircularArc);

            /*
             * apply the dimension if there is one
             */
            if (addRadiusDimension) { 
               createCircularDimension(addedCircularArc, parameterValue, parameterEdited);
            }
         }
         closeChangeTransaction();
         clearPreview();
         reInitialize();
      }
      
      /// <summary>
      /// Only the end and radius stages draw. The end stage draws the chord dashed. The radius
      /// stage draws the arc when a center was found and otherwise clears the preview, as for
      /// collinear points.
      /// </summary>
      private void updateArcPreview(com.renvonix.geometry.PointUV center) {
         com.renvonix.utils.InterestArea currentInterestArea = getCurrentInterestArea();
         if ((currentInterestArea == BlockPrimitivePlugin.PICK_END_POINT) || (currentInterestArea == BlockPrimitivePlugin.PICK_RADIUS_POINT)) {
            com.fenvovio.jgl.Sequence dsymbols =  null;
            if (currentInterestArea == BlockPrimitivePlugin.PICK_END_POINT) {
               dsymbols = new com.fenvovio.jgl.Array(1, getPreviewDashedSymbol(this.chord));
            }
            else if (center != null) {
               dsymbols = getPreviewDisplaySymbols(this.arc);
            }
            if (dsymbols != null) {
               getListener().updatePreview(dsymbols);
            }
            else {
               getListener().clearPreview();
            }
         }
      }
      
      /// <summary>
      /// removes the cross hair and creates another .. updates the cross hair
      /// </summary>
      private void updateCrossHair() {
         if (this.centerPtCrosshair != null) {
            this.centerPtCrosshair.remove();
         }
         this.centerPtCrosshair = createCrossHair(this.refCenter);
         this.centerPtCrosshair.setHotSpotType(1);
      }
      
      /// <summary>
      /// The chord is built here, once, because every later stage reshapes it with modifyLine
      /// instead of replacing it.
      /// </summary>
      public ThreePointCircularArcPlugin() : base() {
         this.chord = new com.renvonix.geometry.LineUV();
         this.useRightHandRule = true;
         this.previousQuadrant = 1;
         this.addRadiusDimension = false;
      }
   }; // ThreePointCircularArcPlugin
  }
