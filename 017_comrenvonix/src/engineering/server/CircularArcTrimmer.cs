/*
 * Trims a circular arc primitive against the intersections held in a TrimSolutionData. Case 3
 * deletes the arc outright. Case 0 cuts out the part between two intersection points and keeps up
 * to two arcs on the same centre. Any other case keeps one arc ending at the first intersection.
 * Each new arc has its cut ends made coincident with the intersected primitives, and takes over
 * the source's constraints and fixes. The source is then deleted while the related reference
 * figures are held fixed, and the definition is re-evaluated.
 */
using System;
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using java.util;

namespace com.renvonix.engineering.server
{
	public class CircularArcTrimmer : Trimmer
	{
		public CircularArcTrimmer(BlockDefinitionSession session) : base(session)
		{
		}

		/// <summary>
		/// The case number decides how the arc is cut. Apart from case 3, nothing changes when the
		/// solution lists no intersections.
		/// </summary>
		public override void  trim(TrimSolutionData solution)
		{
			Sequence iList = solution.getIntersections();
			BlockPrimitive srcPrimitive = solution.getSource();
			int intersect = solution.getCaseNumber();
			if (intersect == 3)
			{
				deletePrimitive(srcPrimitive, true);
				getSession().evaluateDefinition();
			}
			else if (!(iList.size() == 0))
			{
				// The right-hand-rule flag decides the order of the two cut points in case 0, and
				// which end is kept in the other cases.
				bool srcClockwise = ((CircularArcUV) srcPrimitive.getFigure()).isRightHandRule();
				BlockPrimitive extend2 = null;

				CircularArcUV srcFigure = (CircularArcUV) srcPrimitive.getFigure();

				ReferenceCircleUV srcRefCurve = (ReferenceCircleUV) srcPrimitive.getPrimaryReferenceFigureLocal();
				ReferencePointUV srcRefCenter = srcPrimitive.getReferencePointLocal(srcRefCurve.getCircle().getCenter());
				ReferencePointUV srcRefStartPoint = srcPrimitive.getReferencePointLocal(srcFigure.getStart());
				ReferencePointUV srcRefEndPoint = srcPrimitive.getReferencePointLocal(srcFigure.getEnd());

				PointUV refPoint2 = null;
				ReferenceFigureUV refFigure2 = null;

				// Each intersection pair holds the cut point and the primitive it lies on. With
				// only one pair, extend2, refPoint2 and refFigure2 stay null.
				Pair pair = (Pair) iList.at(0);
				PointUV point1 = (PointUV) pair.first;
				BlockPrimitive targetPrimitive1 = (BlockPrimitive) pair.second;

				ReferenceFigureUV refFigure1 = targetPrimitive1.getPrimaryReferenceFigureLocal();

				if ((iList.size() > 1))
				{
					pair = (Pair) iList.at(1);
					refPoint2 = (PointUV) pair.first;
					extend2 = (BlockPrimitive) pair.second;
					refFigure2 = extend2.getPrimaryReferenceFigureLocal();
				}
				// This is true when both cuts lie on one primitive, such as a spline crossing the
				// arc twice. That spline is then rebuilt once in case 0 with both points, rather
				// than here.
				bool tp1tp2same = targetPrimitive1 == extend2;

				// Compute MeshPoints if Targetprimitive1 is a SplineUV
				if (targetPrimitive1.getFigure() is SplineUV && !tp1tp2same)
				{
					// When getNewSplinePoints returns points, the target spline is replaced by a
					// new spline primitive built from them, and targetPrimitive1 is repointed to
					// it. On null, the original spline is kept.
					Sequence points = solution.getNewSplinePoints(((SplineUV) targetPrimitive1.getFigure()).getMeshPoints(), point1);
					if (points != null)
					{
						BlockPrimitive tempBlockPrimitive = (BlockPrimitive) getSession().newSplinePrimitive(createReferencePolygon(points), true, false, srcPrimitive.getHeaderProperties());
						deletePrimitive(targetPrimitive1, true);
						targetPrimitive1 = tempBlockPrimitive;
					}
				}

				// Case 0 removes the middle of the arc between the two cuts. Every other case
				// except 3 trims one end off.
				switch (intersect)
				{
					case 0: 
                        com.renvonix.constraint.server.ReferenceCircleUV newConstraint1 = null;
                        com.renvonix.constraint.server.ReferenceCircleUV newConstraint2 = null;

						ReferencePointUV newRefPoint1 = null;
						ReferencePointUV newRefPoint2 = null;

						ReferencePointUV buildRefPoint1 = srcRefStartPoint;
						ReferencePointUV buildRefPoint2 = srcRefEndPoint;

						// For a right-hand arc the two cut points are swapped. This makes
						// newRefPoint1 the end of the piece that starts at the source start, and
						// newRefPoint2 the start of the piece that ends at the source end.
						if (srcClockwise)
						{
							newRefPoint1 = getSession().newReferencePointLocal(refPoint2);
							newRefPoint2 = getSession().newReferencePointLocal(point1);
						}
						else
						{
							newRefPoint1 = getSession().newReferencePointLocal(point1);
							newRefPoint2 = getSession().newReferencePointLocal(refPoint2);
						}

						// When both cuts fall on the arc's own start and end, no piece remains, so
						// the arc is simply deleted.
						if (buildRefPoint1.isEqual(newRefPoint1) && newRefPoint2.isEqual(buildRefPoint2))
						{
							deletePrimitive(srcPrimitive, true);
							getSession().evaluateDefinition();
							return;
						}

						// Extend The intersected Geometry
						if (extend2.getFigure() is SplineUV)
						{
							Sequence points = null;
							if (tp1tp2same)
							{
								// When both cuts lie on the same spline, both points are passed,
								// and targetPrimitive1 is updated together with extend2.
								points = solution.getNewSplinePoints(((SplineUV) extend2.getFigure()).getMeshPoints(), point1, refPoint2);
							}
							else
							{
								points = solution.getNewSplinePoints(((SplineUV) extend2.getFigure()).getMeshPoints(), refPoint2);
							}
							if (points != null)
							{
								BlockPrimitive tempBlockPrimitive = (BlockPrimitive) getSession().newSplinePrimitive(createReferencePolygon(points), true, false, srcPrimitive.getHeaderProperties());
								deletePrimitive(extend2, true);
								extend2 = tempBlockPrimitive;
								if (tp1tp2same)
									targetPrimitive1 = tempBlockPrimitive;
							}
						}

						// The first piece, from the source start to newRefPoint1, is only built
						// when those two points differ.
						if (!newRefPoint1.getPoint().Equals(buildRefPoint1.getPoint()))
						{
							BlockPrimitive arc1Primitive = (BlockPrimitive) getSession().newCircularArcPrimitive(srcRefCenter, buildRefPoint1, newRefPoint1, srcClockwise, true, false, srcPrimitive.getHeaderProperties());
							newConstraint1 = (ReferenceCircleUV) arc1Primitive.getPrimaryReferenceFigureLocal();
							// This pins the new cut point onto the new arc's circle.
							getSession().recordConstrainCoincident(newConstraint1, newRefPoint1);

							ReferencePointUV linkPoint = null;
							// These flags are true when the figure is not a SplineUV. Only then is
							// the cut point tied to the target's reference figure at a point.
							bool tp1IsSpline = !(targetPrimitive1.getFigure() is SplineUV);
							bool extend2IsSpline = !(extend2.getFigure() is SplineUV);

							if (srcClockwise)
							{
								// If the intersected primitive already has a reference point at
								// the cut, the new point is made coincident with it. Otherwise a
								// non-spline target gets a point-on-figure coincidence at that
								// point.
								linkPoint = extend2.getReferencePointLocal(refPoint2);
								if (linkPoint != null)
								{
									getSession().recordConstrainCoincident(linkPoint, newRefPoint1);
								}
								else
								{
									if (extend2IsSpline)
										getSession().recordConstrainCoincident(newRefPoint1, newRefPoint1.getPoint(), refFigure2, refPoint2);
								}
							}
							else
							{
								linkPoint = targetPrimitive1.getReferencePointLocal(point1);
								if (linkPoint != null)
								{
									getSession().recordConstrainCoincident(linkPoint, newRefPoint1);
								}
								else
								{
									if (tp1IsSpline)
										getSession().recordConstrainCoincident(newRefPoint1, newRefPoint1.getPoint(), refFigure1, point1);
								}
							}

							// Primary constraints go to this piece only when no second piece will
							// be built. Otherwise arc2 receives them below.
							if (buildRefPoint2.getPoint().Equals(newRefPoint2.getPoint()))
							{
								copyPrimaryConstraints(srcPrimitive, arc1Primitive);
							}
							copyFixes(srcPrimitive, arc1Primitive);
						}

						// The second piece runs from newRefPoint2 to the source end and is only
						// built when those points differ.
						if (!buildRefPoint2.getPoint().Equals(newRefPoint2.getPoint()))
						{
							BlockPrimitive arc2Primitive = (BlockPrimitive) getSession().newCircularArcPrimitive(srcRefCenter, newRefPoint2, buildRefPoint2, srcClockwise, true, false, srcPrimitive.getHeaderProperties());
							newConstraint2 = (ReferenceCircleUV) arc2Primitive.getPrimaryReferenceFigureLocal();
							getSession().recordConstrainCoincident(newConstraint2, buildRefPoint2);

							ReferencePointUV linkPoint = null;
							bool tp1IsSpline = !(targetPrimitive1.getFigure() is SplineUV);
							bool extend2IsSpline = !(extend2.getFigure() is SplineUV);

							if (srcClockwise)
							{
								linkPoint = targetPrimitive1.getReferencePointLocal(point1);
								if (linkPoint != null)
								{
									getSession().recordConstrainCoincident(linkPoint, newRefPoint2);
								}
								else
								{
									if (tp1IsSpline)
										getSession().recordConstrainCoincident(newRefPoint2, newRefPoint2.getPoint(), refFigure1, point1);
								}
							}
							else
							{
								linkPoint = extend2.getReferencePointLocal(refPoint2);
								if (linkPoint != null)
								{
									getSession().recordConstrainCoincident(linkPoint, newRefPoint2);
								}
								else
								{
									if (extend2IsSpline)
										getSession().recordConstrainCoincident(newRefPoint2, newRefPoint2.getPoint(), refFigure2, refPoint2);
								}
							}

							copyPrimaryConstraints(srcPrimitive, arc2Primitive);
							copyFixes(srcPrimitive, arc2Primitive);
						}
						// When both pieces exist they came from one circle, so their radii are
						// constrained equal.
						if (newConstraint1 != null && newConstraint2 != null)
						{
							getSession().recordConstrainEqualRadius(newConstraint1, newConstraint2);
						}
						break;

					default: 
						// Define new Primitive by changing ParamStart/-End Value
						ReferencePointUV newRefPoint = getSession().newReferencePointLocal(point1);
						ReferencePointUV constRefPoint1 = null;
						ReferencePointUV constRefPoint2 = null;
						// A cut that falls on an existing endpoint leaves nothing to shorten, so
						// the arc is deleted instead.
						if (newRefPoint.isEqual(srcRefStartPoint) || newRefPoint.isEqual(srcRefEndPoint))
						{
							deletePrimitive(srcPrimitive, true);
							getSession().evaluateDefinition();
							return;
						}

						// A right-hand arc with case 2, or a left-hand arc with case 1, keeps the
						// start and ends at the cut. Every other combination keeps the end and
						// starts at the cut. External constraints on the dropped endpoint are
						// removed first.
						if ((srcClockwise && intersect == 2) || (!srcClockwise && intersect == 1))
						{
							constRefPoint1 = srcRefStartPoint;
							constRefPoint2 = newRefPoint;
							removeAssociatedExternalConstraints(srcPrimitive, srcRefEndPoint);
						}
						else
						{
							constRefPoint1 = newRefPoint;
							constRefPoint2 = srcRefEndPoint;
							removeAssociatedExternalConstraints(srcPrimitive, srcRefStartPoint);
						}

						// Unlike case 0, this case passes a copy of the source's header
						// properties.
						BlockPrimitive arc3Primitive = (BlockPrimitive) getSession().newCircularArcPrimitive(srcRefCenter, constRefPoint1, constRefPoint2, srcClockwise, true, false, srcPrimitive.getHeaderProperties().copy());
						if (arc3Primitive != null)
						{
							ReferenceCircleUV resultCircle = (ReferenceCircleUV) arc3Primitive.getPrimaryReferenceFigureLocal();
							ReferencePointUV sConstraint = null;
							bool tp1IsSpline = !(targetPrimitive1.getFigure() is SplineUV);
							// Both branches look up the same target reference point. They differ
							// only in which end of the new arc, the cut end, is tied to it.
							if ((srcClockwise && intersect == 2) || (!srcClockwise && intersect == 1))
							{
								sConstraint = targetPrimitive1.getReferencePointLocal(point1);
								if (sConstraint != null)
								{
									getSession().recordConstrainCoincident(sConstraint, constRefPoint2);
								}
								else
								{
									if (tp1IsSpline)
										getSession().recordConstrainCoincident(constRefPoint2, constRefPoint2.getPoint(), refFigure1, point1);
								}
							}
							else
							{
								sConstraint = targetPrimitive1.getReferencePointLocal(point1);
								if (sConstraint != null)
								{
									getSession().recordConstrainCoincident(sConstraint, constRefPoint1);
								}
								else
								{
									if (tp1IsSpline)
										getSession().recordConstrainCoincident(constRefPoint1, constRefPoint1.getPoint(), refFigure1, point1);
								}
							}
							copyPrimaryConstraints(srcPrimitive, arc3Primitive);
							copyFixes(srcPrimitive, arc3Primitive);
						}
						break;
				}

				// The source circle and the non-spline target figures are fixed while the source
				// is deleted, then unfixed. After that a minimal re-evaluation runs.
				bool tp1isSplineType = !(targetPrimitive1.getFigure() is SplineUV);
				bool tp2isSplineType = (extend2 != null) ? !(extend2.getFigure() is SplineUV) : false;

				if (srcRefCurve != null)
					srcRefCurve.fix();
				if (refFigure1 != null && tp1isSplineType)
					refFigure1.fix();
				if (refFigure2 != null && tp2isSplineType)
					refFigure2.fix();

				deletePrimitive(srcPrimitive, false);

				if (srcRefCurve != null)
					srcRefCurve.unfix();
				if (refFigure1 != null && tp1isSplineType)
					refFigure1.unfix();
				if (refFigure2 != null && tp2isSplineType)
					refFigure2.unfix();
				getSession().evaluateMinimumDefinition();
			}
		}
	}
}
