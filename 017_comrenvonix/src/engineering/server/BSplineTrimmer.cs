/*
 * Trims a B-spline primitive of a block definition session according to a TrimSolutionData. Case 3
 * deletes the source outright. Otherwise a copy of the curve is split at the solution's
 * intersection parameters into one or two replacement B-spline primitives, and their cut ends are
 * made coincident with the intersecting primitives. The replacements receive the source's primary
 * constraints and fixed state, are held fixed while the source is deleted, and the session is then
 * re-evaluated.
 */
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.server
{
public class BSplineTrimmer : Trimmer
{
    /// <summary>
    /// Only case 0 takes the two-cut branch, and only case 1 keeps the start side in the single-cut
    /// branch. Every case other than 0 and 3 goes to that single-cut branch.
    /// </summary>
    private const int CASE_IS_BISECT = 0;
    private const int CASE_IS_SNAKE = 1;
    private const int CASE_IS_ALL = 3;

    public BSplineTrimmer(BlockDefinitionSession session) : base(session)
    {
    } //BSplineTrimmer

    public override void trim(TrimSolutionData solution)
    {
        BlockPrimitive source = solution.getSource();
        int Case = solution.getCaseNumber();
        // Deletion re-runs the full evaluateDefinition, while the trimming paths below end with
        // evaluateMinimumDefinition.
        if (Case == CASE_IS_ALL)
        {
            // DELETE case
            deletePrimitive(source, true);
            getSession().evaluateDefinition();
            return;
        } //if
        
        // A source with no figure, or with no intersections, is left untouched and nothing is
        // deleted.
        if (source.getFigure() == null)
        {
            return;
        } //if
        
        // ensure there are intersections that are valid
        Sequence intersections = solution.getIntersections();
        
        if (intersections.isEmpty())
        {
            return;
        } //if
        
        // The cast requires a BSplineCurveUV figure; any other figure type throws
        // InvalidCastException here.
        BSplineCurveUV curve = (BSplineCurveUV)(source.getFigure());
        
        BlockPrimitive primitive1 = null;
        BlockPrimitive primitive2 = null;
        IntersectionTriplet intersection1 = null;
        IntersectionTriplet intersection2 = null;
        PointUV intersectionPoint1 = null;
        PointUV intersectionPoint2 = null;
        ReferenceFigureUV rc1 = null;
        ReferenceFigureUV rc2 = null;
        
        BlockPrimitive primitive = null;
        BlockPrimitive temp = null;
        
        // A closed curve has no free ends, so rp1 and rp2 stay null. For an open curve, the
        // source's own end reference points are reused as the outer ends of the replacements,
        // keeping whatever is attached there.
        bool isClosed = curve.isClosed();
        ReferencePointUV rp1 = isClosed ? null : source.getReferencePointLocal(curve.getStart());
        ReferencePointUV rp2 = isClosed ? null : source.getReferencePointLocal(curve.getEnd());
        
        // Each intersection is a Pair of a point and the intersecting primitive; the solution's
        // index and parameter lists are read at the same position.
        com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)intersections.at(0);
        
        intersectionPoint1 = (PointUV)pair.first;
        intersection1 = new IntersectionTriplet(intersectionPoint1, ((java.lang.Integer)solution.getIndexes().at(0)).intValue(), ((java.lang.Double)solution.getParameters().at(0)).doubleValue());
        primitive1 = (BlockPrimitive)pair.second;
        // rc1 is the intersecting primitive's first reference figure, used as the target when that
        // primitive has no reference point at the intersection.
        rc1 = (ReferenceFigureUV)(primitive1.getReferenceFigures().at(0));
        
        // A second intersection is optional here; only the case 0 branch uses it.
        if (intersections.size() > 1)
        {
            pair = (com.fenvovio.jgl.Pair)intersections.at(1);
            intersectionPoint2 = (PointUV)pair.first;
            intersection2 = new IntersectionTriplet(intersectionPoint2, ((java.lang.Integer)solution.getIndexes().at(1)).intValue(), ((java.lang.Double)solution.getParameters().at(1)).doubleValue());
            primitive2 = (BlockPrimitive)pair.second;
            rc2 = (ReferenceFigureUV)(primitive2.getReferenceFigures().at(0));
        }
        
        // preserve status as FIXED (also preserved for the replacement primitives)
        bool originallyFixed = source.getPrimaryReferenceFigureLocal().isFixed();
        
        // create the replacement primitives
        // CASE 1 and 2 are trivial: CASE 0 is less trivial and thus first... :)
        if (Case == CASE_IS_BISECT)
        {            
            double param1 = intersection1.getFirstParameter();
            double param2 = intersection2.getFirstParameter();
            
            // split(p, true) keeps the part before p and split(p, false) the part after, so the
            // stretch from param1 forward to param2 is removed. On a closed curve with param1 >
            // param2 the kept piece is a single curve: for parameters 0..1 with param1 = 0.7 and
            // param2 = 0.2, it keeps 0.2..0.7, with its end tied to intersection 1 and its start
            // to intersection 2.
            if (param1 > param2 && isClosed)
            {
                // create one new spline
                BSplineCurveUV newCurve = (BSplineCurveUV)curve.copy();
                newCurve.split(param1, true);
                newCurve.split(param2, false);
                
                // No end reference points are passed, so they are looked up from the new
                // primitive's figure afterwards.
                primitive = (BlockPrimitive)getSession().newBSplinePrimitive(newCurve, null, null, true, false, source.getHeaderProperties().copy());
                ReferencePointUV p1 = primitive.getReferencePointLocal(primitive.getFigure().getStart());
                ReferencePointUV p2 = primitive.getReferencePointLocal(primitive.getFigure().getEnd());
                
                // An existing reference point at the intersection gets a point-to-point
                // coincidence; otherwise the end is constrained onto rc1 at the intersection
                // point. The same pattern repeats for every cut end below.
                ReferencePointUV rpTemp = primitive1.getReferencePointLocal(intersectionPoint1);
                if (rpTemp != null)
                {
                    getSession().recordConstrainCoincident(rpTemp, p2);
                }
                else
                {
                    getSession().recordConstrainCoincident(p2, p2.getPoint(), rc1, intersectionPoint1);
                }
                
                rpTemp = primitive2.getReferencePointLocal(intersectionPoint2);
                if (rpTemp != null)
                {
                    getSession().recordConstrainCoincident(rpTemp, p1);
                }
                else
                {
                    getSession().recordConstrainCoincident(p1, p1.getPoint(), rc2, intersectionPoint2);
                }
                
                copyPrimaryConstraints(source, primitive);
            }
            else
            {
                // Two pieces are kept: c1 from the start up to param1 and c2 from param2 to the
                // end. For example, parameters 0..1 with param1 = 0.3 and param2 = 0.6 keep 0..0.3
                // and 0.6..1.
                BSplineCurveUV c1 = (BSplineCurveUV)curve.copy();
                BSplineCurveUV c2 = (BSplineCurveUV)curve.copy();
                
                c1.split(param1, true);
                c2.split(param2, false);
                
                // Outer ends reuse the source's end points when the curve is open; the two cut
                // ends are always new points.
                ReferencePointUV place1 = rp1 == null ? getSession().newReferencePointLocal(c1.getStart()) : rp1;
                ReferencePointUV place2 = getSession().newReferencePointLocal(c1.getEnd());
                ReferencePointUV place3 = getSession().newReferencePointLocal(c2.getStart());
                ReferencePointUV place4 = rp2 == null ? getSession().newReferencePointLocal(c2.getEnd()) : rp2;
                
                primitive = (BlockPrimitive)getSession().newBSplinePrimitive(c1, place1, place2, true, false, source.getHeaderProperties().copy());
                temp = (BlockPrimitive)getSession().newBSplinePrimitive(c2, place3, place4, true, false, source.getHeaderProperties().copy());
                
                ReferencePointUV rpTemp = primitive1.getReferencePointLocal(intersectionPoint1);
                if (rpTemp != null)
                {
                    getSession().recordConstrainCoincident(rpTemp, place2);
                }
                else
                {
                    getSession().recordConstrainCoincident(place2, place2.getPoint(), rc1, intersectionPoint1);
                }
                
                rpTemp = primitive2.getReferencePointLocal(intersectionPoint2);
                if (rpTemp != null)
                {
                    getSession().recordConstrainCoincident(rpTemp, place3);
                }
                else
                {
                    getSession().recordConstrainCoincident(place3, place3.getPoint(), rc2, intersectionPoint2);
                }
                
                // On a closed curve, c1's start and c2's end lie at the same seam point, so the
                // two pieces are rejoined there.
                if (isClosed)
                {
                    getSession().recordConstrainCoincident(place1, place4);
                }
                
                copyPrimaryConstraints(source, primitive);
                copyPrimaryConstraints(source, temp);
            } //if
            
            // fix to permit advanced constraints between primitives (are they allowed?)
            if (originallyFixed)
            {
                // The fixed state is restored here, and the later unfix is skipped when
                // originallyFixed is set, so it survives the deletion.
                primitive.getPrimaryReferenceFigureLocal().fix();
            } //if
            
            // secondary primitive has been created
            if (temp != null)
            {
                if (originallyFixed)
                {
                    temp.getPrimaryReferenceFigureLocal().fix();
                } //if
            } //if
        }
        else
        {
            // CATERPILLAR or SNAKE cases
            BSplineCurveUV c1 = (BSplineCurveUV)curve.copy();
            // split's result decides whether a replacement exists. When it is false no primitive
            // is created, yet the source is still deleted below.
            bool spawn = c1.split(intersection1.getFirstParameter(), (CASE_IS_SNAKE == Case) ? true : false);
            
            if (spawn)
            {
                // Case 1 keeps the source's start point and gets a new cut end; other cases get a
                // new cut start and keep the source's end point. p1 below is always the cut end.
                ReferencePointUV place1 = (CASE_IS_SNAKE == Case) ? rp1 : getSession().newReferencePointLocal(c1.getStart());
                ReferencePointUV place2 = (CASE_IS_SNAKE == Case) ? getSession().newReferencePointLocal(c1.getEnd()) : rp2;
                
                primitive = (BlockPrimitive)getSession().newBSplinePrimitive(c1, place1, place2, true, false, source.getHeaderProperties().copy());
                ReferencePointUV p1 = (CASE_IS_SNAKE == Case) ? place2 : place1;
                ReferencePointUV rpTemp = primitive1.getReferencePointLocal(intersectionPoint1);
                
                if (rpTemp != null)
                {
                    getSession().recordConstrainCoincident(rpTemp, p1);
                }
                else
                {
                    getSession().recordConstrainCoincident(p1, p1.getPoint(), rc1, intersectionPoint1);
                }
                
                copyPrimaryConstraints(source, primitive);
                
                if (originallyFixed)
                {
                    primitive.getPrimaryReferenceFigureLocal().fix();
                } //if
            } //if spawn
        } //if case 0 else (1,2)
        
        // The replacements are fixed while the source is deleted, so the constraint solver cannot
        // move them then; they are unfixed right after unless the source was fixed.
        ReferenceFigureUV rc3 = null;
        if (primitive != null)
        {
            rc3 = primitive.getPrimaryReferenceFigureLocal();
            rc3.fix();
        } //if
        
        ReferenceFigureUV rc4 = null;
        if (temp != null)
        {
            rc4 = temp.getPrimaryReferenceFigureLocal();
            rc4.fix();
        } //if
        
        if (source.getPrimaryReferenceFigureLocal().isConstrained())
        {
            deletePrimitive(source, true);
        }
        else
        {
            deletePrimitive(source, false);
        }
        
        if (rc3 != null && !originallyFixed)
        {
            rc3.unfix();
        } //if
        
        if (rc4 != null && !originallyFixed)
        {
            rc4.unfix();
        } //if
        
        // Re-evaluation runs only after the deletion and unfixing, so the solver sees the final
        // fixed states.
        getSession().evaluateMinimumDefinition();
        
        source = null;
        curve = null;
    } //trim
} //BSplineTrimmer
}
