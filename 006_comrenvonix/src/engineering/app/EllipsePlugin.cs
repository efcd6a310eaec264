/*
 * Runs an interactive ellipse tool that takes three picks: a center, then a major radius point,
 * then a minor radius point. The current interest area marks the stage; processPoint advances it
 * on each pick and reInitialize sends it back to the center stage. Mouse moves and previewed
 * points both go through processMoveLocation, which reshapes the shared ellipse field from the
 * cached reference points and sends it to the listener as a preview. In the last stage that
 * preview also includes dashed construction lines. The third pick builds the final ellipse from
 * the constrained center and radius points, submits it to the session, closes the change
 * transaction and starts over.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;

using java.lang;
using java.util;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
    public sealed class EllipsePlugin : EllipticalFigurePlugin
    {
        /// <summary>
        /// Markers left at the picked center and major radius points. processPoint creates them and
        /// removeCrossHairs clears them on reset and on terminate.
        /// </summary>
        private com.renvonix.ui.directX.HotSpotUV centerCrossHair, majorCrossHair;

        //a generic place to hold our geometry as it is being built
        private EllipseUV ellipse = null;

        //caching reference points used to recreate the ellipse as we move.
        private IReferencePointUV refCenter = null;
        /// <summary>
        /// Each mouse move in the major stage overwrites this, so after the second pick it holds
        /// the picked point until submitFigure replaces it with the ellipse's own major radius
        /// point.
        /// </summary>
        private IReferencePointUV refMajorRadius = null;
        private IReferencePointUV refMinorRadius = null;

        #region Bridge Methods
        public override bool reInitialize()
        {
            // The base state is reset first, then this plugin's picks, constrained points and
            // markers.
            base.reInitialize();
            ellipse = null;
            refCenter = null;
            refMajorRadius = null;
            refMinorRadius = null;

            // Reset the constrained points
            this.constrainedRefCenter = null;
            this.constrainedRadiusPoint = null;
            // The constrained points must be cleared because the minor pick and submitFigure read
            // them directly; stale values would leak into the next ellipse.
            this.constraintType = -1;

            //clear the cross hairs
            removeCrossHairs();

            // Going back to the center stage also turns pick start mode back on and refreshes the
            // hint.
            setCurrentInterestArea(PICK_CENTER_POINT);
            return true;
        }

        public override string getDefaultCursorID()
        {
            // Display ellipses and construction ellipses get different cursors, matching the solid
            // or dashed preview chosen in processMoveLocation.
            return isDisplay() ? "ELLIPSE_CURSOR" : "CONSTRUCTION_ELLIPSE_CURSOR";
        }

        public override PointUV inferRelations
        (
            PointUV pickPoint,
            double worldThreshold,
            IBlockPrimitive coincidencePrimitive,
            Sequence alignmentHints
        )
        {
            FigureUV coincidenceFigure = null;
            BlockInferenceConsort inferences = getListener().getInferenceConsort();

            // Only the major radius stage infers relations against the picked center; the other
            // stages just snap to hint lines.
            if (getCurrentInterestArea() == PICK_MAJOR_RADIUS_POINT)
            {
                PointUV modifiedCurrentPoint = pickPoint;

                //how many inferences are we generating
                int inferenceCount = 0;

                //establish an initial coincidence figure
                if (coincidencePrimitive != null)
                {
                    ++inferenceCount;
                    coincidenceFigure = coincidencePrimitive.getFigure();
                }

                //establish our "relation" inferences
                inferences.resetInferences();
                // refCenter is always set here, because the center pick is what moves the stage to
                // the major radius point.
                inferences.inferConstraintsOnLine(refCenter.getPoint(), pickPoint, worldThreshold, coincidencePrimitive);
                // Each inference overwrites the figure and the snap point, so the last inference
                // in the list decides where the point lands.
                for (Enumeration e = inferences.getInferences().elements(); e.hasMoreElements();)
                {
                    BlockInference inference = (BlockInference)e.nextElement();
                    coincidenceFigure = inference.getFigure();
                    modifiedCurrentPoint = inference.getSnapPoint();
                    ++inferenceCount;
                }

                //establish a hint line inference if we have fewer than two inferences
                if ((alignmentHints != null) && (inferenceCount < 2))
                {
                    // Counting example: a coincidence primitive plus one inference gives a count
                    // of 2, so no hint lines are tried; a bare coincidence gives 1, and hint lines
                    // may still move the point.
                    PointUV newPoint = inferences.calculateHintLines(modifiedCurrentPoint, coincidenceFigure, worldThreshold, alignmentHints);
                    if (newPoint != null)
                    {
                        modifiedCurrentPoint = newPoint;
                    }
                }

                return modifiedCurrentPoint;
            }
            else
            {
                // Outside the major stage, the coincidence figure only guides hint-line snapping;
                // when no alignment hints are given, the raw pick point comes back unchanged.
                if (alignmentHints != null)
                {
                    coincidenceFigure = coincidencePrimitive != null ? coincidencePrimitive.getFigure() : null;
                    PointUV newPoint = inferences.calculateHintLines(pickPoint, coincidenceFigure, worldThreshold, alignmentHints);
                    if (newPoint != null)
                    {
                        pickPoint = newPoint;
                    }
                }
                return pickPoint;
            }
        }

        public override void previewSelectedPoint(PointUV selectedPoint)
        {
            // Takes a world point rather than screen coordinates, but shares the mouse-move
            // preview path.
            IReferencePointUV refPoint = getSession().newReferencePoint(selectedPoint);
            this.processMoveLocation(refPoint);
        }

        public override void setSelectedPoint(PointUV selectedPoint)
        {
            // A selected point counts as a real pick, with no figure reported at that location.
            processPoint(getSession().newReferencePoint(selectedPoint), false);
        }
        #endregion

        public override bool canApplyHorzVertConstraints()
        {
            InterestArea currentArea = getCurrentInterestArea();
            // Horizontal or vertical constraints apply only while the center or the major radius
            // point is being picked, never during the minor pick.
            return currentArea == PICK_CENTER_POINT || currentArea == PICK_MAJOR_RADIUS_POINT;
        }

        public override void initialize(BlockListener listener)
        {
            base.initialize(listener, "ACTION_EllipsePlugin");
        }

        public override void initHints()
        {
            base.initHints();

            BlockListener listener = getListener();

            listener.addHintString(PICK_CENTER_POINT, LString.getLocalizedString("DLG_EllipsePlugin_1026"));
            listener.addHintString(PICK_MAJOR_RADIUS_POINT, LString.getLocalizedString("DLG_EllipsePlugin_1027"));
            listener.addHintString(PICK_MINOR_RADIUS_POINT, LString.getLocalizedString("DLG_EllipsePlugin_1028"));

            // The hint strings are registered above, before this call, because
            // setCurrentInterestArea immediately asks the listener to show the hint for the stage.
            setCurrentInterestArea(PICK_CENTER_POINT);
        }

        public override void setCurrentInterestArea(InterestArea currentInterestArea)
        {
            base.setCurrentInterestArea(currentInterestArea);

            // Turn off mouse snap on invalid radius points
            setPickStartMode(getCurrentInterestArea() == PICK_CENTER_POINT);

            // The hint is refreshed on every stage change, so the prompt always matches the next
            // expected pick.
            getListener().updateHint(getCurrentInterestArea());
        }

        public override void processPoint(IReferencePointUV refPoint, bool isFigureAtPoint)
        {
            InterestArea currentArea = getCurrentInterestArea();

            // Each branch stores the pick and moves to the next stage; after the minor pick the
            // stage goes back to the center.
            if (currentArea == PICK_CENTER_POINT)
            {
                this.refCenter = refPoint;
                setCurrentInterestArea(PICK_MAJOR_RADIUS_POINT);

                if (this.centerCrossHair != null)
                {
                    this.centerCrossHair.remove();
                }
                this.centerCrossHair = createCrossHair(this.refCenter);
                this.centerCrossHair.setHotSpotType(1);

                // The ellipse starts out degenerate, with all three defining points at the center,
                // and is reshaped by later moves.
                this.ellipse = new EllipseUV(this.refCenter.getPoint(), this.refCenter.getPoint(), this.refCenter.getPoint());
            }
            else if (currentArea == PICK_MAJOR_RADIUS_POINT)
            {
                this.refMajorRadius = refPoint;
                setCurrentInterestArea(PICK_MINOR_RADIUS_POINT);

                if (this.majorCrossHair != null)
                {
                    this.majorCrossHair.remove();
                }
                this.majorCrossHair = createCrossHair(this.refMajorRadius);
                this.majorCrossHair.setHotSpotType(1);

                // The minor point temporarily equals the major point until the third stage
                // supplies a real one.
                this.ellipse.modifyEllipticalFigure(this.refCenter.getPoint(), this.refMajorRadius.getPoint(), this.refMajorRadius.getPoint());

                // Setup Inference
                this.setupConstrainToInference(this.refCenter, this.refMajorRadius);
                // The return skips the preview update below; the next mouse move redraws the
                // preview through processMoveLocation.
                return;
            }
            else if (currentArea == PICK_MINOR_RADIUS_POINT)
            {
                this.refMinorRadius = refPoint;
                setCurrentInterestArea(PICK_CENTER_POINT);

                // The final shape uses the constrained center and radius points, not the raw
                // picks, so both must be non-null when the third pick arrives.
                this.ellipse.modifyEllipticalFigure(this.constrainedRefCenter.getPoint(), this.constrainedRadiusPoint.getPoint(), this.refMinorRadius.getPoint());

                submitFigure();
                return;
            }

            // Only the center pick reaches this line, and it previews the degenerate ellipse.
            getListener().updatePreview(this.ellipse);
        }

        public override void terminate()
        {
            // The markers are removed before the base teardown.
            removeCrossHairs();
            base.terminate();
        }

        public override string updateCursorHint(PointUV location)
        {
            // Before a center exists, the base class supplies the hint.
            if (refCenter == null)
            {
                return base.updateCursorHint(location);
            }
            if (getCurrentInterestArea() == PICK_MAJOR_RADIUS_POINT)
            {
                string s = LString.getLocalizedString("DLG_EllipsePlugin_1029");
                // The radius shown is read from the preview ellipse, so it reflects the latest
                // mouse move.
                return s + getFormattedMeasurement(this.ellipse.getMajorRadius());
            }
            if (getCurrentInterestArea() == PICK_MINOR_RADIUS_POINT)
            {
                string s = LString.getLocalizedString("DLG_EllipsePlugin_1030");
                return s + getFormattedMeasurement(this.ellipse.getMinorRadius());
            }

            return null;
        }

        public override void updateMoveLocation(int currentX, int currentY)
        {
            base.updateMoveLocation(currentX, currentY);

            // Create our reference point
            IReferencePointUV refPoint = getListener().getReferencePoint(currentX, currentY);
            // Screen coordinates are converted to a reference point by the listener, then handled
            // like previewSelectedPoint.
            this.processMoveLocation(refPoint);
        }

        private HotSpotUV createCrossHair
        (
            IReferencePointUV refPoint
        )
        {
            return getListener().newHotSpotUV(null, refPoint.getPoint());
        }

        private void processMoveLocation(IReferencePointUV refPoint)
        {
            // In the center stage there is no ellipse to reshape yet, so only the hint is
            // refreshed.
            if (getCurrentInterestArea() != PICK_CENTER_POINT)
            {
                if (getCurrentInterestArea() == PICK_MAJOR_RADIUS_POINT)
                {
                    this.refMajorRadius = refPoint;

                    this.ellipse.modifyEllipticalFigure(this.refCenter.getPoint(), this.refMajorRadius.getPoint(), this.refMajorRadius.getPoint());
                }
                else
                {
                    this.refMinorRadius = refPoint;

                    // The preview uses the unconstrained center and major point, so the submitted
                    // ellipse can differ from what is drawn here.
                    this.ellipse.modifyEllipticalFigure(this.refCenter.getPoint(), this.refMajorRadius.getPoint(), this.refMinorRadius.getPoint());
                }

                Sequence previews = new com.fenvovio.jgl.Array();

                // Construction ellipses preview dashed and display ellipses solid.
                previews.add(!isDisplay() ? getPreviewDashedSymbol(this.ellipse) : getPreviewSolidSymbol(this.ellipse));

                // Preview the construction lines as well
                if (getCurrentInterestArea() == PICK_MINOR_RADIUS_POINT)
                {
                    var refPoint1 = new PointUV(this.refMajorRadius.getPoint().u, this.refMajorRadius.getPoint().v);
                    // This mirrors the major point through the center to draw the full major axis:
                    // center (0,0) and major (3,1) give (-3,-1).
                    var refPoint2 = new PointUV(
                                            this.refCenter.getPoint().u + (this.refCenter.getPoint().u - this.refMajorRadius.getPoint().u),
                                            this.refCenter.getPoint().v + (this.refCenter.getPoint().v - this.refMajorRadius.getPoint().v));
                    LineUV line = new LineUV(refPoint2, refPoint1);
                    previews.add(getPreviewDashedSymbol(line));

                    AngleUV angleCenterMinorRadius = this.refCenter.getPoint().findAngle(this.refMinorRadius.getPoint());
                    AngleUV angleCenterMajorRadius = this.refCenter.getPoint().findAngle(this.refMajorRadius.getPoint());
                    AngleUV deltaAngle = angleCenterMinorRadius.subtract(angleCenterMajorRadius);
                    double distanceMinorRadius = this.refCenter.getPoint().distance(this.refMinorRadius.getPoint());
                    // The perpendicular distance from the minor point to the major axis is the
                    // sine of the angle difference times the center-to-minor distance. For center
                    // (0,0), major (4,0) and minor (1,2): distance √5 times sine 2/√5 gives 2.
                    double deltaDistanceMinorMajorLines = System.Math.Abs(deltaAngle.getSine() * distanceMinorRadius);

                    AngleUV offSetAngle = this.refCenter.getPoint().findAngle(this.refMajorRadius.getPoint());
                    AngleUV perpendicularToMajorAngle = offSetAngle.add(AngleUV.HALF_PI);
                    // Steps that distance along the direction a quarter turn from the major angle;
                    // in the example above this gives (0,2).
                    PointUV offsetLinePoint = new PointUV(this.refCenter.getPoint().u + (perpendicularToMajorAngle.getCosine() * System.Math.Abs(deltaDistanceMinorMajorLines)),
                        this.refCenter.getPoint().v + (perpendicularToMajorAngle.getSine() * System.Math.Abs(deltaDistanceMinorMajorLines)));

                    // Mirroring through the center gives (0,-2), so the minor line spans both
                    // sides of the center.
                    PointUV refPoint3 = new PointUV(this.refCenter.getPoint().u + (this.refCenter.getPoint().u - offsetLinePoint.u),
                                                this.refCenter.getPoint().v + (this.refCenter.getPoint().v - offsetLinePoint.v));
                    LineUV minorLine = new LineUV(refPoint3, offsetLinePoint);

                    previews.add(getPreviewDashedSymbol(minorLine));
                }

                getListener().updatePreview(previews);
            }

            getListener().updateHint(getCurrentInterestArea());
        }

        private void removeCrossHairs()
        {
            if (this.centerCrossHair != null)
            {
                this.centerCrossHair.remove();
                this.centerCrossHair = null;
            }
            if (this.majorCrossHair != null)
            {
                this.majorCrossHair.remove();
                this.majorCrossHair = null;
            }
        }

        private void submitFigure()
        {
            // Both radius references are rebuilt from the ellipse's computed radius points,
            // replacing the raw picks.
            refMinorRadius = getSession().newReferencePoint(this.ellipse.getMinorRadiusPoint());
            refMajorRadius = getSession().newReferencePoint(this.ellipse.getMajorRadiusPoint());

            // When the constrained radius point and the minor point are more than 1e-6 apart, the
            // constrained point is passed as the second point. Otherwise they coincide, so the
            // constrained point is passed third and the ellipse's major point takes the second
            // slot.
            if (this.constrainedRadiusPoint.distance(refMinorRadius) > 0.000001)
            {
                getSession().newEllipsePrimitive(this.constrainedRefCenter,
                                            this.constrainedRadiusPoint,
                                            refMinorRadius,
                                            isDisplay(),
                                            false,
                                            new EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null));
            }
            else
            {
                getSession().newEllipsePrimitive(this.constrainedRefCenter,
                                            refMajorRadius,
                                            this.constrainedRadiusPoint,
                                            isDisplay(),
                                            false,
                                            new EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null));
            }
            // The order of these steps matters: constraints are recorded first, then the
            // transaction is closed, the preview is cleared, and reInitialize resets the stage and
            // markers for the next ellipse.
            addConstrainToInference();

            closeChangeTransaction();

            getListener().clearPreview();
            reInitialize();
        }
    }
}
