/*
 * Draws a circular arc from three picks: start point, end point, then a point the arc passes
 * through. processPoint handles clicks and steps the interest area PICK_START_POINT →
 * PICK_END_POINT → PICK_RADIUS_POINT. processMoveLocation handles cursor moves and previews a
 * dashed chord during the end pick, then a live arc with a centre crosshair during the third pick.
 * getCenter derives the centre from the three points. useRightHandRule and previousQuadrant carry
 * the sweep direction from move to move, and submitCircularArc reads that direction when it
 * creates the primitive. After a submit, reInitialize clears the state for the next arc.
 */
namespace com.renvonix.design.app.sketchXYZ
{
	using System;
	using Point = System.Drawing.Point;

	public sealed class ThreePointCircularArcXYZPlugin : com.renvonix.design.app.sketchXYZ.FigurePrimitivePlugin
	{
		/// <summary>
		/// Direction flag passed to modifyCircularArc and newCircularArcPrimitive; it is toggled
		/// when the plane normal reverses and forced when the included angle crosses between
		/// quadrants 1 and 4.
		/// </summary>
		private bool useRightHandRule;
		/// <summary>
		/// Preview arc, created on the start pick; the later stages call it without a null check,
		/// so they rely on that pick having happened.
		/// </summary>
		private com.renvonix.geometry.CircularArcXYZ arc;
		/// <summary>
		/// Quadrant of the included angle at the last update; starts at 1 to match useRightHandRule
		/// starting true.
		/// </summary>
		private int previousQuadrant;
		private com.renvonix.constraint.IReferencePointXYZ refStart;
		private com.renvonix.constraint.IReferencePointXYZ refEnd;
		private com.renvonix.constraint.IReferencePointXYZ refIntermediate;
		private com.renvonix.constraint.IReferencePointXYZ refCenter;
		private com.renvonix.ui.directX.HotSpotXYZ startPtCrosshair;
		private com.renvonix.ui.directX.HotSpotXYZ endPtCrosshair;
		private com.renvonix.ui.directX.HotSpotXYZ centerPtCrosshair;
		public override bool reInitialize()
		{
			base.reInitialize();
			useRightHandRule = true;
			previousQuadrant = 1;
			arc = null;
			refStart = null;
			refEnd = null;
			refIntermediate = null;
			// Crosshairs are removed before the interest area resets, so no markers from the last
			// arc stay on screen.
			removeCrossHairs();
			setCurrentInterestArea(com.renvonix.design.app.sketchXYZ.FigurePrimitivePlugin.PICK_START_POINT);
			return true;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.geometry.PointUV inferRelations(com.renvonix.geometry.PointUV pickPoint, double worldThreshold, com.renvonix.engineering.IBlockPrimitive coincidencePrimitive, com.fenvovio.jgl.Sequence alignmentHints)
		{
			// Returns the pick unchanged: this tool applies no inferred relations.
			return pickPoint;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public override System.String getDefaultCursorID()
		{
			// Construction geometry gets its own cursor.
			return ((!isDisplay())?"CONSTRUCTION_CIRCULARARC_CURSOR":"CIRCULARARC_CURSOR");
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public override void previewSelectedPoint(com.renvonix.geometry.PointXYZ selectedPoint)
		{
			// Typed coordinates go through the same path as cursor moves, wrapped in a session
			// reference point.
			com.renvonix.constraint.IReferencePointXYZ tempRef = getSession().newReferencePoint(selectedPoint);
			processMoveLocation(tempRef);
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public override void setSelectedPoint(com.renvonix.geometry.PointXYZ selectedPoint)
		{
			com.renvonix.constraint.IReferencePointXYZ tempRef = getSession().newReferencePoint(selectedPoint);
			// Typed coordinates go through the same path as clicks.
			processPoint(tempRef);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void constrainToInference(com.fenvovio.jgl.Sequence primitives)
		{
			processInferences(primitives);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void initialize(com.renvonix.design.app.sketchXYZ.SketchXYZListener listener)
		{
			base.initialize(listener, "ACTION_CircularArcPlugin");
			setCurrentInterestArea(com.renvonix.design.app.sketchXYZ.FigurePrimitivePlugin.PICK_START_POINT);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void initHints()
		{
			base.initHints();
			com.renvonix.design.app.sketchXYZ.SketchXYZListener sceneListener = getListener();
			sceneListener.addHintString(com.renvonix.design.app.sketchXYZ.FigurePrimitivePlugin.PICK_START_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ThreePointCircularArcPlugin_1"));
			sceneListener.addHintString(com.renvonix.design.app.sketchXYZ.FigurePrimitivePlugin.PICK_END_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ThreePointCircularArcPlugin_2"));
			sceneListener.addHintString(com.renvonix.design.app.sketchXYZ.FigurePrimitivePlugin.PICK_RADIUS_POINT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ThreePointCircularArcPlugin_3"));
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void processPoint(com.renvonix.constraint.IReferencePointXYZ refPoint)
		{
			if (getCurrentInterestArea() == PICK_START_POINT)
			{
				refStart = refPoint;
				com.renvonix.geometry.PointXYZ tempPointXYZ = refStart.getPoint();
				// The arc starts degenerate, with start, end and through point all at the picked
				// point, on the working plane.
				arc = new com.renvonix.geometry.CircularArcXYZ(tempPointXYZ, tempPointXYZ, tempPointXYZ, getContext().getWorkingPlane(), true);
				if (startPtCrosshair != null)
				{
					startPtCrosshair.remove();
				}
				startPtCrosshair = createCrossHair(refPoint);
				startPtCrosshair.setHotSpotType(1);
				setCurrentInterestArea(com.renvonix.design.app.sketchXYZ.FigurePrimitivePlugin.PICK_END_POINT);
			}
			else if (getCurrentInterestArea() == PICK_END_POINT)
			{
				refEnd = refPoint;
				// The preview arc is rebased on the plane that getArcPlane returns for start and
				// end with no third point.
				com.renvonix.geometry.PlaneXYZ plane = getArcPlane(refStart.getPoint(), refEnd.getPoint(), null);
				arc.setBasePlane(plane);
				if (endPtCrosshair != null)
				{
					endPtCrosshair.remove();
				}
				endPtCrosshair = createCrossHair(refPoint);
				endPtCrosshair.setHotSpotType(1);
				setCurrentInterestArea(com.renvonix.design.app.sketchXYZ.FigurePrimitivePlugin.PICK_RADIUS_POINT);
			}
			else
			{
				refIntermediate = refPoint;
				// Collinear picks give a null centre, and the interest area stays on the third
				// pick so the user must click again.
				com.renvonix.geometry.PointXYZ center = getCenter(refStart.getPoint(), refIntermediate.getPoint(), refEnd.getPoint());
				if (center != null)
				{
					setCurrentInterestArea(PICK_START_POINT);
					refCenter = getSession().newReferencePoint(center);
					setPreviousQuadrantAndRightHandRule();
					// submitCircularArc calls reInitialize, which clears the references and
					// crosshairs for the next arc.
					submitCircularArc();
				}
			}
			// Elevation follows every click, including a third pick that was rejected.
			getListener().setElevation(refPoint.getPoint());
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void setCurrentInterestArea(com.renvonix.utils.InterestArea currentInterestArea)
		{
			base.setCurrentInterestArea(currentInterestArea);
			// Pick-start mode is on only in the first stage, and each change of stage refreshes
			// the hint.
			setPickStartMode(getCurrentInterestArea() == PICK_START_POINT);
			getListener().updateHint(getCurrentInterestArea());
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void terminate()
		{
			removeCrossHairs();
			base.terminate();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.String updateCursorHint(com.renvonix.geometry.PointXYZ location)
		{
			System.String returnResult;
			if (refStart == null)
			{
				returnResult = base.updateCursorHint(location);
			}
			else if (getCurrentInterestArea() == PICK_RADIUS_POINT && refCenter != null)
			{
				// Shows the distance from the last computed centre to the cursor, which is the
				// radius through the cursor. Example: centre (1,1) and cursor (0,0) show about
				// 1.414.
				returnResult = com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_X", getFormattedMeasurement(refCenter.getPoint().distance(location)));
			}
			else
			{
				// No cursor text while the end point is being picked.
				returnResult = null;
			}
			return returnResult;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void updateMoveLocation(int currentX, int currentY)
		{
			base.updateMoveLocation(currentX, currentY);
			// Screen coordinates are turned into a reference point, so the move path and typed
			// points share processMoveLocation.
			com.renvonix.constraint.IReferencePointXYZ refPoint = getListener().getReferencePoint(currentX, currentY);
			processMoveLocation(refPoint);
		}
		private com.renvonix.ui.directX.HotSpotXYZ createCrossHair(com.renvonix.constraint.IReferencePointXYZ refPoint)
		{
			return getListener().newHotSpotXYZ(null, refPoint.getPoint());
		}
		/// <summary>
		/// Circumcentre of three points, worked out in the UV frame of their plane. csA is twice
		/// the signed triangle area, so collinear points make it zero and give infinite or NaN
		/// coordinates, for which null is returned. Example: (0,0), (2,0), (0,2) give csA = 4, csD = -8, csB =
		/// 8, and a centre of (1,1).
		/// </summary>
		private com.renvonix.geometry.PointXYZ getCenter(com.renvonix.geometry.PointXYZ point1, com.renvonix.geometry.PointXYZ point2, com.renvonix.geometry.PointXYZ point3)
		{
			// All three points define the local plane, so their UV coordinates lie in one 2D
			// frame.
			com.renvonix.geometry.PlaneXYZ localPlane = getArcPlane(point1, point2, point3);
			com.renvonix.geometry.PointUV tempPointUV1 = localPlane.mapXYZtoUV(point1);
			com.renvonix.geometry.PointUV tempPointUV2 = localPlane.mapXYZtoUV(point2);
			com.renvonix.geometry.PointUV tempPointUV3 = localPlane.mapXYZtoUV(point3);
			double pointXOne = tempPointUV1.u;
			double pointYOne = tempPointUV1.v;
			double pointXTwo = tempPointUV2.u;
			double pointYTwo = tempPointUV2.v;
			double pointXThree = tempPointUV3.u;
			double pointYThree = tempPointUV3.v;
			double rowOneSquares = (pointXOne) * pointXOne + pointYOne * pointYOne;
			double rowTwoSquares = pointXTwo * pointXTwo + pointYTwo * pointYTwo;
			double rowThreeSquares = pointXThree * pointXThree + pointYThree * pointYThree;
			// csA is the 3x3 determinant with rows (u, v, 1), and csD and csB are its cofactor
			// forms with u²+v² in place of one column.
			double csA = pointXOne * (pointYTwo - pointYThree) - pointYOne * (pointXTwo - pointXThree) + 1.0 * (pointXTwo * pointYThree - pointXThree * pointYTwo);
			double csD = (-1.0) * (rowOneSquares * (pointYTwo - pointYThree) - (pointYOne * (rowTwoSquares - rowThreeSquares)) + 1.0 * (rowTwoSquares * pointYThree - rowThreeSquares * pointYTwo));
			double csB = rowOneSquares * (pointXTwo - pointXThree) - pointXOne * (rowTwoSquares - rowThreeSquares) + 1.0 * (rowTwoSquares * pointXThree - rowThreeSquares * pointXTwo);
			com.renvonix.geometry.PointUV newPointXYZ = new com.renvonix.geometry.PointUV((-1.0) * csD / (2.0 * csA), (-1.0) * csB / (2.0 * csA));
			com.renvonix.geometry.PointXYZ theCenter = localPlane.mapUVtoXYZ(newPointXYZ);
			return theCenter.isValid() ? theCenter : null;
		}
		private void processMoveLocation(com.renvonix.constraint.IReferencePointXYZ refPoint)
		{
			// Guides follow the cursor in every stage, including before the start pick.
			updateGuides(refPoint.getPoint());
			if (getCurrentInterestArea() != PICK_START_POINT)
			{
				if (getCurrentInterestArea() == PICK_END_POINT)
				{
					refEnd = refPoint;
					// During the end pick only the chord is previewed, as a dashed line.
					com.renvonix.geometry.LineXYZ line = new com.renvonix.geometry.LineXYZ(refStart.getPoint(), refEnd.getPoint());
					com.fenvovio.jgl.Sequence tempSequence = new com.fenvovio.jgl.Array(1, getPreviewDashedSymbol(line));
					getListener().updatePreview(tempSequence);
				}
				else
				{
					// The through point is overwritten on every move, so a click commits the
					// latest one.
					refIntermediate = refPoint;
					com.renvonix.geometry.PointXYZ center = getCenter(refStart.getPoint(), refIntermediate.getPoint(), refEnd.getPoint());
					if (center != null)
					{
						refCenter = getSession().newReferencePoint(center);
						// Runs before modifyCircularArc, so it reads the included angle of the
						// previous preview, not the one about to be built.
						setPreviousQuadrantAndRightHandRule();
						com.renvonix.geometry.PlaneXYZ basePlane = arc.getBasePlane();
						com.renvonix.geometry.PlaneXYZ newPlane = getArcPlane(refCenter.getPoint(), refStart.getPoint(), refEnd.getPoint());
						// A negative dot product means the new plane normal points away from the
						// old one, for example when the through point crosses the chord. The
						// direction flag is toggled to offset the reversed normal.
						if ((basePlane.normal.dotProduct(newPlane.normal)) < 0)
						{
							useRightHandRule = !useRightHandRule;
						}
						arc.setBasePlane(newPlane);
						arc.modifyCircularArc(refCenter.getPoint(), refStart.getPoint(), refEnd.getPoint(), useRightHandRule);
						if (centerPtCrosshair != null)
						{
							centerPtCrosshair.remove();
						}
						centerPtCrosshair = createCrossHair(refCenter);
						centerPtCrosshair.setHotSpotType(1);
						com.fenvovio.jgl.Sequence display = getPreviewDisplaySymbols(arc);
						getListener().updatePreview(display);
					}
					else
					{
						// Collinear points leave no arc to show, so the preview is cleared.
						getListener().clearPreview();
					}
				}
			}
			getListener().updateHint(getCurrentInterestArea());
		}
		private void removeCrossHairs()
		{
			if (startPtCrosshair != null)
			{
				startPtCrosshair.remove();
				startPtCrosshair = null;
			}
			if (centerPtCrosshair != null)
			{
				centerPtCrosshair.remove();
				centerPtCrosshair = null;
			}
			if (endPtCrosshair != null)
			{
				endPtCrosshair.remove();
				endPtCrosshair = null;
			}
		}
		private void setPreviousQuadrantAndRightHandRule()
		{
			// Only the 4→1 and 1→4 transitions change the flag: 4→1 forces true and 1→4 forces
			// false. The quadrant is always recorded. Example: previous 1 and now 4 sets false.
			com.renvonix.geometry.AngleUV arcAngle = arc.getIncludedAngle();
			int quad = arcAngle.getQuadrant();
			switch (quad)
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
			previousQuadrant = quad;
		}
		private void submitCircularArc()
		{
			// Repeats the normal check from processMoveLocation against the plane the arc was last
			// given.
			com.renvonix.geometry.PlaneXYZ basePlane = arc.getBasePlane();
			com.renvonix.geometry.PlaneXYZ newPlane = getArcPlane(refCenter.getPoint(), refStart.getPoint(), refEnd.getPoint());
			if ((basePlane.normal.dotProduct(newPlane.normal)) < 0)
			{
				useRightHandRule = !useRightHandRule;
			}
			// The new primitive goes on the context's current layer.
			com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive = getSession().newCircularArcPrimitive(refCenter, refStart, refEnd, newPlane, useRightHandRule, isDisplay(), false, new com.renvonix.engineering.EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null));
			if (primitive != null)
			{
				// Inference constraints apply only when a primitive was created; the transaction
				// is closed and the tool reset either way.
				constrainToInference(new com.fenvovio.jgl.Array(1, primitive));
			}
			closeChangeTransaction();
			getListener().clearPreview();
			reInitialize();
		}
		public ThreePointCircularArcXYZPlugin() : base()
		{
			// Same defaults that reInitialize restores.
			useRightHandRule = true;
			previousQuadrant = 1;
		}
	}
}
