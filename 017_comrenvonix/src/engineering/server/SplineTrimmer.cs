/*
 * Trims a spline primitive in a block definition session against one or two intersecting
 * primitives, replacing it with up to two truncated spline primitives. trim reads the source, case
 * number and intersection data from a TrimSolutionData, deletes the source, rebuilds truncated
 * control polygons through createReferencePolygon, creates new spline primitives and records
 * coincidence constraints that tie their cut ends to the intersecting figures. While the
 * definition is re-evaluated, chosen reference figures are held fixed through addFixedFigure and
 * remembered in fixedPoints; unfixArray releases them before the final minimum evaluation. Case
 * number 3 simply deletes the source.
 */
using System;
using com.renvonix.geometry;
using com.ms.vjsharp.lang;

namespace com.renvonix.engineering.server
{
	public class SplineTrimmer : Trimmer
	{
        /// <summary>
        /// Figures fixed during a trim, kept so unfixArray can release them; unfixArray unfixes
        /// each entry but leaves it in the sequence.
        /// </summary>
        private com.fenvovio.jgl.Sequence fixedPoints;

		public SplineTrimmer(BlockDefinitionSession session)  : base(session)
		{
            fixedPoints = new com.fenvovio.jgl.Array();
		}

        /// <summary>
        /// Case number 3 removes the source outright; 0 builds up to two pieces from two
        /// intersections; 1 and any other value build one piece from the first intersection,
        /// differing in which side of the cut is kept and which end is constrained.
        /// </summary>
        public override void trim(TrimSolutionData solution)
        {
            BlockPrimitive source = solution.getSource();
            int cn = solution.getCaseNumber();
            if (cn == 3)
            {
                deletePrimitive(source, true);
                getSession().evaluateDefinition();
                return;
            }
            // Returning here, before deletePrimitive, leaves the source untouched.
            FigureUV fig = source.getFigure();
            if (fig == null)
            {
                // It can happen via UI that smthg gets disconnected/unselected
                // but still on selection list
                return;
            }
            com.fenvovio.jgl.Sequence newPoints = null;
            com.fenvovio.jgl.Sequence newPoints2 = null;

            int n2 = 0;
            int n3 = 0;

            com.renvonix.geometry.IntersectionTriplet triplet = null;
            com.renvonix.geometry.IntersectionTriplet triplet2 = null;
            BlockPrimitive prim = null;
            BlockPrimitive prim2 = null;
            PointUV point = null;
            PointUV point2 = null;
            BlockPrimitive otherPrim = null;
            BlockPrimitive otherPrim2 = null;
            com.renvonix.constraint.server.ReferenceFigureUV fig3 = null;
            com.fenvovio.jgl.Sequence inters = solution.getIntersections();
            // Like the null-figure check, this must come before deletePrimitive, since after that
            // the source is gone.
            if (inters.isEmpty())
            {
                // It can happen via UI that smthg gets disconnected/unselected
                // but still on selection list
                return;
            }

            // The cast comes before the deletion, so a figure that is not a SplineUV throws
            // InvalidCastException while the source still exists.
            com.renvonix.geometry.SplineUV spline = (com.renvonix.geometry.SplineUV) fig;
            deletePrimitive(source, true);

            // Each intersection pair holds the point first and the primitive that was hit second;
            // index and parameter are read at the same position from getIndexes and getParameters,
            // so those sequences must line up with the intersections.
            com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair) inters.at(0);
            point = (PointUV) p.first;
            triplet = new com.renvonix.geometry.IntersectionTriplet(point, ((java.lang.Integer) solution.getIndexes().at(0)).intValue(), ((java.lang.Double) solution.getParameters().at(0)).doubleValue());
            prim = (BlockPrimitive) p.second;
            // The first reference figure of the first hit primitive is the target of the
            // coincidence constraints for the first cut.
            com.renvonix.constraint.server.ReferenceFigureUV figure1 = (com.renvonix.constraint.server.ReferenceFigureUV) prim.getReferenceFigures().at(0);
            // With a single intersection, point2, triplet2, prim2 and fig3 stay null.
            if (inters.size() > 1)
            {
                p = (com.fenvovio.jgl.Pair) inters.at(1);
                point2 = (PointUV) p.first;
                triplet2 = new com.renvonix.geometry.IntersectionTriplet(point2, ((java.lang.Integer) solution.getIndexes().at(1)).intValue(), ((java.lang.Double) solution.getParameters().at(1)).doubleValue());
                prim2 = (BlockPrimitive) p.second;
                fig3 = (com.renvonix.constraint.server.ReferenceFigureUV) prim2.getReferenceFigures().at(0);
            }
            if (cn == 0)
            {
                com.renvonix.constraint.server.ReferencePointUV point3 = getSession().newReferencePointLocal(point);
                com.renvonix.constraint.server.ReferencePointUV point4 = getSession().newReferencePointLocal(point2);
                // The primary figure of the first hit primitive is fixed so it holds still while
                // the new constraints are evaluated.
                com.renvonix.constraint.server.ReferenceFigureUV fig4 = prim.getPrimaryReferenceFigureLocal();
                addFixedFigure(fig4);
                // First piece: polygon truncated at the second intersection with the flag false;
                // its last point is compared with the second intersection point.
                newPoints = this.createReferencePolygon(solution.getTruncatedSplinePolygon(spline, triplet2, false));
                com.renvonix.constraint.server.ReferencePointUV point5 = (com.renvonix.constraint.server.ReferencePointUV)newPoints.at(newPoints.size() - 1);
                // When the end point equals the intersection point under Equals, no primitive is
                // made and newPoints is dropped.
                if (!point4.getPoint().Equals(point5.getPoint()))
                {
                    n2 = 0;
                    com.renvonix.constraint.server.ReferencePointUV point6 = (com.renvonix.constraint.server.ReferencePointUV)newPoints.at(n2);
                    // This piece receives a copy of the source's header properties, while the
                    // piece built from newPoints2 receives the source's own object.
                    otherPrim = (BlockPrimitive) getSession().newSplinePrimitive(newPoints, true, false, source.getHeaderProperties().copy());
                    getSession().recordConstrainCoincident(point6, fig3);
                }

                // Second piece: polygon truncated at the first intersection with the flag true;
                // its first point is compared with the first intersection point.
                newPoints2 = this.createReferencePolygon(solution.getTruncatedSplinePolygon(spline, triplet, true));
                com.renvonix.constraint.server.ReferencePointUV point7 = (com.renvonix.constraint.server.ReferencePointUV)newPoints2.at(0);
                if (!point7.getPoint().Equals(point3.getPoint()))
                {
                    n3 = newPoints2.size() - 1;
                    com.renvonix.constraint.server.ReferencePointUV point8 = (com.renvonix.constraint.server.ReferencePointUV)newPoints2.at(n3);
                    otherPrim2 = (BlockPrimitive) getSession().newSplinePrimitive(newPoints2, true, false, source.getHeaderProperties());
                    getSession().recordConstrainCoincident(point8, figure1);
                }
            }
            else
            {
                com.renvonix.constraint.server.ReferencePointUV startPoint = null;
                com.renvonix.constraint.server.ReferencePointUV endPoint = null;

                // For cn 1 the polygon is truncated with true, starting at its own first point and
                // ending at a new local point at the intersection; otherwise it is truncated with
                // false, starting at the intersection and ending at the polygon's last point.
                if (cn == 1)
                {
                    newPoints2 = this.createReferencePolygon(solution.getTruncatedSplinePolygon(spline, triplet, true));
                    startPoint = (com.renvonix.constraint.server.ReferencePointUV) newPoints2.at(0);
                    endPoint = getSession().newReferencePointLocal(point);
                }
                else
                {
                    newPoints2 = this.createReferencePolygon(solution.getTruncatedSplinePolygon(spline, triplet, false));
                    startPoint = getSession().newReferencePointLocal(point);
                    endPoint = (com.renvonix.constraint.server.ReferencePointUV) newPoints2.at(newPoints2.size() - 1);
                }

                // Coinciding start and end points give no piece, and nothing is fixed.
                if (!startPoint.getPoint().Equals(endPoint.getPoint()))
                {
                    com.renvonix.constraint.server.ReferenceFigureUV fig4 = prim.getPrimaryReferenceFigureLocal();
                    addFixedFigure(fig4);
                    // The constrained end is the last point for cn 1 and the first point
                    // otherwise.
                    if (cn == 1)
                    {
                        n3 = newPoints2.size() - 1;
                        com.renvonix.constraint.server.ReferencePointUV pt = (com.renvonix.constraint.server.ReferencePointUV) newPoints2.at(n3);
                        otherPrim2 = (BlockPrimitive) getSession().newSplinePrimitive(newPoints2, true, false, source.getHeaderProperties());
                        getSession().recordConstrainCoincident(pt, figure1);
                    }
                    else
                    {
                        n3 = 0;
                        com.renvonix.constraint.server.ReferencePointUV pt = (com.renvonix.constraint.server.ReferencePointUV) newPoints2.at(n3);
                        otherPrim2 = (BlockPrimitive) getSession().newSplinePrimitive(newPoints2, true, false, source.getHeaderProperties());
                        getSession().recordConstrainCoincident(pt, figure1);
                    }
                    // Also ties the fixed primary figure of the hit primitive to its first
                    // reference figure.
                    getSession().recordConstrainCoincident(fig4, figure1);
                }
            }
            // Evaluation runs while the figures are still fixed; they are released only
            // afterwards, before the minimum evaluation.
            getSession().evaluateDefinition();
            this.unfixArray();
            getSession().evaluateMinimumDefinition();
        }

        /// <summary>
        /// A null figure is skipped, so callers may pass the result of
        /// getPrimaryReferenceFigureLocal unchecked.
        /// </summary>
        private void addFixedFigure(com.renvonix.constraint.server.ReferenceFigureUV figure)
        {
            if(figure != null)
            {
                figure.fix();
                fixedPoints.add(figure);
            }
        }

        /// <summary>
        /// Fixes every figure in the sequence except the one matching exception under !=; a null
        /// exception fixes all of them, and a null sequence does nothing.
        /// </summary>
        private void addFixedFigure(com.fenvovio.jgl.Sequence figures, com.renvonix.constraint.server.ReferencePointUV exception)
        {
            if(figures != null)
            {
                com.fenvovio.jgl.ForwardIterator fit = figures.start();
                while(!fit.atEnd())
                {
                    com.renvonix.constraint.server.ReferenceFigureUV fig = (com.renvonix.constraint.server.ReferenceFigureUV) fit.get();
                    if(exception == null || fig != exception)
                    {
                        fig.fix();
                        fixedPoints.add(fig);
                    }
                    fit.advance();
                }
            }
        }

        private void unfixArray()
        {
            if(!fixedPoints.isEmpty())
            {
                com.fenvovio.jgl.ForwardIterator fit = fixedPoints.start();
                while(!fit.atEnd())
                {
                    com.renvonix.constraint.server.ReferenceFigureUV fig = (com.renvonix.constraint.server.ReferenceFigureUV) fit.get();
                    fig.unfix();
                    fit.advance();
                }
            }
        }
    }
}
