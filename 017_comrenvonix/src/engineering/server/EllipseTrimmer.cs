/*
 * Trims an ellipse primitive in a block definition session, either deleting it outright or
 * replacing it with an elliptical arc between two intersection points. When a trimming primitive
 * is a spline, it is first replaced by a new spline built from points the solution supplies. The
 * arc reuses the source's center, copies its radius point locations, and inherits its primary
 * constraints and fixes. Its ends are made coincident with the trimming primitives, and the
 * session is then re-evaluated.
 */
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.fenvovio.jgl;

using java.util;

namespace com.renvonix.engineering.server
{
	public class EllipseTrimmer : Trimmer
	{
		public EllipseTrimmer(BlockDefinitionSession session) : base(session){}

		public override void trim(TrimSolutionData solution)
		{
			Sequence intersections = solution.getIntersections();
			BlockPrimitive source = solution.getSource();
			int caseNumber = solution.getCaseNumber();
			//case REMOVE
			if (caseNumber == 3) {
				deletePrimitive(source, true);
				getSession().evaluateDefinition();
			}
			//case TRANSVERSE && DUAL_TRANSVERSE
			else if (intersections.size() == 2) {
				BlockPrimitive endPrimitive = null;
				PointUV endPoint = null;
				ReferenceEllipseUV refEllipse = (ReferenceEllipseUV) source.getPrimaryReferenceFigureLocal();
				EllipseUV sourceFigure = (EllipseUV) source.getFigure();

				ReferencePointUV refCenter = source.getReferencePointLocal(sourceFigure.getCenter());
				ReferencePointUV refMajor = source.getReferencePointLocal(sourceFigure.getMajorRadiusPoint());
				ReferencePointUV refMinor = source.getReferencePointLocal(sourceFigure.getMinorRadiusPoint());

				// Each intersection pairs a point on the ellipse with the primitive crossing it
				// there. The first pair gives the arc start and the second gives the arc end.
				Pair pair = (Pair) intersections.at(0);
				PointUV p = (PointUV) pair.first;
				BlockPrimitive primA = (BlockPrimitive) pair.second;
				ReferenceFigureUV refFigureA = primA.getPrimaryReferenceFigureLocal();

				pair = (Pair) intersections.at(1);
				endPoint = (PointUV) pair.first;
				endPrimitive = (BlockPrimitive) pair.second;
				ReferenceFigureUV refFigureEnd = endPrimitive.getPrimaryReferenceFigureLocal();

				// When both intersections lie on one spline, it must be rebuilt once using both
				// points, so the first spline step is skipped and the second one handles it.
				bool isSameTrimmer = primA == endPrimitive;
				if (primA.getFigure() is SplineUV && !isSameTrimmer) {
					Sequence newPoints = solution.getNewSplinePoints(((SplineUV) primA.getFigure()).getMeshPoints(), p);
					// A null point list leaves the original spline in place.
					if (newPoints != null) {
						BlockPrimitive newSpline = (BlockPrimitive) getSession().newSplinePrimitive(createReferencePolygon(newPoints), true, false, source.getHeaderProperties().copy());
						deletePrimitive(primA, true);
						primA = newSpline;
					}
				}
				if (endPrimitive.getFigure() is SplineUV) {
					Sequence newPoints = null;
					if (isSameTrimmer) {
						newPoints = solution.getNewSplinePoints(((SplineUV) endPrimitive.getFigure()).getMeshPoints(), p, endPoint);
					} else {
						newPoints = solution.getNewSplinePoints(((SplineUV) endPrimitive.getFigure()).getMeshPoints(), endPoint);
					}
					if (newPoints != null) {
						BlockPrimitive newSpline = (BlockPrimitive) getSession().newSplinePrimitive(createReferencePolygon(newPoints), true, false, source.getHeaderProperties().copy());
						deletePrimitive(endPrimitive, true);
						endPrimitive = newSpline;
						// The same spline is also primA, so primA must point to the new one
						// too.
						if (isSameTrimmer) {
							primA = newSpline;
						}
					}
				}

				// Spline trimmers get no point-on-figure constraint and are not fixed below; all
				// other trimmer figures get both.
				bool hasConstrainedA = !(primA.getFigure() is SplineUV);
				bool hasConstrainedEnd = !(endPrimitive.getFigure() is SplineUV);

				ReferencePointUV refStart = getSession().newReferencePointLocal(p);
				ReferencePointUV refEnd = getSession().newReferencePointLocal(endPoint);

				// Fresh reference points copy the major and minor radius locations, while the
				// center reference point is reused from the source.
				ReferencePointUV refRadius = getSession().newReferencePointLocal(refMajor.getPoint());
				ReferencePointUV refArbitrary = getSession().newReferencePointLocal(refMinor.getPoint());

				//endpoint newPrimitive
				//test to see if the endpoints are on the same location and if so, don't construct the primitive
				BlockPrimitive newPrim = refStart.getPoint().Equals(refEnd.getPoint()) ? null : (BlockPrimitive) getSession().newEllipticalArcPrimitive(refCenter, refRadius, refArbitrary, refStart, refEnd, true, true, false, source.getHeaderProperties().copy());
				if (newPrim != null) {
					ReferencePointUV oldEndpoint = null;
					// If a trimming primitive already has a reference point at the new endpoint,
					// the two are tied coincident, in addition to the point-on-figure constraint
					// below.
					oldEndpoint = primA.getReferencePointLocal(refStart.getPoint());
					if (oldEndpoint != null) {
						getSession().recordConstrainCoincident(refStart, oldEndpoint);
					}
					oldEndpoint = endPrimitive.getReferencePointLocal(refEnd.getPoint());
					if (oldEndpoint != null) {
						getSession().recordConstrainCoincident(refEnd, oldEndpoint);
					}
					if (hasConstrainedA) {
						getSession().recordConstrainCoincident(refStart, refStart.getPoint(), refFigureA, refStart.getPoint());
					}
					if (hasConstrainedEnd) {
						getSession().recordConstrainCoincident(refEnd, refEnd.getPoint(), refFigureEnd, refEnd.getPoint());
					}
					copyPrimaryConstraints(source, newPrim);
					copyFixes(source, newPrim);
				}

				// The non-spline trimming figures are fixed only while the source is deleted and
				// are unfixed right after, so they are held during that deletion.
				if (hasConstrainedA) {
					refFigureA.fix();
				}
				if (hasConstrainedEnd) {
					refFigureEnd.fix();
				}
				// This also runs when no arc was created, so coincident endpoints delete the
				// ellipse without a replacement.
				deletePrimitive(source, false);
				if (hasConstrainedA) {
					refFigureA.unfix();
				}
				if (hasConstrainedEnd) {
					refFigureEnd.unfix();
				}

				getSession().evaluateMinimumDefinition();
			}
		}
	}
}
