/*
 * Builds a circular arc from three picks made in order: center, start, end. The radius is the
 * distance from the center to the start point, and the end pick is projected onto that circle.
 * Mouse moves update a preview arc and its dashed radius lines, and they track which side of the
 * start the cursor has swept so the arc direction follows it. After the third pick the arc
 * primitive is created, inference constraints are applied, the change transaction is closed and
 * the plugin returns to the center stage. Crosshair hot spots mark the picked center and start
 * until the plugin is reset.
 */
using System;

using com.ms.win32;
using com.ms.vjsharp.cor;
using com.ms.com;

using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

using com.renvonix.constraint;
using com.renvonix.design.sketchXYZ;
using com.renvonix.design.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.executive.locale;
namespace com.renvonix.design.app.sketchXYZ
{
    public class CircularArcXYZPlugin : FigurePrimitivePlugin
    {
        /// <summary>
        /// Direction flag passed to the arc and to the created primitive. It begins as true and is
        /// changed only by setPreviousQuadrantAndRightHandRule.
        /// </summary>
        private bool useRightHandRule;
        private CircularArcXYZ arc;
        private AngleUV currentAngle;
        /// <summary>
        /// Quadrant of the included angle at the previous end-stage mouse move; it is compared with
        /// the current quadrant to detect jumps between quadrants 1 and 4.
        /// </summary>
        private int previousQuadrant;

        /// <summary>
        /// The picked reference points; refStart and refEnd are also overwritten during hover
        /// previews until the matching pick is made.
        /// </summary>
        private IReferencePointXYZ refCenter;
        /// <summary>
        /// Crosshairs that mark the picked center and start points; removeCrossHairs removes both.
        /// </summary>
        private HotSpotXYZ centerPtCrosshair;
        private HotSpotXYZ startPtCrosshair;
        private IReferencePointXYZ refEnd;
        private IReferencePointXYZ refStart;

        public CircularArcXYZPlugin() : base()
        {
            this.useRightHandRule = true;
            this.previousQuadrant = 1;
        }

        /// <summary>
        /// Puts the direction tracking back to its starting values and removes the crosshairs so
        /// the next arc begins cleanly at the center pick.
        /// </summary>
        public override bool reInitialize()
        {
            base.reInitialize();
            currentAngle = null;
            useRightHandRule = true;
            previousQuadrant = 1;
            arc = null;
            removeCrossHairs();
            setCurrentInterestArea(PICK_CENTER_POINT);
            return true;
        }

		/// <summary>
		/// Returns the pick point unchanged; no relation is inferred here.
		/// </summary>
		public virtual PointUV inferRelations(PointUV pickPoint, double worldThreshold, IBlockPrimitive coincidencePrimitive, Sequence alignmentHints)
        {
            return pickPoint;
        }

        /// <summary>
        /// The construction cursor is used when the plugin is not in display mode.
        /// </summary>
        public override string getDefaultCursorID()
        {
            return (!isDisplay() ? "CONSTRUCTION_CIRCULARARC_CURSOR" : "CIRCULARARC_CURSOR");
        }

        /// <summary>
        /// A preview only redraws through processMoveLocation, while setSelectedPoint commits the
        /// point through processPoint.
        /// </summary>
        public override void previewSelectedPoint(PointXYZ selectedPoint)
        {
            IReferencePointXYZ refPoint = getSession().newReferencePoint(selectedPoint);
            processMoveLocation(refPoint);
        }

        public override void setSelectedPoint(PointXYZ selectedPoint)
        {
            IReferencePointXYZ refPoint = getSession().newReferencePoint(selectedPoint);
            processPoint(refPoint);
        }

        public override void constrainToInference(Sequence primitives)
        {
            processInferences(primitives);
        }

        public override void initialize(SketchXYZListener listener)
        {
            base.initialize(listener, "ACTION_CircularArcPlugin");
            setCurrentInterestArea(PICK_CENTER_POINT);
        }

        public override void initHints()
        {
            base.initHints();
            SketchXYZListener listener = getListener();
            listener.addHintString(PICK_CENTER_POINT, LString.getLocalizedString("DLG_CircularArcPlugin_986"));
            listener.addHintString(PICK_START_POINT, LString.getLocalizedString("DLG_CircularArcPlugin_987"));
            listener.addHintString(PICK_END_POINT, LString.getLocalizedString("DLG_CircularArcPlugin_988"));
        }

        /// <summary>
        /// Each call handles the current stage and then moves to the next one: center, then start,
        /// then end, then back to center.
        /// </summary>
        public override void processPoint(IReferencePointXYZ refPoint)
        {
            if (getCurrentInterestArea() == PICK_CENTER_POINT)
            {
                refCenter = refPoint;
                setCurrentInterestArea(PICK_START_POINT);
                PointXYZ centerPoint = refCenter.getPoint();
                // The arc starts degenerate, with all three points at the center, so the move
                // previews have an object to modify. Its plane is refined as the start and end are
                // picked.
                arc = new CircularArcXYZ(centerPoint, centerPoint, centerPoint, getArcPlane(centerPoint, null, null), true);

                if (centerPtCrosshair != null)
                {
                    centerPtCrosshair.remove();
                }
                centerPtCrosshair = createCrossHair(refCenter);
                centerPtCrosshair.setHotSpotType(1);
            }
            else if (getCurrentInterestArea() == PICK_START_POINT)
            {
                // The start pick sets the radius, since the end stage measures the radius as the
                // distance from the center to this point.
                refStart = refPoint;
                setCurrentInterestArea(PICK_END_POINT);
                arc.setBasePlane(getArcPlane(refCenter.getPoint(), refStart.getPoint(), null));

                if (startPtCrosshair != null)
                {
                    startPtCrosshair.remove();
                }
                startPtCrosshair = createCrossHair(refStart);
                startPtCrosshair.setHotSpotType(1);
            }
            else
            {
                refEnd = refPoint;
                setCurrentInterestArea(PICK_CENTER_POINT);
                PointXYZ center = refCenter.getPoint();
                // Example: center (0,0,0), start (10,0,0), end click (3,4,0) gives radius 10; the
                // end is projected to (6,8,0) and replaced with a reference point there.
                double radius = center.distance(refStart.getPoint());
                PointXYZ intersect = this.pointIntersectOnCircle(refCenter, refEnd, radius);
                if (!intersect.Equals(refEnd.getPoint()))
                {
                    refEnd = getListener().getReferencePoint(intersect);
                }
                arc.setBasePlane(getArcPlane(refCenter.getPoint(), refStart.getPoint(), refEnd.getPoint()));
                this.submitCircularArc();
            }
            // The elevation follows the point that was actually clicked, not the projected end.
            getListener().setElevation(refPoint.getPoint());
        }

        /// <summary>
        /// Pick-start mode is on only while the center is being picked.
        /// </summary>
        public override void setCurrentInterestArea(InterestArea currentInterestArea)
        {
            base.setCurrentInterestArea(currentInterestArea);
            setPickStartMode((getCurrentInterestArea() == PICK_CENTER_POINT));
            getListener().updateHint(getCurrentInterestArea());
        }

        public override void terminate()
        {
            removeCrossHairs();

            base.terminate();
        }

        /// <summary>
        /// Before a center exists the base hint is used. While picking the start, the hint shows
        /// the radius to the cursor; while picking the end, it shows the angle from the last
        /// preview. Otherwise it returns null.
        /// </summary>
        public override string updateCursorHint(PointXYZ location)
        {
            string result;
            if (refCenter == null)
            {
                result = base.updateCursorHint(location);
            }
            else if (getCurrentInterestArea() == PICK_START_POINT)
            {
                result = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_725_0", getFormattedMeasurement(refCenter.getPoint().distance(location)));
            }
            else if (getCurrentInterestArea() == PICK_END_POINT && (currentAngle != null))
            {
                result = LString.getLocalizedString("DLG_CircularArcPlugin_989_0", getFormattedAngle(currentAngle.getRadians()));
            }
            else
            {
                result = null;
            }
            return result;
        }

        public override void updateMoveLocation(int currentX, int currentY)
        {
            base.updateMoveLocation(currentX, currentY);
            IReferencePointXYZ refPoint = getListener().getReferencePoint(currentX, currentY);
            processMoveLocation(refPoint);
        }

        private HotSpotXYZ createCrossHair(IReferencePointXYZ refPoint)
        {
            HotSpotXYZ hotSpot = getListener().newHotSpotXYZ(null, refPoint.getPoint());

            return hotSpot;
        }

        /// <summary>
        /// Redraws the preview for the hovered point. In the center stage the preview list stays
        /// empty, which clears any earlier preview.
        /// </summary>
        private void processMoveLocation(IReferencePointXYZ refPoint)
        {
            updateGuides(refPoint.getPoint());
            Sequence preview = new com.fenvovio.jgl.Array();

            if (getCurrentInterestArea() != PICK_CENTER_POINT)
            {
                // While the start is being chosen, the hovered point serves as both start and end,
                // and the direction flag is passed as false.
                if (getCurrentInterestArea() == PICK_START_POINT)
                {
                    refStart = refPoint;
                    arc.setBasePlane(getArcPlane(refCenter.getPoint(), refStart.getPoint(), null));
                    arc.modifyCircularArc(refCenter.getPoint(), refStart.getPoint(), refStart.getPoint(), false);
                }
                else
                {
                    refEnd = refPoint;
                    PlaneXYZ arcPlaneXYZ = getArcPlane(refCenter.getPoint(), refStart.getPoint(), refEnd.getPoint());
                    // The direction is updated from this move before the arc is reshaped, so the
                    // preview sweeps toward the side the cursor has moved to.
                    setPreviousQuadrantAndRightHandRule(arcPlaneXYZ, refStart.getPoint(), refEnd.getPoint(), refCenter.getPoint());
                    arc.setBasePlane(arcPlaneXYZ);
                    arc.modifyCircularArc(refCenter.getPoint(), refStart.getPoint(), refEnd.getPoint(), useRightHandRule);
                }
                PointXYZ centerPoint = new PointXYZ(refCenter.getPoint().x, refCenter.getPoint().y, refCenter.getPoint().z);
                // The radius comes from the start point, so projecting the start gives back the
                // start, and the dashed line shows the start radius.
                double radius = centerPoint.distance(new PointXYZ(refStart.getPoint().x, refStart.getPoint().y, refStart.getPoint().z));
                LineXYZ line = new LineXYZ(pointIntersectOnCircle(refCenter, refStart, radius), refCenter.getPoint());
                Copying.copy(getPreviewDisplaySymbols(arc), preview);
                preview.add(getPreviewDashedSymbol(line));

                if (getCurrentInterestArea() == PICK_END_POINT)
                {
                    // The end radius is drawn to the cursor's projection onto the circle, and the
                    // included angle is kept for updateCursorHint.
                    PointXYZ endPoint = pointIntersectOnCircle(refCenter, refPoint, radius);
                    LineXYZ endRadius = new LineXYZ(endPoint, refCenter.getPoint());
                    preview.add(getPreviewDashedSymbol(endRadius));

                    currentAngle = arc.getIncludedAngle();
                }
            }
            getListener().updatePreview(preview);
            getListener().updateHint(getCurrentInterestArea());
        }

        private void removeCrossHairs()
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

        /// <summary>
        /// Finds the quadrant of the included angle using the current flag. A change from quadrant
        /// 4 to 1 sets the flag to true, and a change from 1 to 4 sets it to false; every other
        /// case leaves it as it is.
        /// </summary>
        private void setPreviousQuadrantAndRightHandRule(PlaneXYZ arcPlane, PointXYZ startPoint, PointXYZ endPoint, PointXYZ centerPoint)
        {
            bool rule = useRightHandRule;
            AngleUV includedAngle = CircularArcXYZ.getIncludedAngle(arcPlane, startPoint, endPoint,
                centerPoint, rule);
            int currentQuadrant = includedAngle.getQuadrant();
            switch (currentQuadrant)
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

                default:
                    break;
            }
            // Stored on every call so that only direct changes between two consecutive moves
            // count.
            previousQuadrant = currentQuadrant;
        }

        /// <summary>
        /// Creates the primitive on the current entity layer from the three reference points, the
        /// arc plane and the direction flag. It then closes the transaction, clears the preview and
        /// resets the plugin.
        /// </summary>
        private void submitCircularArc()
        {
            EntityHeaderProperties headerProperties = new EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null);
            IFigurePrimitiveXYZ figure =
                getSession().newCircularArcPrimitive(refCenter,
                refStart, refEnd, getArcPlane(refCenter.getPoint(), refStart.getPoint(), refEnd.getPoint()), useRightHandRule,
                isDisplay(), false, headerProperties);

            // Inference constraints are applied only when a primitive was created, and the
            // one-element array wraps that new figure.
            if (figure != null)
            {
                constrainToInference(new com.fenvovio.jgl.Array(1, figure));
            }

            closeChangeTransaction();
            getListener().clearPreview();
            reInitialize();
        }

        /// <summary>
        /// Returns center + unit(point - center) * radius, the point on the circle in the direction
        /// of the given point.
        /// </summary>
        private PointXYZ pointIntersectOnCircle(IReferencePointXYZ refCenter, IReferencePointXYZ refPoint, double radius)
        {
            VectorXYZ vectorPoint = null;
            // When the point equals the center there is no direction to normalize, so a small step
            // along +x from the center is used as the vector instead.
            if (refCenter.getPoint().Equals(refPoint.getPoint()))
            {
                PointXYZ centerPoint = refPoint.getPoint();
                vectorPoint = new VectorXYZ(refCenter.getPoint(), new PointXYZ((centerPoint.x + 1e-06), centerPoint.y, centerPoint.z));
            }
            else
            {
                vectorPoint = new VectorXYZ(refCenter.getPoint(), refPoint.getPoint()).normalize();
            }
            PointXYZ endPoint = vectorPoint.scale(radius).asPoint().add(refCenter.getPoint());
            return endPoint;
        }
    }
}
