/*
 * Collects clicked points into a spline block and shows a rubber-band preview while the mouse
 * moves. Each pick goes through processPoint, which appends the point to refPoints and to the
 * SplineUV used for previews. refPoints holds the reference points that are later handed to the
 * session. Hover and drag go through processDragLocation, which briefly appends the cursor point,
 * previews the result and removes it again. The interest area drives pick start mode, so the first
 * pick starts a new spline and later picks extend it. On terminate or cancel, a spline with at
 * least two points is submitted and everything resets.
 */
namespace com.renvonix.engineering.app
{
	using System;
	using com.renvonix.constraint;
	using com.renvonix.geometry;
	using com.renvonix.utils;
	using com.fenvovio.jgl;

/// <summary> Title: SplinePlugin
/// Description: Extends BlockPrimitivePlugin and allows a user to draw a 
/// spline block by selecting an arbitrary number of points.
/// </summary>

	public sealed class SplinePlugin : BlockPrimitivePlugin
	{
		/// <summary>
		/// Starts with no picked points and no spline; the spline object is created on the first
		/// pick in processPoint.
		/// </summary>
		public SplinePlugin()
		{
			refPoints = new com.fenvovio.jgl.Array();
			spline = null;
		}
		public override string getDefaultCursorID()
		{
			return isDisplay() ? "SPLINE_CURSOR" : "CONSTRUCTION_SPLINE_CURSOR";
		}
		/// <summary> Preview the preview spline with the selected Point</summary>
		/// <param name="selectedPoint">Point highlighted by the mouse
		/// </param>
		public override void previewSelectedPoint(PointUV selectedPoint)
		{
			IReferencePointUV referencePoint = getSession().newReferencePoint(selectedPoint);
			processDragLocation(referencePoint);
		}
		/// <summary> Cancels a change Transaction</summary>
		public override void cancelChangeTransaction()
		{
			// Only acts while a change transaction is open. A spline with two or more picked
			// points is kept by submitting it. With zero or one point there is nothing to draw, so
			// the session transaction is cancelled instead. The status is cleared in both cases.
			if ((true).Equals(getChangeTransactionStatus()))
			{
				if (refPoints.size() > 1)
					submitSpline();
				else
					getSession().cancelChangeTransaction();
				setChangeTransactionStatus(false);
			}
		}
		/// <summary> Reinitializes the plugin by clearing the picked points</summary>
		public override bool reInitialize()
		{
			base.reInitialize();
			spline = null;
			refPoints.clear();
			// Returning to the first-point area also turns pick start mode on, so the next pick
			// creates a fresh spline.
			setCurrentInterestArea(PICK_FIRST_POINT);
			return true;
		}
		/// <summary> Adds the selected point to the spline</summary>
		/// <param name="selectedPoint">Point highlighted by the mouse</param>
		public override void setSelectedPoint(PointUV selectedPoint)
		{
			IReferencePointUV referencePoint = getSession().newReferencePoint(selectedPoint);
			getListener().addConstraintHotSpot(referencePoint);
			// The picked point is registered as a constraint hot spot before it becomes part of
			// the spline.
			processPoint(referencePoint, false);
		}

		/// <summary> Previews the spline as the mouse is dragged
		/// </summary>
		/// <param name="currentX">Current X Location
		/// </param>
		/// <param name="currentY">Current Y Location
		/// </param>
		public override void updateDragLocation(int currentX, int currentY)
		{
			base.updateDragLocation(currentX, currentY);
			processDragLocation(getListener().getReferencePoint(currentX, currentY));
			getListener().updateHint(getCurrentInterestArea());
		}
		public override void initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_SplinePlugin");
		}
		public override void initHints()
		{
			base.initHints();
			// Set the Hint for each interest area
			BlockListener listener = getListener();
			listener.addHintString(PICK_FIRST_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_LinePlugin_997"));
			listener.addHintString(PICK_NEXT_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_SplinePlugin_1110"));
			setCurrentInterestArea(PICK_FIRST_POINT);
			
		}
		public override com.renvonix.constraint.IReferencePointUV getReferencePoint(int currentX, int currentY)
		{
			return getListener().getReferencePoint(currentX, currentY, true, true);
		}
		/// <summary> Button click for plugin (picking of location)</summary>
		public override void processPoint(com.renvonix.constraint.IReferencePointUV point, bool isFigureAtPoint)
		{
			// Only the first pick allocates a new spline; later picks extend the existing one, so
			// spline is non-null from here on.
			if (isInPickStartMode())
			{
				spline = new SplineUV();
			}
			
			refPoints.add(point);
			spline.addTail(point.getPoint());

			// A single point has nothing to preview, so previewing starts with the second pick;
			// the interest area is switched below, which turns pick start mode off.
			if (!isInPickStartMode())
			{
				// if we are working on another tail, update the preview
				processPreviewUpdate();
			}
			
			setCurrentInterestArea(PICK_NEXT_POINT);
		}
		public override void setCurrentInterestArea(com.renvonix.utils.InterestArea currentInterestArea)
		{
			base.setCurrentInterestArea(currentInterestArea);
			// Pick start mode is tied to the interest area: it is true only for the first-point
			// area and false for any other.
			setPickStartMode(getCurrentInterestArea() == PICK_FIRST_POINT ? true : false);
			getListener().updateHint(getCurrentInterestArea());
			
		}
		/// <summary> Submits the spline upon completion of plugin.</summary>
		public override void terminate()
		{			
			submitSpline();
			base.terminate();
		}
		/// <summary> Preview the Portion of the Spline from the last selected point
		/// to the selected point.
		/// </summary>
		/// <param name="currentX">Current X Location.</param>
		/// <param name="currentY">Current Y Location.</param>
		public override void updateMoveLocation(int currentX, int currentY)
		{
			base.updateMoveLocation(currentX, currentY);
			// Moving without a button held gives the same preview as dragging, and
			// updateDragLocation also runs its own base handling.
			updateDragLocation(currentX, currentY);
		}
		/// <summary> Preview the preview spline by setting the nextPoint of the preview spline 
		/// to selected point
		/// </summary>
		/// <param name="refPoint">Point under the mouse</param>
		private void  processDragLocation(IReferencePointUV refPoint)
		{
			PointUV point = refPoint.getPoint();
			if (isInPickStartMode())
			{
				setCurrentInterestArea(PICK_FIRST_POINT);
			}
			else
			{
				// do not process if zero length segment
				if (!point.Equals(spline.getEnd()))
				{
					spline.addTail(point);
				    processPreviewUpdate();
					spline.removeTail();
				}
				setCurrentInterestArea(PICK_NEXT_POINT);
			}
		}
		/// <summary> updates the preview of a spline</summary>
		private void  processPreviewUpdate()
		{
			if (spline != null)
			{
				// Display splines are previewed solid, construction splines dashed.
				getListener().updatePreview(isDisplay() ? getPreviewSolidSymbol(spline) : getPreviewDashedSymbol(spline));
			}
		}
		/// <summary> submits the spline
		/// </summary>
		private void  submitSpline()
		{
			// A spline needs at least two picked points; with fewer, nothing is created and the
			// points stay in place.
			if (refPoints.size() > 1)
			{
				getSession().newSplinePrimitive(refPoints, isDisplay(), false, new EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null));
				// close the Change Transaction
				closeChangeTransaction();
				refPoints.clear();
				getListener().clearPreview();
				// reInitialize also drops the preview spline and returns to first-point picking.
				reInitialize();
			}
		}
		private Sequence refPoints;
		private SplineUV spline;
	}
}
