/*
 * Draws an axis-aligned rectangle from two picked points as a small state machine. The first pick
 * stores the start reference point, builds a zero-size RectangleUV there and shows a start
 * crosshair. Pointer moves then reshape that rectangle and push a solid or dashed preview, and the
 * second pick fixes the opposite corner and submits the figure. The current interest area,
 * PICK_FIRST_POINT or PICK_SECOND_POINT, decides which branch each pick and move takes. Submitting
 * adds the rectangle to the session, closes the change transaction, clears the preview and calls
 * reInitialize, which clears the stored points and returns to the first pick.
 */
using com.renvonix.constraint;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.vjsharp.cor;

namespace com.renvonix.engineering.app
{
  public class RectanglePlugin : BlockPrimitivePlugin
  {
      /// <summary>
      /// Marker at the start point; it stays null when the listener is not showing its point page.
      /// </summary>
      private com.renvonix.ui.directX.HotSpotUV startPtCrosshair;

    private RectangleUV rectangle;

    private IReferencePointUV refStart;

    private IReferencePointUV refEnd;

    /// <summary>
    /// Resets to the first-pick state. submitFigure also ends by calling this, so refStart is null
    /// again afterwards and updateCursorHint falls back to the base hint.
    /// </summary>
    public override bool reInitialize()
    {
      RectanglePlugin _this = this;
      base.reInitialize();
      _this.removeCrossHairs();
      refStart = null;
      refEnd = null;
      rectangle = null;
      _this.setCurrentInterestArea(PICK_FIRST_POINT);
      return true;
    }

    [JavaFlags(0)]
    public override string getDefaultCursorID()
    {
      return isDisplay() ? "RECTANGLE_CURSOR" : "CONSTRUCTION_RECTANGLE_CURSOR";
    }

    [JavaFlags(0)]
    public override void previewSelectedPoint(PointUV selectedPoint)
    {
      IReferencePointUV refPoint = getSession().newReferencePoint(selectedPoint);
      processMoveLocation(refPoint);
    }

    [JavaFlags(0)]
    public override void setSelectedPoint(PointUV selectedPoint)
    {
      processPoint(getSession().newReferencePoint(selectedPoint), false);
    }

    [JavaFlags(4)]
    public override void initialize(BlockListener listener)
    {
      base.initialize(listener, "ACTION_RectanglePlugin");
    }

    [JavaFlags(4)]
    public override void initHints()
    {
      base.initHints();
      BlockListener listener = getListener();
      listener.addHintString(PICK_FIRST_POINT, LString.getLocalizedString("DLG_LinePlugin_997"));
      listener.addHintString(PICK_SECOND_POINT, LString.getLocalizedString("DLG_RectanglePlugin_1098"));
      setCurrentInterestArea(PICK_FIRST_POINT);
    }

    /// <summary>
    /// Reshapes the preview only in the second-pick stage, where processPoint has already set
    /// refStart and rectangle. The corners are the start, (start.u, end.v) and (end.u, start.v):
    /// start (2,3) and pointer (7,9) give (2,3), (2,9) and (7,3). When the pointer shares a u or a
    /// v with the start, the rectangle collapses to the start point instead. The hint is refreshed
    /// in both stages.
    /// </summary>
    [JavaFlags(4)]
    public virtual void processMoveLocation(IReferencePointUV refPoint)
    {
      if (getCurrentInterestArea() != PICK_FIRST_POINT)
      {
        refEnd = refPoint;
        PointUV startPoint = refStart.getPoint();
        PointUV endPoint = refEnd.getPoint();
        if (startPoint.v == endPoint.v || startPoint.u == endPoint.u)
        {
          rectangle.modifyRectangle(startPoint, startPoint, startPoint);
        }
        else
        {
          PointUV halfPoint = new PointUV(startPoint.u, endPoint.v);
          PointUV halfPoint1 = new PointUV(endPoint.u, startPoint.v);
          rectangle.modifyRectangle(startPoint, halfPoint, halfPoint1);
        }
        getListener().updatePreview(isDisplay() ? getPreviewSolidSymbol(rectangle) : getPreviewDashedSymbol(rectangle));
      }
      getListener().updateHint(getCurrentInterestArea());
    }

    [JavaFlags(4)]
    public override void processPoint(IReferencePointUV refPoint, bool isFigureAtPoint)
    {
      RectanglePlugin _this = this;
      // First pick: the stage is switched before the start is stored, so pick-start mode and the
      // hint follow. Any earlier crosshair is removed before a new one is made.
      if (getCurrentInterestArea() == PICK_FIRST_POINT)
      {
        setCurrentInterestArea(PICK_SECOND_POINT);
        refStart = refPoint;
        PointUV startPoint = refStart.getPoint();
        rectangle = new RectangleUV(startPoint, new PointUV(startPoint.u, startPoint.v), new PointUV(startPoint.u, startPoint.v));
        if (startPtCrosshair != null)
        {
          startPtCrosshair.remove();
        }
        startPtCrosshair = _this.createCrossHair(refStart);
      }
      else
      {
        // Second pick: the final corners follow the same rule as the preview, but without the
        // collapse for aligned points.
        refEnd = refPoint;
        setCurrentInterestArea(PICK_FIRST_POINT);
        PointUV startPoint = refStart.getPoint();
        PointUV endPoint = refEnd.getPoint();
        rectangle.modifyRectangle(startPoint, new PointUV(startPoint.u, endPoint.v), new PointUV(endPoint.u, startPoint.v));
        _this.submitFigure();
      }
    }

    [JavaFlags(4)]
    public override void setCurrentInterestArea(InterestArea currentInterestArea)
    {
      base.setCurrentInterestArea(currentInterestArea);
      setPickStartMode(getCurrentInterestArea() == PICK_FIRST_POINT);
      getListener().updateHint(getCurrentInterestArea());
    }

    [JavaFlags(4)]
    public override void terminate()
    {
      RectanglePlugin _this = this;
      _this.removeCrossHairs();
      base.terminate();
    }

    /// <summary>
    /// Before a start is picked the base hint is used. Afterwards the hint shows the horizontal and
    /// vertical extents, each measured from the start point: start (0,0) and pointer (3,4) give 3
    /// and 4.
    /// </summary>
    [JavaFlags(4)]
    public override string updateCursorHint(PointUV location)
    {
      return refStart == null
          ? base.updateCursorHint(location)
          : LString.getLocalizedString("DLG_RectanglePlugin", getFormattedMeasurement(refStart.getPoint().distance(new PointUV(location.u, refStart.getPoint().v))), getFormattedMeasurement(refStart.getPoint().distance(new PointUV(refStart.getPoint().u, location.v))));
    }

    [JavaFlags(4)]
    public override void updateMoveLocation(int currentX, int currentY)
    {
      base.updateMoveLocation(currentX, currentY);
      processMoveLocation(getListener().getReferencePoint(currentX, currentY));
    }

    /// <summary>
    /// Returns null when the point page is hidden, so startPtCrosshair is checked for null before
    /// it is removed.
    /// </summary>
    private HotSpotUV createCrossHair(IReferencePointUV refPoint)
    {
      HotSpotUV crosshair = null;
      if (getListener().showingPointPage())
      {
        crosshair = getListener().newHotSpotUV(null, refPoint.getPoint());
        crosshair.setHotSpotType(1);
      }
      return crosshair;
    }

    private void removeCrossHairs()
    {
      if (startPtCrosshair != null)
      {
        startPtCrosshair.remove();
        startPtCrosshair = null;
      }
    }

    private void submitFigure()
    {
            // refStart and refEnd are read here before reInitialize clears them, so this order
            // must stay.
            getSession().addRectangle(refStart, refEnd, isDisplay(), false, new EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null));
      closeChangeTransaction();
      getListener().clearPreview();
      reInitialize();
    }
  }
}
