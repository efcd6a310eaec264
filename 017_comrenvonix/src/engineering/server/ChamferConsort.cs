/*
 * Cuts the corner where two line primitives meet and bridges it with a new chamfer line. The
 * chamfer ends start at offsets from the first intersection point and are held by distance
 * constraints to a temporary point pinned to both lines. Each original line is rebuilt from the
 * endpoint it keeps to its chamfer end and inherits the original's constraints and ID. The
 * originals, plus every constraint on the temporary point, are removed before re-evaluation.
 * Figures this method fixes are collected in prFixedElements and unfixed once the new geometry is
 * constrained.
 */
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.server
{
public class ChamferConsort
{
	/// <summary>
	/// Compared with DomainFinder.getDomain results in getActivatedBoundaryPoint.
	/// </summary>
	private const int CLASSIFICATION_PART = 1;
	private const int CLASSIFICATION_DISTINCT = 2;

	private BlockDefinitionSession session;

	public ChamferConsort(BlockDefinitionSession session)
	{
		this.session = session;
	} //ChamferConsort

	/// <summary>
	/// Synchronized locks on this instance, so calls sharing one ChamferConsort run one at a time.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public virtual void addChamfer(BlockPrimitive primitive1, BlockPrimitive primitive2, Sequence intersections, PointUV indicator1, PointUV indicator2, double distance)
	{
		FigureUV figure1 = primitive1.getFigure();
		FigureUV figure2 = primitive2.getFigure();
		
		ReferencePointUV rpoint1 = primitive1.getReferencePointLocal(primitive1.getFigure().getStart());
		ReferencePointUV rpoint2 = primitive1.getReferencePointLocal(primitive1.getFigure().getEnd());
		
		ReferencePointUV rpoint3 = primitive2.getReferencePointLocal(primitive2.getFigure().getStart());
		ReferencePointUV rpoint4 = primitive2.getReferencePointLocal(primitive2.getFigure().getEnd());
		
		// Both figures must be LineUV; the indicators are projected onto their lines and select
		// which side of the corner is kept.
		indicator1 = ((LineUV)figure1).getProjection(indicator1);
		indicator2 = ((LineUV)figure2).getProjection(indicator2);
		
		// create everything
		PointUV pPoint = (PointUV)intersections.front();
		
		// pr11 and pr21 are the endpoints that get moved onto the chamfer.
		ReferencePointUV pr11 = getActivatedBoundaryPoint(rpoint1, rpoint2, pPoint, indicator1);
		ReferencePointUV pr21 = getActivatedBoundaryPoint(rpoint3, rpoint4, pPoint, indicator2);
		
		ReferencePointUV pr12 = session.newReferencePointLocal(pPoint.add(getChamferPoint(pPoint, indicator1)));
		ReferencePointUV pr22 = session.newReferencePointLocal(pPoint.add(getChamferPoint(pPoint, indicator2)));
		
		BlockPrimitive pRef1 = (BlockPrimitive)session.newLinePrimitive(pr12, pr22, true, false, session.getHeaderProperties());
		
		// pr32 sits at the corner and only anchors the two distance constraints; every constraint
		// on it is removed before the final evaluation.
		ReferencePointUV pr32 = session.newReferencePointLocal(pPoint);
		session.recordConstrainDistance(pr12, pr32, null, distance);
		session.recordConstrainDistance(pr22, pr32, null, distance);
		
		// constrain coinccident
		ReferenceAxisUV rm1 = (ReferenceAxisUV)primitive1.getPrimaryReferenceFigureLocal();
		ReferenceAxisUV rm2 = (ReferenceAxisUV)primitive2.getPrimaryReferenceFigureLocal();
		
		Sequence prFixedElements = new Array();
		
		if (!rm1.isFixed())
		{
			rm1.fix();
			prFixedElements.add(rm1);
		} //if
		
		if (!rm2.isFixed())
		{
			rm2.fix();
			prFixedElements.add(rm2);
		} //if
		
		// Making pr32 coincident with both axes keeps it at their intersection.
		session.recordConstrainCoincident(pr32, rm1);
		session.recordConstrainCoincident(pr32, rm2);
		
		// If the end point is the one to move, it is replaced by a new point at the chamfer end
		// and the start point is fixed as the kept end; otherwise the roles swap. The same choice
		// is made for the second line.
		if (pr11.isEqual(rpoint2))
		{
			rpoint2 = session.newReferencePointLocal(pr12.getPoint());
			session.recordConstrainCoincident(pr12, rpoint2);
			
			if (!rpoint1.isFixed())
			{
				rpoint1.fix();
				prFixedElements.add(rpoint1);
			} //if
		}
		else
		{
			rpoint1 = session.newReferencePointLocal(pr12.getPoint());
			session.recordConstrainCoincident(pr12, rpoint1);
			
			if (!rpoint2.isFixed())
			{
				rpoint2.fix();
				prFixedElements.add(rpoint2);
			} //if
		} //if
		
		if (pr21.isEqual(rpoint4))
		{
			rpoint4 = session.newReferencePointLocal(pr22.getPoint());
			session.recordConstrainCoincident(pr22, rpoint4);
			
			if (!rpoint3.isFixed())
			{
				rpoint3.fix();
				prFixedElements.add(rpoint3);
			} //if
		}
		else
		{
			rpoint3 = session.newReferencePointLocal(pr22.getPoint());
			session.recordConstrainCoincident(pr22, rpoint3);
			
			if (!rpoint4.isFixed())
			{
				rpoint4.fix();
				prFixedElements.add(rpoint4);
			} //if
		} //if
		
		BlockPrimitive primitiveLeft = (BlockPrimitive)session.newLinePrimitive(rpoint1, rpoint2, true, false, session.getHeaderProperties());
		BlockPrimitive primitiveRight = (BlockPrimitive)session.newLinePrimitive(rpoint3, rpoint4, true, false, session.getHeaderProperties());
		
		// These keep each chamfer end on its original line's axis.
		session.recordConstrainCoincident(pr12, rm1);
		session.recordConstrainCoincident(pr22, rm2);
		
		copyPrimaryConstraints(primitive1, primitiveLeft);
		copyPrimaryConstraints(primitive2, primitiveRight);
		
		// unfix the colinear constraint
		java.util.Enumeration iter = prFixedElements.elements();
		while (iter.hasMoreElements())
		{
			((ReferenceFigureUV)iter.nextElement()).unfix();
		} //while
		
		// remove all old primitives
		Sequence removal = new Array();
		removal.add(primitive1);
		removal.add(primitive2);
		session.removePrimitives(removal, true, true);
		
		// remove the extra constraint
		Sequence constraints = session.getBlockDefinition().getConstraintContext().findConstraints(pr32);
		
		// This drops both distance constraints and the coincidences recorded on pr32.
		for (ForwardIterator i = constraints.start(); !i.atEnd(); i.advance())
		{
			session.recordRemoveConstraint((ConstraintUV)i.get());
		} //for
		
		session.evaluateMinimumDefinition();
	} //addChamfer

	private void copyPrimaryConstraints(BlockPrimitive sourcePrimitive, BlockPrimitive targetPrimitive)
	{
		session.copyPrimaryConstraints(sourcePrimitive, targetPrimitive);
		// Reusing the source's ID lets the rebuilt primitive stand in for the one it replaces.
		targetPrimitive.setID(sourcePrimitive.getID());
	} //copyPrimaryConstraints

/// <summary>
/// Returns the activated point for the purposes of extending a line.
/// </summary>
	private ReferencePointUV getActivatedBoundaryPoint(ReferencePointUV p1, ReferencePointUV p2, PointUV q, PointUV d)
	{
		DomainFinder domainFinder = new DomainFinder();
		
		PointUV pp1 = p1.getPoint();
		PointUV pp2 = p2.getPoint();
		
		LineUV line = new LineUV(pp1, pp2);
		
		int cline = 0;
		
		// A corner within 1.0e-6 of p1, or classified PART, returns p1; one classified DISTINCT,
		// or within 1.0e-6 of p2, returns p2. Otherwise the indicator is projected onto the line,
		// and p2 is returned when getDomain classifies p1 as PART of the segment from that foot to
		// q, p1 otherwise. cline is assigned only when the first distance test fails.
		if ((pp1.distance(q) < 1.0e-6) || (cline = domainFinder.getDomain(line, q)) == CLASSIFICATION_PART) // p1
		{
			return p1;
		}
		else if (	(pp2.distance(q) < 1.0e-6) || (cline == CLASSIFICATION_DISTINCT)) // p2
		{
			return p2;
		}
		else
		{
			PointUV foot = line.asAxis().getPointProjection(d);
			line = new LineUV(foot, q);
			
			if (domainFinder.getDomain(line, pp1) == CLASSIFICATION_PART)
			{
				return p2;
			}
			else
			{
				return p1;
			} //if
		} //if
	} //getActivatedBoundaryPoint

/// <summary>
/// Returns the chamfer point relative to the intersection point.
/// </summary>
	private PointUV getChamferPoint(PointUV intersectionPoint, PointUV indicator)
	{
		// The offset is the intersection-to-indicator vector scaled by its own length; it only
		// sets starting positions, since the distance constraints set the chamfer size.
		PointUV result = indicator.subtract(intersectionPoint);
		return result = result.scale(result.getLength());
	} //getChamferPoint
} //ChamferConsort
}
