/*
 * Lets the user draw a rectangle, possibly tilted, with three picks. The first two points are
 * corners that fix one side's direction and length. The third point's distance from that side sets
 * the height. Each click in processPoint moves the state from the first to the second to the third
 * pick and back, while mouse moves pass through processMoveLocation to reshape the shared
 * RectangleUV preview. The picked reference points stay in fields between calls, so each step
 * reads what earlier clicks stored. After the third click, submitFigure works out the two
 * remaining corners, adds the rectangle to the session and resets through reInitialize.
 */
using System.CodeDom.Compiler;
using System.Windows.Forms;
using java.util;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.ui.directX;
using com.renvonix.utils;

namespace com.renvonix.engineering.app
{
    public class ThreePointRectanglePlugin : BlockPrimitivePlugin
    {
        /// <summary>
        /// Markers at the first and second picked points. Either one stays null when the listener
        /// is not showing its point page, so every use checks for null.
        /// </summary>
        private com.renvonix.ui.directX.HotSpotUV firstPtCrosshair, secondPtCrosshair;

        // three point mode state
        private RectangleUV rectangle;
        /// <summary>
        /// Anchor corner. It is null until the first click and again after reInitialize, and
        /// updateCursorHint uses that null to tell whether a pick has started.
        /// </summary>
        private IReferencePointUV refStart;
        /// <summary>
        /// Second corner. Every mouse move during the second pick overwrites it, and the second
        /// click fixes it.
        /// </summary>
        private IReferencePointUV refWidth;
        /// <summary>
        /// Point whose distance from the start–width side gives the height. Moves during the third
        /// pick update it, and the third click fixes it.
        /// </summary>
        private IReferencePointUV refHeight;

        /// <summary>
        /// Clears the crosshairs, the picked points and the preview rectangle, then returns to the
        /// first pick. submitFigure calls this after each finished rectangle, so the tool is ready
        /// for the next one.
        /// </summary>
        public override bool reInitialize()
        {
            base.reInitialize();
            removeCrossHairs();

            refStart  = null;
            refWidth = null;
            refHeight = null;
            rectangle = null;

            // initialize plugin state
            setCurrentInterestArea(PICK_FIRST_POINT);
            return true;
        }

        public override string getDefaultCursorID()
        {
            // The same isDisplay flag is passed to addRectangle in submitFigure, so the cursor
            // matches the kind of rectangle being added.
            return isDisplay() ? "RECTANGLE_3PT_CURSOR" : "CONSTRUCTION_RECTANGLE_3PT_CURSOR";
        }

        public override void previewSelectedPoint(PointUV selectedPoint)
        {
            // Treats a chosen point like a mouse move: it updates only the preview and hint, not
            // the pick state.
            IReferencePointUV refPoint = getSession().newReferencePoint(selectedPoint);
            processMoveLocation(refPoint);
        }

        public override void setSelectedPoint(PointUV selectedPoint)
        {
            // Takes the chosen point as a click. It passes false as isFigureAtPoint, which
            // processPoint does not read.
            processPoint(getSession().newReferencePoint(selectedPoint), false);
        }

        public override bool canApplyHorzVertConstraints()
        {
            InterestArea i = getCurrentInterestArea();
            // Horizontal and vertical constraints are offered only while a corner is being picked;
            // the third point only sets the height.
            return i == PICK_FIRST_POINT || i == PICK_SECOND_POINT;
        }

        public override void initialize(BlockListener listener)
        {
            base.initialize(listener, "ACTION_RectanglePlugin");
        }

        public override void initHints()
        {
            base.initHints();

            // insert user action hints based on current pick state
            BlockListener listener = getListener();
            listener.addHintString(PICK_FIRST_POINT, LString.getLocalizedString("DLG_ThreePointRectanglePlugin_1"));
            listener.addHintString(PICK_SECOND_POINT, LString.getLocalizedString("DLG_ThreePointRectanglePlugin_1121"));
            listener.addHintString(PICK_THIRD_POINT, LString.getLocalizedString("DLG_ThreePointRectanglePlugin_1122"));
            setCurrentInterestArea(PICK_FIRST_POINT);
        }

        public virtual void processMoveLocation(IReferencePointUV refPoint)
        {
            // No preview is drawn before the first pick, because rectangle is still null then;
            // only the hint is refreshed.
            if (getCurrentInterestArea() != PICK_FIRST_POINT)
            {
                if (getCurrentInterestArea() == PICK_SECOND_POINT)
                {
                    refWidth = refPoint;
                    // The moving point is passed as both the second and third corner, so the
                    // rectangle has no height and the preview shows just the first side.
                    rectangle.modifyRectangle(
                            refStart.getPoint(),
                            refWidth.getPoint(),
                            refPoint.getPoint());
                }
                else if (getCurrentInterestArea() == PICK_THIRD_POINT)
                {
                    refHeight = refPoint;
                    rectangle.modifyRectangle(
                            refStart.getPoint(), refWidth.getPoint(), refHeight.getPoint());
                }
                getListener().updatePreview(getPreviewSolidSymbol(rectangle));
            }
            getListener().updateHint(getCurrentInterestArea());
        }

        public override void processPoint(IReferencePointUV refPoint, bool isFigureAtPoint)
        {
            InterestArea currentInterestArea = getCurrentInterestArea();
            // Each click moves the state one step: first, second, third, then back to first.
            if (currentInterestArea == PICK_FIRST_POINT)
            {
                setCurrentInterestArea(PICK_SECOND_POINT);
                refStart = refPoint;
                // Starts a zero-size rectangle at the first point so that later moves have an
                // object to modify.
                rectangle = new RectangleUV(refStart.getPoint(), refPoint.getPoint(), refPoint.getPoint());
                // A crosshair left from an earlier pick is removed before the field is replaced.
                if (firstPtCrosshair != null)
                    firstPtCrosshair.remove();
                firstPtCrosshair = createCrossHair(refStart);

            }
            else if (currentInterestArea == PICK_SECOND_POINT)
            {
                setCurrentInterestArea(PICK_THIRD_POINT);
                refWidth = refPoint;
                // Rebuilt with the width point repeated, so it again has no height until the third
                // point moves.
                rectangle = new RectangleUV(refStart.getPoint(), refWidth.getPoint(), refPoint.getPoint());
                if (secondPtCrosshair != null)
                    secondPtCrosshair.remove();
                secondPtCrosshair = createCrossHair(refWidth);

            }
            else if (currentInterestArea == PICK_THIRD_POINT)
            {
                // The state returns to the first pick before submitFigure, whose reInitialize then
                // clears the points.
                setCurrentInterestArea(PICK_FIRST_POINT);
                refHeight = refPoint;
                rectangle.modifyRectangle(refStart.getPoint(), refWidth.getPoint(), refHeight.getPoint());
                submitFigure();
            }
        }
        public override void setCurrentInterestArea(InterestArea currentInterestArea)
        {
            base.setCurrentInterestArea(currentInterestArea);
            // Pick start mode is on only while waiting for the first point. The hint is refreshed
            // on every state change, including the one reInitialize makes.
            setPickStartMode(getCurrentInterestArea() == PICK_FIRST_POINT);
            getListener().updateHint(getCurrentInterestArea());
        }

        public override void terminate()
        {
            removeCrossHairs();
            base.terminate();
        }
        /// <summary>
        /// Before any pick the base hint is shown. During the second pick it shows length and angle
        /// from the first point; for example, start (0,0) and cursor (3,4) give 5 and that line's
        /// angle. During the third pick it shows the distance from the second point.
        /// </summary>
        public override string updateCursorHint(PointUV location)
        {
            if (refStart == null)
            {
                return base.updateCursorHint(location);
            }
            else if (getCurrentInterestArea() == PICK_SECOND_POINT)
            {
                LineUV line = new LineUV(refStart.getPoint(), location);
                AngleUV angle = line.getAngle();
                return LString.getLocalizedString("DLG_LinePlugin",
                        getFormattedMeasurement(refStart.getPoint().distance(location)),
                        getFormattedAngle(angle.getRadians()));
            }
            else if (getCurrentInterestArea() == PICK_THIRD_POINT)
            {
                return LString.getLocalizedString("DLG_LinePlugin_999")
                        + getFormattedMeasurement(refWidth.getPoint().distance(location));
            }
            return null;
        }

        public override void updateMoveLocation(int currentX, int currentY)
        {
            base.updateMoveLocation(currentX, currentY);
            processMoveLocation(getListener().getReferencePoint(currentX, currentY));
        }

        ////////////////////////////////////////////////////////////////////////////
        // private methods
        ////////////////////////////////////////////////////////////////////////////

        private HotSpotUV createCrossHair(IReferencePointUV refPoint)
        {
            HotSpotUV crossHair = null;
            // A crosshair is created only when the point page is shown. Otherwise null is returned
            // and stored in the field.
            if (getListener().showingPointPage())
            {
                crossHair = getListener().newHotSpotUV(null, refPoint.getPoint());
                crossHair.setHotSpotType(1);
            }
            return crossHair;
        }

        private void removeCrossHairs()
        {
            if (firstPtCrosshair != null)
            {
                firstPtCrosshair.remove();
                firstPtCrosshair = null;
            }
            if (secondPtCrosshair != null)
            {
                secondPtCrosshair.remove();
                secondPtCrosshair = null;
            }
        }

        private void submitFigure()
        {
            // Example: start (0,0), width (4,0), height point (5,3). The side angle is 0 and the
            // normal is π/2. The height axis is v=3, and the top and bottom axes are u=0 and u=4.
            // So top is (0,3) and bottom is (4,3), and the corners in order are (0,0), (4,0),
            // (4,3), (0,3).
            AngleUV modelAngle = refStart.getPoint().findAngle(refWidth.getPoint());
            AngleUV modelNormal = modelAngle.add(AngleUV.HALF_PI);

            // build model axes
            AxisUV modelHeight = new AxisUV(refHeight.getPoint(), modelAngle);
            AxisUV modelTop = new AxisUV(refStart.getPoint(), modelNormal);
            AxisUV modelBottom = new AxisUV(refWidth.getPoint(), modelNormal);

            // find model axes intersections to build new points
            PointUV top = modelHeight.findIntersection(modelTop);
            PointUV bottom = modelHeight.findIntersection(modelBottom);

            // create reference points to build the rectangle for model
            IReferencePointUV p1 = refStart;
            IReferencePointUV p2 = refWidth;
            // Only the two derived corners get new reference points; the picked ones are reused as
            // the first two corners.
            IReferencePointUV p3 = getSession().newReferencePoint(bottom);
            IReferencePointUV p4 = getSession().newReferencePoint(top);
            getSession().addRectangle(p1, p2, p3, p4, isDisplay(), false,
                    new EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null));

            // The change transaction is closed before the preview is cleared and the state reset.
            closeChangeTransaction();
            getListener().clearPreview();
            this.reInitialize();
        }
    }
}
