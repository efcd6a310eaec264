/*
 * Trims a line primitive of a block definition at the points where it crosses other primitives, as
 * described by a TrimSolutionData. Case 3 deletes the whole line. Case 0 keeps the two outer
 * pieces around two crossings. Case 1 keeps the piece from the line's start to the first crossing,
 * and any other case keeps the piece from that crossing to the end. Crossed splines may be rebuilt
 * from the solution's new spline points, and each kept piece is a new line tied to the crossed
 * figures by coincidence constraints. The source is deleted last, while the new and crossed
 * figures are held fixed, and then the session re-evaluates.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.renvonix.server;
using com.fenvovio.jgl;
//----------------------------------------------------------------------
namespace com.renvonix.engineering.server 
{
  //----------------------------------------------------------------------
  public class LineTrimmer : Trimmer
  {
    public LineTrimmer(BlockDefinitionSession session) 
      : base(session) 
    {
    }
    //----------------------------------------------------------------------
    public override void trim(TrimSolutionData solution) 
    {
      // The case number picks which part of the source survives; the intersections give where the
      // cut points lie.
      BlockPrimitive source = solution.getSource();
      int caseNumber = solution.getCaseNumber();
      
      // Case 3 needs no cut points: the whole source goes and the full definition is evaluated,
      // not the minimum evaluation used at the end of the other cases.
      if(caseNumber == 3) 
      {
        deletePrimitive(source, true);
        getSession().evaluateDefinition();
      }
      else if(source.getFigure() != null) 
      {
        // The right-hand variables stay null when the solution holds only one intersection.
        BlockPrimitive leftPrimitive = null;
        BlockPrimitive rightPrimitive = null;
        PointUV leftPoint = null;
        PointUV rightPoint = null;
        BlockPrimitive newLeftPrimitive = null;
        BlockPrimitive newRightPrimitive = null;
        ReferenceFigureUV rightRefFig = null;
        ReferenceAxisUV newRefAxis = null;
        Sequence intersections = solution.getIntersections();
        // The source's own start and end reference points are reused as the outer endpoints of the
        // kept pieces.
        ReferencePointUV rp1 = source.getReferencePointLocal(source.getFigure().getStart());
        ReferencePointUV rp2 = source.getReferencePointLocal(source.getFigure().getEnd());
        // Each intersection is a Pair of the crossing point and the crossed primitive; index 0 is
        // taken as the left crossing.
        Pair leftPair = (Pair)intersections.at(0);
        leftPoint = (PointUV)leftPair.first;
        leftPrimitive = (BlockPrimitive)leftPair.second;
        // This is read before any spline rebuild, so it stays the old primitive's figure; every
        // later use is guarded by a non-spline check.
        ReferenceFigureUV leftRefFigParent = (ReferenceFigureUV)leftPrimitive.getReferenceFigures().at(0);
        if(intersections.size() > 1) 
        {
          Pair rightPair = (Pair)intersections.at(1);
          rightPoint = (PointUV)rightPair.first;
          rightPrimitive = (BlockPrimitive)rightPair.second;
          rightRefFig = (ReferenceFigureUV)rightPrimitive.getReferenceFigures().at(0);
        }
      
        // True when both crossings lie on one primitive; false when there is no right crossing. A
        // shared spline is then skipped here and rebuilt once, with both points, in case 0.
        bool isSame = leftPrimitive == rightPrimitive;
        
        if(leftPrimitive.getFigure() is SplineUV && !isSame) 
        {
          // A null result keeps the original spline; otherwise the rebuilt spline replaces it and
          // copies the source's header properties.
          Sequence newPoints = solution.getNewSplinePoints(((SplineUV)leftPrimitive.getFigure()).getMeshPoints(), leftPoint);
          if(newPoints != null) 
          {
            BlockPrimitive newPrim = (BlockPrimitive)getSession().newSplinePrimitive(createReferencePolygon(newPoints), true, false, source.getHeaderProperties().copy());
            deletePrimitive(leftPrimitive, true);
            leftPrimitive = newPrim;
          }
        }
        
        // The source's fixed state is carried onto every new piece.
        bool freezeSource = source.getPrimaryReferenceFigureLocal().isFixed();
              
        // E.g. a source from (0,0) to (10,0) crossed at (3,0) and (7,0) gives pieces (0,0)-(3,0)
        // and (7,0)-(10,0). This case dereferences rightPrimitive, so it relies on a second
        // intersection.
        if(caseNumber == 0) 
        {
          if(rightPrimitive.getFigure() is SplineUV) 
          {
            Sequence newPoints;
            if(isSame) 
            {
              newPoints = solution.getNewSplinePoints(((SplineUV)rightPrimitive.getFigure()).getMeshPoints(), leftPoint, rightPoint);
            }
            else 
            {
              newPoints = solution.getNewSplinePoints(((SplineUV)rightPrimitive.getFigure()).getMeshPoints(), rightPoint);
            }
            
            if(newPoints != null) 
            {
              BlockPrimitive newPrim = (BlockPrimitive)getSession().newSplinePrimitive(createReferencePolygon(newPoints), true, false, source.getHeaderProperties().copy());
              deletePrimitive(rightPrimitive, true);
              rightPrimitive = newPrim;
              // The left spline was not rebuilt above because isSame was true, so leftPrimitive
              // still refers to the original and is pointed at the rebuilt spline as well.
              if(isSame) 
              {
                leftPrimitive = newPrim;
              }
            }
          }
           
          ReferencePointUV sourceRefPoint1 = rp1;
          // New reference points at the crossings become the inner endpoints of the pieces.
          ReferencePointUV refPoint1 = getSession().newReferencePointLocal(leftPoint);
          ReferencePointUV refPoint2 = getSession().newReferencePointLocal(rightPoint);
          ReferencePointUV sourceRefPoint2 = rp2;
                   
          // No right piece is made when the crossing coincides with the source's end, as it would
          // have zero length.
          if(!refPoint2.getPoint().Equals(sourceRefPoint2.getPoint())) 
          {
            newRightPrimitive = (BlockPrimitive)getSession().newLinePrimitive(refPoint2, sourceRefPoint2, true, false, source.getHeaderProperties().copy());
            // The source's primary constraints go to the right piece only when no left piece will
            // exist; otherwise the left piece takes them.
            if(sourceRefPoint1.getPoint().Equals(refPoint1.getPoint())) 
            {
              copyPrimaryConstraints(source, newRightPrimitive);
            }
            
            bool isRightNotSpline = !(rightPrimitive.getFigure() is SplineUV);
            // An existing reference point of the crossed primitive at the crossing is preferred.
            // Failing that, a non-spline gets a point-on-figure constraint, and a spline gets
            // none.
            ReferencePointUV foundRefPoint = rightPrimitive.getReferencePointLocal(rightPoint);
            
            if(foundRefPoint != null) 
            {
              getSession().recordConstrainCoincident(foundRefPoint, refPoint2);
            }
            else if(isRightNotSpline) 
            {
              getSession().recordConstrainCoincident(refPoint2, refPoint2.getPoint(), rightRefFig, rightPoint);
            }
            
            if(freezeSource)
              newRightPrimitive.getPrimaryReferenceFigureLocal().fix();
          }
          
          // The left piece mirrors the right one, running from the source's start to the left
          // crossing.
          if(!sourceRefPoint1.getPoint().Equals(refPoint1.getPoint())) 
          {
            newLeftPrimitive = (BlockPrimitive)getSession().newLinePrimitive(sourceRefPoint1, refPoint1, true, false, source.getHeaderProperties().copy());
            copyPrimaryConstraints(source, newLeftPrimitive);
            
            bool isLeftNotSpline = !(leftPrimitive.getFigure() is SplineUV);
            ReferencePointUV foundRefPoint = leftPrimitive.getReferencePointLocal(leftPoint);
            
            if(foundRefPoint != null) 
            {
              getSession().recordConstrainCoincident(foundRefPoint, refPoint1);
            }
            else if(isLeftNotSpline) 
            {
              getSession().recordConstrainCoincident(refPoint1, refPoint1.getPoint(), leftRefFigParent, leftPoint);
            }
            
            if(freezeSource)
              newLeftPrimitive.getPrimaryReferenceFigureLocal().fix();
          }
          
          // With both pieces present, their axes are constrained coincident so they stay on one
          // line. Only the left axis is kept for the fixing below; with a single piece, newRefAxis
          // stays null.
          if(newLeftPrimitive != null && newRightPrimitive != null) 
          {
            newRefAxis = (ReferenceAxisUV)newLeftPrimitive.getPrimaryReferenceFigureLocal();
            getSession().recordConstrainCoincident(newRefAxis, (ReferenceAxisUV)newRightPrimitive.getPrimaryReferenceFigureLocal());
          }
        } 
        else 
        {       
          ReferencePointUV sourceRefPoint = null;
          ReferencePointUV refPoint = null;
        
          // Case 1 keeps start to crossing, other cases crossing to end. E.g. (0,0)-(10,0) crossed
          // at (3,0) keeps (0,0)-(3,0) in case 1 and (3,0)-(10,0) otherwise.
          if(caseNumber == 1) 
          {
            sourceRefPoint = rp1;
            refPoint = getSession().newReferencePointLocal(leftPoint);
          }
          else 
          {
            sourceRefPoint = getSession().newReferencePointLocal(leftPoint);
            refPoint = rp2;
          }
          
          // A zero-length piece is skipped, leaving newRefAxis null.
          if(!sourceRefPoint.getPoint().Equals(refPoint.getPoint())) 
          {
            bool isLeftNotSpline = !(leftPrimitive.getFigure() is SplineUV);
            newLeftPrimitive = (BlockPrimitive)getSession().newLinePrimitive(sourceRefPoint, refPoint, true, false, source.getHeaderProperties().copy());
                        
            // The crossing endpoint is the one built from leftPoint: refPoint in case 1,
            // sourceRefPoint otherwise.
            if(caseNumber == 1) 
            {
              ReferencePointUV foundRefPoint = leftPrimitive.getReferencePointLocal(leftPoint);
              
              if(foundRefPoint != null) 
              {
                getSession().recordConstrainCoincident(foundRefPoint, refPoint);
              }
              else if(isLeftNotSpline) 
              {
                getSession().recordConstrainCoincident(refPoint, refPoint.getPoint(), leftRefFigParent, leftPoint);
              }
            }
            else 
            {
              ReferencePointUV foundRefPoint = leftPrimitive.getReferencePointLocal(leftPoint);
              
              if(foundRefPoint != null) 
              {
                getSession().recordConstrainCoincident(foundRefPoint, sourceRefPoint);
              }
              else if(isLeftNotSpline) 
              {
                getSession().recordConstrainCoincident(sourceRefPoint, sourceRefPoint.getPoint(), leftRefFigParent, leftPoint);
              }
            }
            copyPrimaryConstraints(source, newLeftPrimitive);            
            newRefAxis = (ReferenceAxisUV)newLeftPrimitive.getPrimaryReferenceFigureLocal();
                
            if(freezeSource)
              newLeftPrimitive.getPrimaryReferenceFigureLocal().fix();
          }
        }
        
        // This is checked after any rebuild, so a rebuilt spline counts as a spline and is neither
        // fixed nor unfixed.
        bool isLeftFigureNotSpline = !(leftPrimitive.getFigure() is SplineUV);
        bool isRightFigureNotSpline = rightPrimitive != null && !(rightPrimitive.getFigure() is SplineUV);
        
        // The new axis and the crossed non-spline figures are fixed only while the source is
        // deleted, so the solver run by that deletion cannot move them; they are unfixed right
        // after, except the new axis of a fixed source.
        if(newRefAxis != null)
          newRefAxis.fix();
        if(leftRefFigParent != null) 
        {
          if(isLeftFigureNotSpline) 
            leftRefFigParent.fix();
        }
        if(rightRefFig != null) 
        {
          if(isRightFigureNotSpline) 
            rightRefFig.fix();
        }
        
        // The second argument of deletePrimitive follows whether the source's primary figure
        // carries constraints.
        if (source.getPrimaryReferenceFigureLocal().isConstrained()) {
          deletePrimitive(source, true);
        } else {
          deletePrimitive(source, false);
        }
        
        // For a fixed source, the fix applied above stays as the new axis's lasting state.
        if(newRefAxis != null && !freezeSource)
          newRefAxis.unfix();
        if(leftRefFigParent != null) 
        {
          if(isLeftFigureNotSpline) 
            leftRefFigParent.unfix();
        }
        if(rightRefFig != null) 
        {
          if(isRightFigureNotSpline) 
            rightRefFig.unfix();
        }
        // All pieces, constraints and the deletion are in place before this single evaluation.
        getSession().evaluateMinimumDefinition();
      } 
    }  
  }
  //----------------------------------------------------------------------   
}
//----------------------------------------------------------------------
