/*
 * Lets the user build a B-spline by clicking control points, with a trailing preview point that
 * follows the cursor. previewPoint keeps that unconfirmed point at the end of controlPoints,
 * processPoint confirms it and sets nCurrentControlPoints, and submitSpline trims anything past
 * that count before the base class commits the spline. inferRelations and getBestPickPoint snap
 * the cursor to inferred constraints, existing control points or a continuity hint derived from
 * the first two control points. updatePreview draws the control points, the dashed control polygon
 * and that hint. onEscape (when a spline exists) and terminate both go through submitSpline, so
 * only confirmed points are committed.
 */
using System;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.ui;
using com.ms.com;
using com.renvonix.admin;
using com.renvonix.ui.directX;
using com.renvonix.constraint;
using com.renvonix.executive.locale;
using com.renvonix.engineering.client;

namespace com.renvonix.engineering.app
{
    public sealed class ControlPointBSplinePlugin : BSplinePlugin
    {
        /// <summary>
        /// Constraint type for which inferRelations attaches a help point to the inference;
        /// compared with BlockInference.getConstraintType().
        /// </summary>
        private const int MIDPOINT_CONSTRAINT_TYPE = 256;

        /// <summary>
        /// Count of confirmed control points at the front of controlPoints; any entry beyond it is
        /// the unconfirmed preview point that previewPoint replaces and submitSpline discards.
        /// Reset to zero by reInitialize and terminate.
        /// </summary>
        private int nCurrentControlPoints;

        public ControlPointBSplinePlugin()
        {
        }

        /// <summary>
        /// With a spline in progress, Escape switches to COMMIT_SPLINE and commits the confirmed
        /// points instead of handing the key to the base class.
        /// </summary>
        public override void onEscape()
        {
            if (this.spline != null)
            {
                setCurrentInterestArea(COMMIT_SPLINE);
                submitSpline();
            }
            else
            {
                base.onEscape();
            }
        }

        /// <summary>
        /// Clears the confirmed count after the base reset and reports success whatever the base
        /// call returned.
        /// </summary>
        public override bool reInitialize()
        {
            base.reInitialize();

            nCurrentControlPoints = 0;

            return true;
        }

        public override String getDefaultCursorID()
        {
            return (!isDisplay()) ? "CONSTRUCTION_SPLINE_CURSOR" : "SPLINE_CURSOR";
        }

        /// <summary>
        /// Snaps the pick point to a constraint inferred against the confirmed control points,
        /// falling back to alignment hint lines and finally to the unchanged pick point.
        /// </summary>
        public override PointUV inferRelations(PointUV pickPoint, double worldThreshold, IBlockPrimitive coincidencePrimitive, Sequence alignmentHints)
        {
            BlockInferenceConsort consort = this.getListener().getInferenceConsort();
            int upperBound;
            if (getCurrentInterestArea() == BlockPrimitivePlugin.PICK_NEXT_POINT ||
                getCurrentInterestArea() == COMMIT_SPLINE)
            {
                consort.resetInferences();
                // Committing considers one point fewer; with 4 confirmed points, inference uses 4
                // while picking and 3 in COMMIT_SPLINE.
                upperBound = (getCurrentInterestArea() != COMMIT_SPLINE) ? nCurrentControlPoints : nCurrentControlPoints - 1;
                consort.inferConstraintsOnBSpline(upperBound, controlPoints, pickPoint, getDegree(), worldThreshold, coincidencePrimitive);
                Sequence inferences = consort.getInferences();
                PointUV result = null;
                ForwardIterator inference = inferences.start();
                // The loop never stops early, so the last qualifying inference decides result. A
                // snap point within twice the threshold of the pick point qualifies; a distant one
                // qualifies only when upperBound is 1.
                while (!inference.atEnd())
                {
                    BlockInference blockInference = ((BlockInference)inference.nextElement());
                    if (!blockInference.getSnapPoint().equals(pickPoint, 2.0 * worldThreshold) ||
                        upperBound == 1)
                    {
                        // Midpoint inferences get a help point: the first control point for
                        // distant snaps, the snap point itself for near ones.
                        if (blockInference.getConstraintType() == MIDPOINT_CONSTRAINT_TYPE)
                            blockInference.setHelpPoint((PointUV)controlPoints.at(0));
                        if (upperBound == 1)
                            result = blockInference.getSnapPoint();
                    }
                    else
                    {
                        result = blockInference.getSnapPoint();
                        if (blockInference.getConstraintType() == MIDPOINT_CONSTRAINT_TYPE)
                            blockInference.setHelpPoint(result);
                    }
                }
                if (result != null)
                {
                    return result;
                }

                // No inference won, so try hint lines, passing the coincident primitive's figure
                // when there is one.
                FigureUV coordFigure = null;
                if (alignmentHints != null)
                {
                    if (coincidencePrimitive != null)
                        coordFigure = coincidencePrimitive.getFigure();
                    result = consort.calculateHintLines(pickPoint, coordFigure, worldThreshold, upperBound, controlPoints, alignmentHints);

                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            else
            {
                // Outside point picking only hint lines are tried, with no figure and no control
                // points.
                if (alignmentHints != null)
                {
                    PointUV result = consort.calculateHintLines(pickPoint, null, worldThreshold, alignmentHints);
                    if (result != null)
                        return result;
                }
            }
            return pickPoint;
        }

        /// <summary>
        /// Only adjusts points the inference consort has not already claimed. It tries, in order,
        /// an existing control point, the continuity hint point and the projection onto the
        /// continuity hint line, switching to the nearest cursor on the first match.
        /// </summary>
        public override IReferencePointUV getBestPickPoint(IReferencePointUV refPoint)
        {
            ControlPointBSplinePlugin this0 = this;

            PointUV point = refPoint.getPoint();

            double worldThreshold = this.getListener().getPickThreshold();
            if (!this.getListener().getInferenceConsort().isInferencedPoint(point, worldThreshold, null))
            {
                // Skips the last entry, where previewPoint keeps the point that follows the
                // cursor.
                for (int i = 0; i < this.controlPoints.size() - 1; i++)
                {
                    PointUV controlPoint = (PointUV)this.controlPoints.at(i);
                    if (point.equals(controlPoint, worldThreshold))
                    {
                        this.getListener().setDesiredCursorId("NEAREST_CURSOR");
                        return this.getListener().getSession().newReferencePoint(controlPoint);
                    }
                }
                PointUV hintPoint = this0.getContinuityHintPoint();
                if (point.equals(hintPoint, worldThreshold))
                {
                    this.getListener().setDesiredCursorId("NEAREST_CURSOR");
                    return this.getListener().getSession().newReferencePoint(hintPoint);
                }
                LineUV hintLine = this0.getContinuityHintLine();
                if (hintLine != null)
                {
                    // Projecting onto the hint line lets a pick anywhere near the line snap onto
                    // it, not only at the hint point.
                    PointUV projPoint = hintLine.getProjection(point);
                    if (point.equals(projPoint, worldThreshold))
                    {
                        this.getListener().setDesiredCursorId("NEAREST_CURSOR");
                        return this.getListener().getSession().newReferencePoint(projPoint);
                    }
                }
            }

            return refPoint;
        }

        public override void initHints()
        {
            base.initHints();
            getListener().addHintString(ControlPointBSplinePlugin.PICK_NEXT_POINT, LString.getLocalizedString("DLG_BSplinePlugin_Control_NextPoint"));
        }

        /// <summary>
        /// Keeps the last entry of controlPoints in step with the cursor. Example: confirmed [A,B]
        /// with nCurrentControlPoints 2; previewing C appends it, giving [A,B,C]; previewing D pops
        /// C and pushes D; previewing B pops the trailing point, then also pops the confirmed B
        /// because it equals the point, and pushes B back, leaving [A,B] with no trailing point. A
        /// list shorter than the confirmed count is left alone.
        /// </summary>
        public override void previewPoint(PointUV point)
        {
            InterestArea currentInterestArea = this.getCurrentInterestArea();
            if (currentInterestArea == PICK_FIRST_POINT ||
                currentInterestArea == PICK_NEXT_POINT)
            {
                // The first preview seeds the list; with nCurrentControlPoints still 0, the next
                // different point replaces it rather than adding to it.
                if (controlPoints.isEmpty())
                    this.controlPoints.add(point);
                else if (!((PointUV)this.controlPoints.back()).Equals(point))
                {
                    if (this.controlPoints.size() == nCurrentControlPoints)
                        this.controlPoints.pushBack(point);
                    else if (this.controlPoints.size() > nCurrentControlPoints)
                    {
                        this.controlPoints.popBack();
                        if (!this.controlPoints.isEmpty() && ((PointUV)this.controlPoints.back()).Equals(point))
                            this.controlPoints.popBack();
                        this.controlPoints.pushBack(point);
                    }
                }
            }
            // Spline and preview are refreshed even outside the picking areas.
            this.updateSpline();
            this.updatePreview();
        }

        /// <summary>
        /// Reads controlPoints.back() without an empty check, so previewPoint must have added an
        /// entry first. The trailing point is replaced when the clicked point differs, and every
        /// entry then counts as confirmed.
        /// </summary>
        public override void processPoint(PointUV point)
        {
            InterestArea currentInterestArea = this.getCurrentInterestArea();
            if (currentInterestArea == BlockPrimitivePlugin.PICK_FIRST_POINT ||
                currentInterestArea == BlockPrimitivePlugin.PICK_NEXT_POINT)
            {
                if (currentInterestArea == BlockPrimitivePlugin.PICK_FIRST_POINT)
                    this.refStart = lastRefPoint;

                if (!((PointUV)this.controlPoints.back()).Equals(point))
                {
                    this.controlPoints.popBack();
                    this.controlPoints.pushBack(point);
                }
                this.nCurrentControlPoints = this.controlPoints.size();
                this.updateSpline();
                this.updatePreview();
                setCurrentInterestArea(BlockPrimitivePlugin.PICK_NEXT_POINT);
            }
        }

        /// <summary>
        /// Records the start reference point on the first-to-next transition, whichever caller
        /// triggers it.
        /// </summary>
        public override void setCurrentInterestArea(InterestArea currentInterestArea)
        {
            if (getCurrentInterestArea() == BlockPrimitivePlugin.PICK_FIRST_POINT && currentInterestArea == BlockPrimitivePlugin.PICK_NEXT_POINT)
                this.refStart = lastRefPoint;
            base.setCurrentInterestArea(currentInterestArea);
        }

        public override void submitSpline()
        {
            if (this.spline != null)
            {
                // Remove the unconfirmed trailing points
                while (this.controlPoints.size() > this.nCurrentControlPoints)
                    this.controlPoints.popBack();
                // Rebuilds the spline from the trimmed list so the committed curve excludes the
                // preview point.
                this.updateSpline();
            }
            this.refEnd = this.lastRefPoint;
            BlockListener bl = this.getListener();
            IReferencePointUV endRefPoint = bl.getReferencePoint(this.lastScreenX, this.lastScreenY);
            base.submitSpline();
        }

        /// <summary>
        /// Commits before clearing the count, since submitSpline uses nCurrentControlPoints to
        /// decide which points to keep.
        /// </summary>
        public override void terminate()
        {
            this.submitSpline();
            this.nCurrentControlPoints = 0;
            base.terminate();
        }

        /// <summary>
        /// Rebuilds the preview symbols from scratch and draws nothing of its own until there are
        /// at least two control points.
        /// </summary>
        public override void updatePreview()
        {
            ControlPointBSplinePlugin this0 = this;

            this.erasePreview();

            if (this.controlPoints.size() > 1)
            {
                ForwardIterator cpIter = this.controlPoints.start();
                while (!cpIter.atEnd())
                {
                    PointUV controlPoint = (PointUV)cpIter.get();
                    HotSpotUV hotSpot = this.getListener().newHotSpotUV(null, controlPoint);
                    hotSpot.setColor(CONTROL_POINT_COLOR);
                    hotSpot.setHotSpotType(com.renvonix.ui.directX.HotSpot.HOT_SPOT_DOT);
                    hotSpot.setHotSpotPenWidth(1);
                    this.previewPointFrames.add(hotSpot);
                    cpIter.advance();
                }

                PolyLineUV polyLine = new PolyLineUV();
                polyLine.addPoints(this.controlPoints);
                DisplaySymbol symbol = this.getPreviewDashedSymbol(polyLine);
                symbol.setColor(POLYLINE_COLOR);
                this.previewSymbols.add(symbol);

                // The hint is drawn only when the last point lies within the pick threshold of the
                // hint line's axis and the hint point is nearer to that point than the second
                // control point is.
                if (this0.getContinuityHintLine() != null)
                {
                    LineUV continuityLine = this0.getContinuityHintLine();
                    PointUV point1 = (PointUV)this.controlPoints.back();
                    double pickThreshold = this.getListener().getPickThreshold();
                    if (Math.Abs(point1.distance(continuityLine.asAxis())) < pickThreshold)
                    {
                        PointUV ep1 = (PointUV)this.controlPoints.at(0);
                        PointUV ep2 = (PointUV)this.controlPoints.at(1);
                        PointUV continuityPoint = this0.getContinuityHintPoint();
                        if (continuityPoint.distance(point1) < ep2.distance(point1))
                        {
                            DisplaySymbol contSymbol = this.getPreviewDashedSymbol(continuityLine);
                            contSymbol.setColor(HINT_LINE_COLOR);
                            this.previewSymbols.add(contSymbol);
                            HotSpotUV hotSpot = this.getListener().newHotSpotUV(null, continuityPoint);
                            hotSpot.setColor(HINT_POINT_COLOR);
                            hotSpot.setHotSpotType(com.renvonix.ui.directX.HotSpot.HOT_SPOT_RECTANGLE);
                            hotSpot.setHotSpotPenWidth(2);
                            this.previewPointFrames.add(hotSpot);
                        }
                    }
                }
            }

            base.updatePreview();
        }

        /// <summary>
        /// Needs more than two control points. Reflects the second point across the axis of the
        /// line perpendicular to the first segment, builds an axis through that reflection with the
        /// same direction, reflects the first point across it, and returns the line from the first
        /// point to that result.
        /// </summary>
        private LineUV getContinuityHintLine()
        {
            if (this.controlPoints.size() > 2)
            {
                PointUV ep1 = (PointUV)this.controlPoints.at(0);
                PointUV ep2 = (PointUV)this.controlPoints.at(1);
                AxisUV baseline = new LineUV(ep1, ep2).getPerpendicularLine().asAxis();
                PointUV reflectedRef = ep1;
                PointUV reflectedEp2 = ep2.reflect(baseline);
                AxisUV reflectedBaseline = new AxisUV(reflectedEp2, baseline.direction);
                PointUV reflectedEp1 = ep1.reflect(reflectedBaseline);
                return new LineUV(reflectedRef, reflectedEp1);
            }
            return null;
        }

        /// <summary>
        /// Same condition as getContinuityHintLine: the second control point reflected across the
        /// perpendicular axis, or null with two or fewer points.
        /// </summary>
        private PointUV getContinuityHintPoint()
        {
            if (this.controlPoints.size() > 2)
            {
                PointUV ep1 = (PointUV)this.controlPoints.at(0);
                PointUV ep2 = (PointUV)this.controlPoints.at(1);
                AxisUV baseline = new LineUV(ep1, ep2).getPerpendicularLine().asAxis();
                return ep2.reflect(baseline);
            }
            return null;
        }

    }
}
