/*
 * Trims a full circle primitive to an arc between two intersection points, or deletes it in case
 * 3. Intersecting spline primitives are first rebuilt from the solution's new mesh points and
 * replaced. A new arc on the circle's center reference point is then created and tied to the
 * intersecting primitives. It receives the source's constraints and fixes, and the source is
 * deleted while non-spline intersecting figures are held fixed.
 */
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.server
{
public class CircleTrimmer : Trimmer
{
	private const int CASE_IS_ALL = 3;

	public CircleTrimmer(BlockDefinitionSession session) : base(session)
	{
	} //CircleTrimmer
	
	public override void trim(TrimSolutionData solution)
	{
		Sequence intersections = solution.getIntersections();
		BlockPrimitive source = solution.getSource();
		int Case = solution.getCaseNumber();
		
		// Deletion uses the full evaluateDefinition; trimming ends with evaluateMinimumDefinition.
		if (Case == CASE_IS_ALL)
		{
			// DELETE case
			deletePrimitive(source, true);
			getSession().evaluateDefinition();
			return;
		} //if
		
        // ensure there are proper intersections
        if (intersections.size() != 2)
        {
            // Anything other than exactly two intersections leaves the circle untouched.
            return;
        } //if
        
		BlockPrimitive primitive1 = null;
		BlockPrimitive primitive2 = null;
		PointUV intersectionPoint1 = null;
		PointUV intersectionPoint2 = null;
		ReferenceFigureUV rc1 = null;
		ReferenceFigureUV rc2 = null;
		
		CircleUV circle = (CircleUV)source.getFigure();
		ReferenceCircleUV referenceCircle = (ReferenceCircleUV)source.getPrimaryReferenceFigureLocal();
		// Reusing the circle's center point keeps the arc attached to whatever is constrained to
		// that center.
		ReferencePointUV center = source.getReferencePointLocal(circle.getCenter());
		
		Pair pair = (Pair)intersections.at(0);
		intersectionPoint1 = (PointUV)pair.first;
		primitive1 = (BlockPrimitive)pair.second;
		rc1 = primitive1.getPrimaryReferenceFigureLocal();
		
		pair = (Pair)intersections.at(1);
		intersectionPoint2 = (PointUV)pair.first;
		primitive2 = (BlockPrimitive)pair.second;
		rc2 = primitive2.getPrimaryReferenceFigureLocal();
		
		// True when both intersections lie on the same primitive. That primitive is then rebuilt
		// once, with both points, and the replacement serves as both primitive1 and primitive2.
		bool equal = ((primitive1 == primitive2) != false);

		if ((primitive1.getFigure() is SplineUV) && !equal)
		{
			Sequence newMeshPoints = solution.getNewSplinePoints(((SplineUV)primitive1.getFigure()).getMeshPoints(), intersectionPoint1);
			
			// A null result leaves the spline primitive as it is.
			if (newMeshPoints != null)
			{
			    BlockPrimitive replacement = (BlockPrimitive)getSession().newSplinePrimitive(createReferencePolygon(newMeshPoints), true, false, source.getHeaderProperties());
			    deletePrimitive(primitive1, true);
			    primitive1 = replacement;
	        } //if
		} //if
		
		if (primitive2.getFigure() is SplineUV)
		{
            Sequence newMeshPoints = null;
			
			if (equal)
			{
				newMeshPoints = solution.getNewSplinePoints(((SplineUV)primitive2.getFigure()).getMeshPoints(), intersectionPoint1, intersectionPoint2);
			}
			else
			{
				newMeshPoints = solution.getNewSplinePoints(((SplineUV)primitive2.getFigure()).getMeshPoints(), intersectionPoint2);
			} //if
			
			if (newMeshPoints != null)
			{
			    BlockPrimitive replacement = (BlockPrimitive)getSession().newSplinePrimitive(createReferencePolygon(newMeshPoints), true, false, source.getHeaderProperties().copy());
			    deletePrimitive(primitive2, true);
			    primitive2 = replacement;
			    
			    if (equal)
			    {
			      primitive1 = replacement;
			    } //if
			} //if
		} //if
		
		// create the replacement primitive
		ReferencePointUV place1 = getSession().newReferencePointLocal(intersectionPoint1);
		ReferencePointUV place2 = getSession().newReferencePointLocal(intersectionPoint2);
		BlockPrimitive primitive = (BlockPrimitive)getSession().newCircularArcPrimitive(center, place1, place2, true, true, false, source.getHeaderProperties().copy());

		// CONSTRAINTS!
		bool ok1 = !(primitive1.getFigure() is SplineUV);
		bool ok2 = !(primitive2.getFigure() is SplineUV);
		ReferencePointUV endPoint = null;
		
		endPoint = primitive2.getReferencePointLocal(intersectionPoint2);
		if (endPoint != null)
		{
			getSession().recordConstrainCoincident(place2, endPoint);
		}
		else if (ok2)
		{
			getSession().recordConstrainCoincident(place2, place2.getPoint(), rc2, intersectionPoint2);
		} //if

		endPoint = primitive1.getReferencePointLocal(intersectionPoint1);
		if (endPoint != null)
		{
			getSession().recordConstrainCoincident(place1, endPoint);
		}
		else if (ok1)
		{
			getSession().recordConstrainCoincident(place1, place1.getPoint(), rc1, intersectionPoint1);
		} //if

		copyPrimaryConstraints(source, primitive);
		copyFixes(source, primitive);
		
		// Fixing the non-spline intersecting figures around the source's deletion stops the solver
		// from moving them; they are unfixed right afterwards.
		if (ok1)
			rc1.fix();
		
		if (ok2)
			rc2.fix();

		deletePrimitive(source, false);
		
		if (ok1)
			rc1.unfix();
		
		if (ok2)
			rc2.unfix();
	    
	    getSession().evaluateMinimumDefinition();
		
	} //trim
} //CircleTrimmer
}
