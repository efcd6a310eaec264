/*
 * Draws a circular arc that starts at an end of an existing line, circular arc or B-spline and
 * leaves it tangent. A click in PICK_SOURCE picks the curve and takes its nearer end as the start.
 * Mouse moves in PICK_END_POINT rebuild a preview arc, and the next click there submits it. The
 * plane comes from the tangent and the chord, the centre from getCenter, and the turning sense
 * from useRightHandRule, which setPreviousQuadrantAndRightHandRule keeps in step with the included
 * angle. click opens a change transaction that submitCircularArc closes before reInitialize clears
 * the state for the next arc.
 */
namespace com.renvonix.design.app.sketchXYZ
{
	using System;
	using com.renvonix.constraint;
	using com.renvonix.design.sketchXYZ;
	using com.renvonix.executive.locale;
	using com.renvonix.geometry;
	using com.renvonix.ui.directX;
	using com.renvonix.utils;
	using com.ms.vjsharp.cor;
	using com.fenvovio.jgl;
	
	public sealed partial class TangentCircularArcXYZPlugin : FigurePrimitivePlugin
	{
		/// <summary>
		/// Runs after each submitted arc, so all arc state, the crosshair and the alignment visuals
		/// are dropped and picking restarts at the source curve.
		/// </summary>
		public override bool reInitialize()
		{
			base.reInitialize();
			this.useRightHandRule = true;
			this.previousQuadrant = 1;
			this.arc = null;
			this.refStart = null;
			this.refEnd = null;
			this.tangentPrimitive = null;
			removeCrossHairs();
			getListener().removeAlignmentVisuals();
			setCurrentInterestArea(PICK_SOURCE);
			return true;
		}
		
		[JavaFlags(0)]
		public PointUV inferRelations(PointUV pickPoint, double worldThreshold, renvonix.engineering.IBlockPrimitive
			 coincidencePrimitive, Sequence alignmentHints)
		{
			// No inference is applied; the pick point is returned unchanged.
			return pickPoint;
		}
		
		[JavaFlags(0)]
		public override string getDefaultCursorID()
		{
			// Display arcs and construction arcs use different cursors.
			return isDisplay() ? "CIRCULARARC_CURSOR" :  "CONSTRUCTION_CIRCULARARC_CURSOR";
		}
		
		[JavaFlags(4)]
		public override void  click(int currentX, int currentY)
		{
			// A transaction is opened on every click, and only a submitted arc closes it.
			setupChangeTransaction();
			if (getCurrentInterestArea() == PICK_SOURCE)
			{
				// findFirstPrimitive supplies the curve, and getPointXYZ supplies the point used
				// to choose the curve's nearer end.
				processPrimitive(getListener().findFirstPrimitive(currentX, currentY), getListener().getPointXYZ(currentX, currentY));
			}
			else
			{
				processPoint(getReferencePoint(currentX, currentY));
			}
		}
		
		[JavaFlags(4)]
		public override void  constrainToInference(Sequence primitives)
		{
			processInferences(primitives);
		}
		
		[JavaFlags(4)]
		public override void  initialize(SketchXYZListener listener)
		{
			base.initialize(listener, "ACTION_CircularArcPlugin");
			setCurrentInterestArea(PICK_SOURCE);
		}
		
		[JavaFlags(4)]
		public override void  initHints()
		{
			base.initHints();
			SketchXYZListener listener = getListener();
			listener.addHintString(PICK_SOURCE, LString.getLocalizedString("DLG_TangentCircularArcPlugin_1"));
			listener.addHintString(PICK_END_POINT, LString.getLocalizedString("DLG_TangentCircularArcPlugin_2"));
		}
		
		[JavaFlags(4)]
		public override void  processPoint(IReferencePointXYZ refPoint)
		{
			if (getCurrentInterestArea() == PICK_SOURCE)
			{
				/* Do Nothing */
			}
			else
			{
				// Sets the end, and only when a centre exists does it return to PICK_SOURCE and
				// submit. When the end lies on the tangent line, the tool stays in end picking.
				if (getCurrentInterestArea() == PICK_END_POINT)
				{
					this.refEnd = refPoint;
					PointXYZ center = getCenter();
					if (center != null)
					{
						setCurrentInterestArea(PICK_SOURCE);
						this.refCenter = getSession().newReferencePoint(center);
						setPreviousQuadrantAndRightHandRule();
						submitCircularArc();
					}
				}
				// The elevation follows every point picked outside PICK_SOURCE.
				getListener().setElevation(refPoint.getPoint());
			}
		}
		
		[JavaFlags(4)]
		public override void  terminate()
		{
			removeCrossHairs();
			base.terminate();
		}
		
		[JavaFlags(4)]
		public override void  setCurrentInterestArea(InterestArea currentInterestArea)
		{
			base.setCurrentInterestArea(currentInterestArea);
			// Start picking is on only while a source curve is awaited.
			setPickStartMode(getCurrentInterestArea() == PICK_SOURCE);
			getListener().updateHint(getCurrentInterestArea());
		}
		
		[JavaFlags(4)]
		public override string updateCursorHint(PointXYZ location)
		{
			bool pickSource = getCurrentInterestArea() == PICK_SOURCE;
			string hint;
			if (this.refStart == null)
			{
				hint = base.updateCursorHint(location);
			}
			else if (getCurrentInterestArea() == PICK_END_POINT && arc != null && refCenter != null)
			{
				double centerDistance = refCenter.getPoint().distance(location);
				double angle = java.lang.Math.abs(arc.getIncludedAngle().getRadians());
				hint = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory", getFormattedMeasurement(centerDistance), getFormattedAngle(angle));
			}
			else
			{
				hint=null;
			}
			return hint;
		}
		
		[JavaFlags(4)]
		public override void  updateMoveLocation(int currentX, int currentY)
		{
			base.updateMoveLocation(currentX, currentY);
			SketchXYZListener listener = getListener();
			// During source picking only lines and circular arcs are rolled over, although a click
			// also accepts B-splines.
			if (getCurrentInterestArea() == PICK_SOURCE)
			{
				System.Object bestObject = listener.getSceneBuilder().findBestObject(currentX, currentY);
				if (bestObject is IFigurePrimitiveXYZ && listener.getContext().canSelectObject(bestObject))
				{
					renvonix.geometry.FigureXYZ figure = ((IFigurePrimitiveXYZ)bestObject).getFigure();
					if (figure is LineXYZ || figure is CircularArcXYZ)
					{
						listener.getRolloverHelper().rolloverObject(bestObject);
						setCurrentInterestArea(PICK_SOURCE);
					}
				}
				updateGuides(listener.getElevationPoint(currentX, currentY));
			}
			else
			{
				IReferencePointXYZ refPoint = listener.getReferencePoint(currentX, currentY);
				this.processMoveLocation(refPoint);
			}
		}
		
		private com.renvonix.ui.directX.HotSpotXYZ createCrossHair(IReferencePointXYZ refPoint)
		{
			return getListener().newHotSpotXYZ(null, refPoint.getPoint());
		}
		
		private PlaneXYZ getArcPlane()
		{
			renvonix.geometry.PlaneXYZ plane;
			// Until the curve, the start and the end are all known, the working plane is used.
			if (tangentPrimitive == null || refStart == null || refEnd == null)
			{
				plane = getContext().getWorkingPlane();
			}
			else
			{
				renvonix.geometry.FigureXYZ figure = tangentPrimitive.getFigure();
				VectorXYZ chordVector = new VectorXYZ(refStart.getPoint(), refEnd.getPoint());
				VectorXYZ tangentVector = null;
				if (figure is LineXYZ)
				{
					LineXYZ line = (LineXYZ)figure;
					// For a line the tangent runs from the picked end along the line's own
					// direction. For an arc, the tangent at the picked end is used.
					if (line.getStart().Equals(refStart.getPoint()))
					{
						tangentVector = new VectorXYZ(line.getStart(), line.getEnd());
					}
					else
					{
						tangentVector = new VectorXYZ(line.getEnd(), line.getStart());
					}
				}
				else if (figure is CircularArcXYZ)
				{
					CircularArcXYZ circularArc = (CircularArcXYZ)figure;
					if (circularArc.getStart().Equals(refStart.getPoint()))
					{
						tangentVector = circularArc.getStartTangent().direction;
					}
					else
					{
						tangentVector = circularArc.getEndTangent().direction;
					}
				}
				else if (figure is BSplineCurveXYZ)
				{
					BSplineCurveXYZ bSpline = (BSplineCurveXYZ)figure;
					// Control points are stored as flat x, y, z triples, and count is the index of
					// the last control point, so its coordinates start at count * 3.
					int count = bSpline.getControlPolygonSize() - 1;
					double[] points = bSpline.getControlPoints();
					// At the start, the tangent runs from the second control point to the first;
					// at the end, it runs from the second-to-last control point to the last.
					if (bSpline.getStart().Equals(refStart.getPoint()))
					{
						PointXYZ p2 = new PointXYZ(points[0], points[1], points[2]);
						PointXYZ p1 = new PointXYZ(points[3], points[4], points[5]);
						tangentVector = new VectorXYZ(p1, p2);
					}
					else
					{
						PointXYZ p2 = new PointXYZ(points[count * 3], points[count * 3 + 1], points[count * 3 + 2]);
						PointXYZ p1 = new PointXYZ(points[(count - 1) * 3], points[(count - 1) * 3 + 1], points[(count - 1) * 3 + 2]);
						tangentVector = new VectorXYZ(p1, p2);
					}
				}
				
				// The normal is tangent × chord, so the plane holds both. When they are parallel
				// (the end lies on the tangent line) no such plane exists, and the preview arc's
				// plane or the working plane is used instead.
				if (tangentVector != null && !tangentVector.isParallel(chordVector))
				{
					VectorXYZ normal = tangentVector.crossProduct(chordVector);
					plane = new PlaneXYZ(refStart.getPoint(), normal, tangentVector);
				}
				else if (arc != null)
				{
					plane = arc.getBasePlane();
				}
				else
				{
					plane = getContext().getWorkingPlane();
				}
			}
			return plane;
		}
		
		/// <summary>
		/// Rebuilds the preview arc as the end point moves. The arc object is reused once it
		/// exists, and the center crosshair is replaced on each move so that only one crosshair is
		/// ever shown.
		/// </summary>
		/// <summary>
		/// The centre of the arc from the start, tangent there to the picked curve, to the end: in
		/// the arc's plane (origin the start, u along the tangent) it lies on the start's normal to
		/// the tangent, as far from the start as from the end. Null when there is no plane.
		/// </summary>
		private PointXYZ getCenter()
		{
			PlaneXYZ plane = getArcPlane();
			if (plane == null)
				return null;
			PointUV end = plane.mapXYZtoUV(refEnd.getPoint());
			if (end.v == 0)
				return null;
			// Example: an end at u = 2, v = 2 gives a centre v of (4 + 4) / 4 = 2, so the centre
			// is (0, 2), which is 2 from the start and 2 from the end. A v of 0 would divide by
			// zero, hence the earlier return.
			return plane.mapUVtoXYZ(new PointUV(0, (end.u * end.u + end.v * end.v) / (2 * end.v)));
		}

		private void  processMoveLocation(IReferencePointXYZ refPoint)
		{
			updateGuides(refPoint.getPoint());
			if (getCurrentInterestArea() != PICK_SOURCE)
			{
				if (getCurrentInterestArea() == PICK_END_POINT)
				{
					this.refEnd = refPoint;
					PointXYZ center = getCenter();
					if (center != null)
					{
						this.refCenter = getSession().newReferencePoint(center);
						setPreviousQuadrantAndRightHandRule();
						PlaneXYZ plane = getArcPlane();
						// The first move builds the arc object; later moves reset its plane and
						// geometry on the same object.
						if (arc == null)
						{
							arc = new CircularArcXYZ(refCenter.getPoint(), refStart.getPoint(), refEnd.getPoint(), plane, useRightHandRule);
						}
						else
						{
							arc.setBasePlane(plane);
							arc.modifyCircularArc(refCenter.getPoint(), refStart.getPoint(), refEnd.getPoint(), useRightHandRule);
						}
						if (centerPtCrosshair != null)
						{
							centerPtCrosshair.remove();
						}
						centerPtCrosshair = createCrossHair(refCenter);
						centerPtCrosshair.setHotSpotType(1);
						Sequence previewDisplaySymbols = getPreviewDisplaySymbols(arc);
						getListener().updatePreview(previewDisplaySymbols);
					}
					else
					{
						// There is no centre for this end, so the stale preview is removed.
						getListener().clearPreview();
					}
				}
			}
			getListener().updateHint(getCurrentInterestArea());
		}
		
		private void  processPrimitive(IFigurePrimitiveXYZ primitive, PointXYZ helperPoint)
		{
			if (primitive != null)
			{
				renvonix.geometry.FigureXYZ figure = primitive.getFigure();
				if (figure is LineXYZ || figure is CircularArcXYZ || figure is BSplineCurveXYZ)
				{
					this.tangentPrimitive = primitive;
					if (helperPoint != null)
					{
						SketchXYZListener listener = getListener();
						double startDistance = helperPoint.distance(figure.getStart());
						double endDistance = helperPoint.distance(figure.getEnd());
						// The start is the curve end nearer the helper point, and a tie picks the
						// curve's start.
						if (startDistance <= endDistance)
						{
							this.refStart = listener.getCoincidentReferencePoint(primitive.getReferencePoint(figure.getStart()));
						}
						else
						{
							this.refStart = listener.getCoincidentReferencePoint(primitive.getReferencePoint(figure.getEnd()));
						}
						// Without a coincident reference point the tool stays in source picking,
						// though tangentPrimitive is kept.
						if (refStart != null)
						{
							setCurrentInterestArea(FigurePrimitivePlugin.PICK_END_POINT);
							listener.setElevation(refStart.getPoint());
						}
					}
				}
			}
		}
		
		private void  removeCrossHairs()
		{
			if (centerPtCrosshair != null)
			{
				centerPtCrosshair.remove();
				centerPtCrosshair = null;
			}
		}
		
		private void  setPreviousQuadrantAndRightHandRule()
		{
			if (arc == null)
				return ;
			// Near a half turn, the arc's current plane and a freshly computed one can face
			// opposite ways. In that case the sense flips and previousQuadrant is left unchanged.
			if (arc != null && java.lang.Math.abs(arc.getIncludedAngle().getDegrees()) > 170 && refStart != null && refEnd != null)
			{
				PlaneXYZ plane = (arc != null)?arc.getBasePlane():this.getArcPlane();
				PlaneXYZ checkPlane = this.getArcPlane();
				if (plane.normal.dotProduct(checkPlane.normal) < 0)
				{
					this.useRightHandRule = !this.useRightHandRule;
					return;
				}
			}
			AngleUV angle = arc.getIncludedAngle();
			int quadrant = angle.getQuadrant();
			// Going from quadrant 1 straight to quadrant 4 sets useRightHandRule false, and going
			// from 4 to 1 sets it true; any other move keeps it as it is.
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
		
		private void  submitCircularArc()
		{
			PlaneXYZ plane = getArcPlane();
			IFigurePrimitiveXYZ newPrimitive = getSession().newTangentCircularArcPrimitive(tangentPrimitive, this.refCenter, this.refStart, this.refEnd, plane, this.useRightHandRule, isDisplay(), false, new com.renvonix.engineering.EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null));
			if (newPrimitive != null)
			{
				// The new primitive is wrapped in a one-element sequence so processInferences can
				// constrain it.
				Sequence data = new com.fenvovio.jgl.Array(1, newPrimitive);
				constrainToInference(data);
			}
			// Closes the transaction opened in click, then clears the preview and resets for the
			// next arc.
			closeChangeTransaction();
			getListener().clearPreview();
			reInitialize();
		}
		
		/// <summary>
		/// One past PICK_END_POINT, which gives the source step its own interest-area value.
		/// </summary>
		private static readonly InterestArea PICK_SOURCE = new InterestArea((short) (FigurePrimitivePlugin.PICK_END_POINT.getValue() + 1));
		/// <summary>
		/// The arc's turning sense, handed to both the preview and the submitted primitive.
		/// previousQuadrant holds the quadrant of the last included angle and is used to detect
		/// moves between quadrants 1 and 4.
		/// </summary>
		private bool useRightHandRule = true;
		private int previousQuadrant = 1;
		private CircularArcXYZ arc;
		private IReferencePointXYZ refStart;
		private IReferencePointXYZ refEnd;
		private IReferencePointXYZ refCenter;
		/// <summary>
		/// At most one centre crosshair exists: processMoveLocation replaces it and
		/// removeCrossHairs clears it.
		/// </summary>
		private com.renvonix.ui.directX.HotSpotXYZ centerPtCrosshair;
		[NonSerialized]
		[JavaFlags(130)]
		private IFigurePrimitiveXYZ tangentPrimitive;
	}
}
