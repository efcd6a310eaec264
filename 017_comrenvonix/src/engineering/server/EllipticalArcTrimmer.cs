/*
 * Trims an elliptical arc in a block definition against the primitives it crosses, replacing it
 * with zero, one or two new arcs that share its center reference point and use fresh copies of its
 * major and minor radius points. The trim solution supplies the source arc, a case number and a
 * sequence of (point, primitive) intersection pairs. Case 3 deletes the arc, case 0 cuts out the
 * span between two intersections, and any other case keeps one side of a single cut. Crossed
 * splines are rebuilt split at the cut, and new arc ends are tied to their neighbours by
 * coincident constraints. The original arc is then deleted while the surviving reference figures
 * are held fixed, and the session re-evaluates.
 */
using System;

namespace com.renvonix.engineering.server
{
	/// <summary> Class used to trim an EllipticalArcPrimitive. This includes trimming, splitting as needed.</summary>
	public class EllipticalArcTrimmer : Trimmer
	{
		public EllipticalArcTrimmer(BlockDefinitionSession session) : base(session)
		{
		}

        /// <summary>
        /// The case number is read before the intersections are looked at, so case 3 works even
        /// with an empty intersection list. Every other path needs at least one intersection pair.
        /// </summary>
        public override void trim(TrimSolutionData solution)
		{
            com.fenvovio.jgl.Sequence split = solution.getIntersections();
            BlockPrimitive primitiveToTrim = solution.getSource();
            int position = solution.getCaseNumber();
            // Case 3 removes the whole arc and runs a full evaluateDefinition, unlike the trimming
            // paths, which end with evaluateMinimumDefinition.
            if (position == 3) //no split
            {
                deletePrimitive(primitiveToTrim, true);
                getSession().evaluateDefinition();
                return;
            }
            // With no intersections and any case other than 3, the method returns without
            // deleting, creating or evaluating anything.
            if (split.size() == 0)
            {
                return;
            }
            BlockPrimitive primitiveToKeep = null;
            com.renvonix.geometry.PointUV keepPoint = null;
            com.renvonix.constraint.server.ReferenceFigureUV keepFigure = null;
            com.renvonix.geometry.EllipticalArcUV primitiveToTrimFigure = (com.renvonix.geometry.EllipticalArcUV) primitiveToTrim.getFigure();
            com.renvonix.constraint.server.ReferenceEllipseUV primitiveToTrimPrimaryReferenceFigure = (com.renvonix.constraint.server.ReferenceEllipseUV) primitiveToTrim.getPrimaryReferenceFigureLocal();
            // These handles are taken from the original arc before anything is deleted. Start and
            // end are reused directly as ends of the new arcs, the center is shared by every new
            // arc, and the major and minor points are only read for their positions.
            com.renvonix.constraint.server.ReferencePointUV primitiveToTrimReferenceCenterPoint = primitiveToTrim.getReferencePointLocal(primitiveToTrimFigure.getCenter());
            com.renvonix.constraint.server.ReferencePointUV primitiveToTrimReferenceStartPoint = primitiveToTrim.getReferencePointLocal(primitiveToTrimFigure.getStart());
            com.renvonix.constraint.server.ReferencePointUV primitiveToTrimReferenceEndPoint = primitiveToTrim.getReferencePointLocal(primitiveToTrimFigure.getEnd());
            com.renvonix.constraint.server.ReferencePointUV primitiveToTrimReferenceMajorPoint = primitiveToTrim.getReferencePointLocal(primitiveToTrimFigure.getMajorRadiusPoint());
            com.renvonix.constraint.server.ReferencePointUV primitiveToTrimReferenceMinorPoint = primitiveToTrim.getReferencePointLocal(primitiveToTrimFigure.getMinorRadiusPoint());
            // The winding direction decides which cut point counts as left and which as right, and
            // which side is kept in the single-cut cases.
            bool primitiveToTrimRightHandRule = ((com.renvonix.geometry.EllipticalArcUV) primitiveToTrim.getFigure()).isRightHandRule();
            com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair) split.at(0);
            com.renvonix.geometry.PointUV intersectionPoint1 = (com.renvonix.geometry.PointUV) pair.first;
            BlockPrimitive intersectedPrimitive1 = (BlockPrimitive) com.renvonix.net.Orb.getSingleton().narrow((BlockPrimitive)pair.second);
            com.renvonix.constraint.server.ReferenceFigureUV intersectedPrimitive1ReferenceFigure = intersectedPrimitive1.getPrimaryReferenceFigureLocal();
            // A second pair gives the far cut point and its primitive. With only one pair,
            // primitiveToKeep, keepPoint and keepFigure stay null, so oneSpline is false.
            if (split.size() > 1)
            {
                pair = (com.fenvovio.jgl.Pair) split.at(1);
                keepPoint = (com.renvonix.geometry.PointUV) pair.first;
                primitiveToKeep = (BlockPrimitive) com.renvonix.net.Orb.getSingleton().narrow((BlockPrimitive)pair.second);
                keepFigure = primitiveToKeep.getPrimaryReferenceFigureLocal();
            }
            //if intersections involve 2 splines we only need to add dependent constraints by trimming only one of them
            bool oneSpline = intersectedPrimitive1 == primitiveToKeep;
            // A spline crossed at the first point is replaced by a new spline split there,
            // carrying a copy of the trimmed arc's header properties. When both cuts lie on the
            // same spline, the split is left to the case-0 block so the spline is rebuilt only
            // once.
            if (intersectedPrimitive1.getFigure() is com.renvonix.geometry.SplineUV && !oneSpline)
            {
                com.fenvovio.jgl.Sequence splinePoints = solution.getNewSplinePoints(((com.renvonix.geometry.SplineUV) intersectedPrimitive1.getFigure()).getMeshPoints(), intersectionPoint1);
                // A null result leaves the original spline and intersectedPrimitive1 untouched.
                if (splinePoints != null)
                {
                    BlockPrimitive newSplinePrimitive = (BlockPrimitive) getSession().newSplinePrimitive(createReferencePolygon(splinePoints), true, false, primitiveToTrim.getHeaderProperties().copy());
                    deletePrimitive(intersectedPrimitive1, true);
                    intersectedPrimitive1 = newSplinePrimitive;
                }
            }

            // Case 0 dereferences primitiveToKeep and keepPoint, so it relies on the solution
            // holding at least two intersection pairs.
            if (position == 0)
            {
                com.renvonix.constraint.server.ReferencePointUV referenceEllipseLeft = null;
                com.renvonix.constraint.server.ReferencePointUV referenceEllipseRight = null;
                com.renvonix.constraint.server.ReferencePointUV pointOuterLeft = null;
                com.renvonix.constraint.server.ReferencePointUV pointOuterRight = null;
                com.renvonix.constraint.server.ReferencePointUV newPointOuterLeft = primitiveToTrimReferenceStartPoint;
                com.renvonix.constraint.server.ReferencePointUV newPointOuterRight = primitiveToTrimReferenceEndPoint;
                if (primitiveToTrimRightHandRule)
                {
                    pointOuterLeft = getSession().newReferencePointLocal(keepPoint);
                    pointOuterRight = getSession().newReferencePointLocal(intersectionPoint1);
                }
                else
                {
                    pointOuterLeft = getSession().newReferencePointLocal(intersectionPoint1);
                    pointOuterRight = getSession().newReferencePointLocal(keepPoint);
                }
                // If the cuts coincide with both arc ends, nothing remains outside the removed
                // span, so the arc is simply deleted.
                if (newPointOuterLeft.isEqual(pointOuterLeft) && pointOuterRight.isEqual(newPointOuterRight))
                {
                    deletePrimitive(primitiveToTrim, true);
                    getSession().evaluateDefinition();
                    return;
                }
                if (primitiveToKeep.getFigure() is com.renvonix.geometry.SplineUV)
                {
                    com.fenvovio.jgl.Sequence splinePoints = null;
                    // When both intersections lie on the same spline, it is split once at both
                    // points and intersectedPrimitive1 is pointed at the new spline too.
                    if (oneSpline)
                    {
                        splinePoints = solution.getNewSplinePoints(((com.renvonix.geometry.SplineUV) primitiveToKeep.getFigure()).getMeshPoints(), intersectionPoint1, keepPoint);
                    }
                    else
                    {
                        splinePoints = solution.getNewSplinePoints(((com.renvonix.geometry.SplineUV) primitiveToKeep.getFigure()).getMeshPoints(), keepPoint);
                    }
                    if (splinePoints != null)
                    {
                        BlockPrimitive newSplinePrimitive = (BlockPrimitive) getSession().newSplinePrimitive(createReferencePolygon(splinePoints), true, false, primitiveToTrim.getHeaderProperties().copy());
                        deletePrimitive(primitiveToKeep, true);
                        primitiveToKeep = newSplinePrimitive;
                        if (oneSpline)
                        {
                            intersectedPrimitive1 = newSplinePrimitive;
                        }
                    }
                }

                // A left piece is built only when the left cut differs from the arc start;
                // otherwise it would have zero length.
                if (!pointOuterLeft.getPoint().Equals(newPointOuterLeft.getPoint()))
                {
                    // Each new piece gets its own reference points copied from the major and minor
                    // radius positions, while the center reference point object is passed to every
                    // piece.
                    referenceEllipseLeft = getSession().newReferencePointLocal(primitiveToTrimReferenceMajorPoint.getPoint());
                    referenceEllipseRight = getSession().newReferencePointLocal(primitiveToTrimReferenceMinorPoint.getPoint());
                    BlockPrimitive leftPrimitive = (BlockPrimitive) getSession().newEllipticalArcPrimitive(primitiveToTrimReferenceCenterPoint, referenceEllipseLeft, referenceEllipseRight, newPointOuterLeft, pointOuterLeft, primitiveToTrimRightHandRule, true, false, primitiveToTrim.getHeaderProperties().copy());
                    bool intersectedFigureIs2dPrimitive = !(intersectedPrimitive1.getFigure() is com.renvonix.geometry.SplineUV);
                    bool keptPrimitiveIs2dPrimitive = !(primitiveToKeep.getFigure() is com.renvonix.geometry.SplineUV);
                    com.renvonix.constraint.server.ReferencePointUV newReferenceLeft = null;
                    // Under the right-hand rule the left cut came from keepPoint, so it is tied to
                    // the kept primitive; otherwise it came from the first intersection.
                    if (primitiveToTrimRightHandRule)
                    {
                        if (keptPrimitiveIs2dPrimitive)
                        {
                            // The point-on-figure constraint is recorded only for non-spline
                            // neighbours. Spline neighbours are linked solely through the
                            // point-to-point constraint below.
                            getSession().recordConstrainCoincident(pointOuterLeft, pointOuterLeft.getPoint(), keepFigure, pointOuterLeft.getPoint());
                        }
                        newReferenceLeft = primitiveToKeep.getReferencePointLocal(pointOuterLeft.getPoint());
                    }
                    else
                    {
                        if (intersectedFigureIs2dPrimitive)
                        {
                            getSession().recordConstrainCoincident(pointOuterLeft, pointOuterLeft.getPoint(), intersectedPrimitive1ReferenceFigure, pointOuterLeft.getPoint());
                        }
                        newReferenceLeft = intersectedPrimitive1.getReferencePointLocal(pointOuterLeft.getPoint());
                    }
                    // The point-to-point coincident constraint is added only when the neighbour
                    // returns a reference point at the cut position.
                    if (newReferenceLeft != null)
                    {
                        getSession().recordConstrainCoincident(newReferenceLeft, pointOuterLeft);
                    }
                    // Primary constraints go to the left piece only if no right piece will be
                    // created; otherwise the right piece receives them. Either way they are copied
                    // to exactly one piece, while fixes are copied to every piece.
                    if (newPointOuterRight.getPoint().Equals(pointOuterRight.getPoint()))
                    {
                        copyPrimaryConstraints(primitiveToTrim, leftPrimitive);
                    }
                    copyFixes(primitiveToTrim, leftPrimitive);
                }
                // The right piece mirrors the left one, running from the right cut to the original
                // end point, and is skipped when the right cut equals the arc end.
                if (!pointOuterRight.getPoint().Equals(newPointOuterRight.getPoint()))
                {
                    referenceEllipseLeft = getSession().newReferencePointLocal(primitiveToTrimReferenceMajorPoint.getPoint());
                    referenceEllipseRight = getSession().newReferencePointLocal(primitiveToTrimReferenceMinorPoint.getPoint());
                    BlockPrimitive rightPrimitive = (BlockPrimitive) getSession().newEllipticalArcPrimitive(primitiveToTrimReferenceCenterPoint, referenceEllipseLeft, referenceEllipseRight, pointOuterRight, newPointOuterRight, primitiveToTrimRightHandRule, true, false, primitiveToTrim.getHeaderProperties().copy());
                    com.renvonix.constraint.server.ReferencePointUV newReferenceRight = null;
                    bool intersectedFigureIs2dPrimitive = !(intersectedPrimitive1.getFigure() is com.renvonix.geometry.SplineUV);
                    bool keptPrimitiveIs2dPrimitive = !(primitiveToKeep.getFigure() is com.renvonix.geometry.SplineUV);
                    // Under the right-hand rule the right cut is intersectionPoint1, so it is tied
                    // to the first intersected primitive. Otherwise it is keepPoint and tied to
                    // the kept primitive.
                    if (primitiveToTrimRightHandRule)
                    {
                        if (intersectedFigureIs2dPrimitive)
                        {
                            getSession().recordConstrainCoincident(pointOuterRight, pointOuterRight.getPoint(), intersectedPrimitive1ReferenceFigure, pointOuterRight.getPoint());
                        }
                        newReferenceRight = intersectedPrimitive1.getReferencePointLocal(pointOuterRight.getPoint());
                    }
                    else
                    {
                        if (keptPrimitiveIs2dPrimitive)
                        {
                            getSession().recordConstrainCoincident(pointOuterRight, pointOuterRight.getPoint(), keepFigure, pointOuterRight.getPoint());
                        }
                        newReferenceRight = primitiveToKeep.getReferencePointLocal(pointOuterRight.getPoint());
                    }
                    if (newReferenceRight != null)
                    {
                        getSession().recordConstrainCoincident(newReferenceRight, pointOuterRight);
                    }
                    copyPrimaryConstraints(primitiveToTrim, rightPrimitive);
                    copyFixes(primitiveToTrim, rightPrimitive);
                }
            }
            else
            {
                // Single-cut cases build one replacement arc from one original end to the cut
                // point, tied only to the first intersected primitive.
                com.renvonix.constraint.server.ReferencePointUV leftPoint = null;
                com.renvonix.constraint.server.ReferencePointUV rightPoint = null;
                com.renvonix.constraint.server.ReferencePointUV majorpoint = getSession().newReferencePointLocal(primitiveToTrimReferenceMajorPoint.getPoint());
                com.renvonix.constraint.server.ReferencePointUV minorpoint = getSession().newReferencePointLocal(primitiveToTrimReferenceMinorPoint.getPoint());
                com.renvonix.constraint.server.ReferencePointUV trimPoint = getSession().newReferencePointLocal(intersectionPoint1);
                // A cut landing exactly on either end leaves nothing to trim away, so the whole
                // arc is deleted.
                if (trimPoint.isEqual(primitiveToTrimReferenceStartPoint) || trimPoint.isEqual(primitiveToTrimReferenceEndPoint))
                {
                    deletePrimitive(primitiveToTrim, true);
                    getSession().evaluateDefinition();
                    return;
                }
                // Example: with the right-hand rule, case 2 keeps start→cut and case 1 keeps
                // cut→end. Without the rule the two cases swap.
                if ((primitiveToTrimRightHandRule && position == 2) || (!primitiveToTrimRightHandRule && position == 1))
                {
                    leftPoint = primitiveToTrimReferenceStartPoint;
                    rightPoint = trimPoint;
                    // Before the new arc is made, external constraints tied to the end point being
                    // cut away are removed from the original arc.
                    removeAssociatedExternalConstraints(primitiveToTrim, primitiveToTrimReferenceEndPoint);
                }
                else
                {
                    leftPoint = trimPoint;
                    rightPoint = primitiveToTrimReferenceEndPoint;
                    removeAssociatedExternalConstraints(primitiveToTrim, primitiveToTrimReferenceStartPoint);
                }
                BlockPrimitive newPrimitive = (BlockPrimitive) getSession().newEllipticalArcPrimitive(primitiveToTrimReferenceCenterPoint, majorpoint, minorpoint, leftPoint, rightPoint, primitiveToTrimRightHandRule, true, false, primitiveToTrim.getHeaderProperties().copy());
                com.renvonix.constraint.server.ReferencePointUV newReference = null;
                bool intersectedFigureIs2dPrimitive = !(intersectedPrimitive1.getFigure() is com.renvonix.geometry.SplineUV);
                // This is the same test as above, so the cut point is rightPoint in this branch
                // and leftPoint in the other.
                if ((primitiveToTrimRightHandRule && position == 2) || (!primitiveToTrimRightHandRule && position == 1))
                {
                    if (intersectedFigureIs2dPrimitive)
                    {
                        getSession().recordConstrainCoincident(rightPoint, rightPoint.getPoint(), intersectedPrimitive1ReferenceFigure, rightPoint.getPoint());
                    }
                    newReference = intersectedPrimitive1.getReferencePointLocal(rightPoint.getPoint());
                    if (newReference != null)
                    {
                        getSession().recordConstrainCoincident(newReference, rightPoint);
                    }
                }
                else
                {
                    if (intersectedFigureIs2dPrimitive)
                    {
                        getSession().recordConstrainCoincident(leftPoint, leftPoint.getPoint(), intersectedPrimitive1ReferenceFigure, leftPoint.getPoint());
                    }
                    newReference = intersectedPrimitive1.getReferencePointLocal(leftPoint.getPoint());
                    if (newReference != null)
                    {
                        getSession().recordConstrainCoincident(newReference, leftPoint);
                    }
                }
                copyPrimaryConstraints(primitiveToTrim, newPrimitive);
                copyFixes(primitiveToTrim, newPrimitive);
            }
            // These flags are re-read here because either neighbour may have been replaced by a
            // newly split spline above.
            bool intersectedFigureIs2dPrimitiveOverall = !(intersectedPrimitive1.getFigure() is com.renvonix.geometry.SplineUV);
            bool keptPrimitiveIs2dPrimitiveOverall = primitiveToKeep != null && !(primitiveToKeep.getFigure() is com.renvonix.geometry.SplineUV);
            //special deletion
            if (primitiveToTrimPrimaryReferenceFigure != null)
            {
                // The original arc's ellipse figure and the non-spline neighbour figures are fixed
                // only for the deletion below and unfixed right after it. This holds them in place
                // while the original is removed without the cascading flag used on the early-exit
                // paths.
                primitiveToTrimPrimaryReferenceFigure.fix();
            }
            if (intersectedPrimitive1ReferenceFigure != null)
            {
                if (intersectedFigureIs2dPrimitiveOverall)
                {
                    intersectedPrimitive1ReferenceFigure.fix();
                }
            }
            if (keepFigure != null)
            {
                if (keptPrimitiveIs2dPrimitiveOverall)
                {
                    keepFigure.fix();
                }
            }
            deletePrimitive(primitiveToTrim, false);
            if (primitiveToTrimPrimaryReferenceFigure != null)
            {
                primitiveToTrimPrimaryReferenceFigure.unfix();
            }
            if (intersectedPrimitive1ReferenceFigure != null)
            {
                if (intersectedFigureIs2dPrimitiveOverall)
                {
                    intersectedPrimitive1ReferenceFigure.unfix();
                }
            }
            if (keepFigure != null)
            {
                if (keptPrimitiveIs2dPrimitiveOverall)
                {
                    keepFigure.unfix();
                }
            }
            // Trimming paths finish with evaluateMinimumDefinition, whereas the whole-deletion
            // paths call evaluateDefinition.
            getSession().evaluateMinimumDefinition();
        }
	}
}
