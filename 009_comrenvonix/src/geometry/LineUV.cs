/*
 * Represents a directed 2D segment in UV space from a start point to an end point, each kept in an
 * OwnedPointHolderUV owned by this line. Every query reads the current points from the two
 * holders. Mutators such as modifyLine, applyTransform, translateLine and modifyFigure write new
 * points into those same holders, so a holder returned by getStartHolder or getEndHolder reflects
 * later edits. Parameters run from t = 0 at the start to t = 1 at the end. Intersection code first
 * treats the segment as an infinite AxisUV, then filters the results back to the segment or to an
 * extent.
 */
using java.lang;
using com.fenvovio.jgl;

namespace com.renvonix.geometry
{
public class LineUV : SimpleFigureUV
{   
    public LineUV()
    {
        // The holders start with no points; getLength returns 0 while either point is missing, but
        // most other queries read u and v directly and need both points set first.
        startHolder = new OwnedPointHolderUV(this);
        endHolder = new OwnedPointHolderUV(this);
    }

    public LineUV(PointUV start, PointUV end)
    {
        startHolder = new OwnedPointHolderUV(this);
        endHolder = new OwnedPointHolderUV(this);

        // Goes through modifyLine so the constructor and later edits store points the same way.
        modifyLine(start, end);
    }

    /// <summary>
    /// The end is origin plus direction, e.g. origin (1,2) with direction (3,0) gives end (4,2).
    /// </summary>
    public LineUV(PointUV origin, VectorUV direction) : this(origin, origin.add(direction.asPoint()))
    {
    }

    public override void applyTransform(TransformUV transform)
    {
        // Both transformed points are computed before modifyLine runs, so the end is transformed
        // from its old position and not from an already moved start.
        modifyLine(transform.transform(startHolder.getPoint()),
            transform.transform(endHolder.getPoint()));
    }

    public virtual AxisUV asAxis()
    {
        AxisUV axis = new AxisUV(getStart(), getEnd());

        return axis;
    }

    public virtual VectorUV asVector()
    {
       VectorUV vector = new VectorUV(getStart(), getEnd());

       return vector;
    }

    public override FigureUV copy()
    {
        // The copy gets its own holders, so later edits to the copy do not move this line's
        // holders.
        FigureUV ret = new LineUV(startHolder.getPoint(), endHolder.getPoint());

        return ret;
    }

    public override void dump()
    {
        java.lang.System.@out.println("LineUV.dump()");
        java.lang.System.@out.println("=============");
        java.lang.System.@out.println("      startHolder.getPoint() = " + startHolder.getPoint());
        java.lang.System.@out.println("      endHolder.getPoint()   = " + endHolder.getPoint());
    }

    public virtual void debugDump(string prefix)
    {
        // A null prefix is treated as empty; the point lines below are indented three extra
        // spaces.
        if(prefix == null)
            prefix = "";

        java.lang.System.@out.println(prefix + com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this));

        prefix = prefix + "   ";

        java.lang.System.@out.println((prefix + "start: " + startHolder.getPoint().toString(10, 3)));
        java.lang.System.@out.println((prefix + "end  : " + endHolder.getPoint().toString(10, 3)));
    }

    /// <summary>
    /// Clips the infinite line through this segment to the extent, keeping this line's direction.
    /// Returns null unless two distinct crossing points are found.
    /// </summary>
    public virtual LineUV boundToExtent(ExtentUV targetExtent)
    {
        PointUV start = null;
        PointUV end = null;

        // collect the points of intersection
        var sides = targetExtent.getSides();

        // Each side's intersection with this line as an infinite axis is tried; a point outside
        // the extent beyond the 1e-6 tolerance is ignored.
        for(var i = 0; i < 4; ++i) 
        {
            // find intersection
            var point = findIntersection(sides[i]);

            // if it exists, and is within the target extent, and is not the same as one of the other points
            if(point != null && targetExtent.includes(point, 1.0e-6))
            {
                // The first accepted point becomes the start. A corner reached through two sides
                // yields the same point twice, which the Equals check skips.
                if(start == null)
                {
                    start = point;
                }
                else if(!point.Equals(start))
                {
                    end = point;
                    // The scan stops at the second distinct point, so at most two points are kept.
                    break;
                }
            }
        }

        LineUV newLine;

        // Null results when the line misses the extent or only touches it at one point.
        if((start == null) || (end == null))
            newLine = null;
        else
        {
            // make sure direction is preserved
            var v1 = new VectorUV(getStart(), getEnd());
            var v2 = new VectorUV(start, end);

            // A positive dot product means start-to-end already runs the same way as this line.
            // Zero or negative swaps the two points.
            if(v1.dotProduct(v2) > 0) // make sure direction is preserved
                newLine = new LineUV(start, end);
            else
                newLine = new LineUV(end, start);
        }

        return newLine;
    }

    public virtual PointUV findIntersection(LineUV that)
    {
      // Intersects the two infinite lines, not the segments, so the point may lie outside either
      // segment. The result can be null, as boundToExtent checks.
      PointUV intersection = AxisUV.findIntersection(new AxisUV(getStart(), getEnd()), 
                                                     new AxisUV(that.getStart(), that.getEnd()));
      return intersection;
    }

    public virtual PointUV findSegmentIntersection(LineUV that)
    {
        var overallIntersection = findIntersection(that);
        
        // Keeps the line intersection only if it lies within both segments according to
        // isWithinLine.
        return (overallIntersection == null) ? null :    
               (overallIntersection.isWithinLine(this) && overallIntersection.isWithinLine(that) ) ?
               overallIntersection : null;
    }

    public virtual AngleUV getAngle()
    {
        return startHolder.getPoint().findAngle(endHolder.getPoint());
    }

    public override PointUV getCentroid()
    {
        // get the points
        var point1       = startHolder.getPoint();
        var point2       = endHolder.getPoint();
        // The average of the endpoints, e.g. (0,0) and (4,2) give (2,1).
        var centroid     = new PointUV((point2.u + point1.u) / 2.0d, (point2.v + point1.v) / 2.0d);

        return centroid;
    }

    public override PointUV getEnd()
    {
        PointUV ret = endHolder.getPoint();

        return ret;
    }

    public override IPointHolderUV getEndHolder()
    {
        IPointHolderUV retsult = endHolder;

        return retsult;
    }

    public override Sequence getEndPoints()
    {
        // Lists the start first, then the end.
        Sequence result = new Array();

        result.add(getStart());
        result.add(getEnd());

        return result;
        }

    public override ExtentUV getExtentsFromAnalyticalData()
    {
        var result = new ExtentUV(startHolder.getPoint().u, startHolder.getPoint().v,
                           endHolder.getPoint().u, endHolder.getPoint().v);

        return result;
    }

    public virtual Sequence getIntersections(LineUV intersectLine, bool sort)
    {
        Sequence results = new Array();
        // The list holds at most one point, the segment intersection, or is empty.
        var intersection = findSegmentIntersection(intersectLine);

        if(intersection != null)
            results.add(intersection);

        return results;
    }

    public override double getLength()
    {
        var point1 = startHolder.getPoint();
        var point2 = endHolder.getPoint();

        // Gives 0 when either point is unset instead of failing.
        double length = ((point1 != null) && (point2 != null)) ? startHolder.getPoint().distance(endHolder.getPoint()) : 0.0d;

        return length;
    }
        
    public override PointUV getMidpoint()
    {
        var point1 = startHolder.getPoint();
        var point2 = endHolder.getPoint();

        var u1 = point1.u;
        var v1 = point1.v;
        var u2 = point2.u;
        var v2 = point2.v;


        // The same point as getCentroid, computed as the start plus half the difference, e.g.
        // (0,0) to (4,2) gives (2,1).
        PointUV retVal = new PointUV(u1 + ((u2 - u1) / 2), v1 + ((v2 - v1) / 2));

        return retVal;
    }

    public override Sequence getOpenFigures()
    {
        Sequence results = new Array(1, this);

        return results;
    }

    public virtual LineUV getOverlap(LineUV that)
    {
        PointUV overlapStart = null;
        PointUV overlapEnd   = null;

        // Only runs when the extents meet and the slopes match within 1e-6. Up to two endpoints
        // are then collected that lie within the other segment. For example, this (0,0)-(4,0) and
        // that (2,0)-(6,0): this end (4,0) becomes overlapStart, then that start (2,0) becomes
        // overlapEnd, giving (4,0)-(2,0).
        if(this.getExtents().intersects(that.getExtents()) && isParallel(that))
        {
            // check the ends of this line agains that line
            var thisStart = getStart();
            var thisEnd   = getEnd();

            var thatStart = that.getStart();
            var thatEnd   = that.getEnd();

            if(thisStart.isWithinLine(that))
                overlapStart = thisStart;

            // When both of this line's ends lie within that line, the overlap is this whole line.
            if(thisEnd.isWithinLine(that))
                if(overlapStart == null)
                    overlapStart = thisEnd;
                else
                    overlapEnd = thisEnd;

            // That line's ends are tried only while a slot is still empty, and a point equal to
            // overlapStart is skipped.
            if(( overlapStart == null )||( overlapEnd == null ))
                if(thatStart.isWithinLine(this))
                    if(overlapStart == null)
                        overlapStart = thatStart;
                    else if((overlapEnd == null) && (!overlapStart.Equals(thatStart)))
                        overlapEnd = thatStart;
 
            if(( overlapStart == null )||( overlapEnd == null ))
                if(thatEnd.isWithinLine(this))
                    if(overlapStart == null)
                        overlapStart = thatEnd;
                    else if((overlapEnd == null) && (!overlapStart.Equals(thatEnd)))
                        overlapEnd = thatEnd;
      }
                
      // create the new line (if it works)
      var result = ((overlapStart == null)||(overlapEnd == null)||overlapStart.Equals(overlapEnd)) ? null : new LineUV(overlapStart, overlapEnd);

      return result;
    }

    public virtual LineUV getParallelLine(double distance, PointUV point, AngleUV angle)
    {
      LineUV[] cands = new LineUV[2];
      // Shifts both endpoints by distance along the given angle, e.g. line (0,0)-(4,0), distance
      // 2, angle pi/2 gives (0,2)-(4,2).
      var dx = distance * angle.getCosine();
      var dy = distance * angle.getSine();
      var startp = new PointUV(dx, dy).add(startHolder.getPoint());
      var endp   = new PointUV(dx, dy).add(endHolder.getPoint());

      cands[0] = new LineUV(startp, endp); 

      LineUV ret;

      // The first candidate is returned only if the given point lies on it.
      if(point.isOnLine(cands[0]))
        ret = cands[0];
      else
      {
        // Otherwise the line is shifted the same distance in the opposite direction (angle plus
        // pi) and returned without checking the point.
        dx = distance * angle.add(AngleUV.PI).getCosine();
        dy = distance * angle.add(AngleUV.PI).getSine();
        startp = new PointUV(dx, dy).add(startHolder.getPoint());
        endp   = new PointUV(dx, dy).add(endHolder.getPoint());
        cands[1] = new LineUV(startp, endp); 
        ret =  cands[1];
      }

      return ret;
    }

    public override double getParameterAtPoint(PointUV candidatePoint)
    {
        // Projects the point onto the infinite line, then converts it to a parameter clamped to
        // [0,1]. For example, (6,3) against (0,0)-(4,0) projects to (6,0), giving t = 1.5 and then
        // 1.
        var point = this.getProjection(candidatePoint);

        // if the point doesn't project onto the line (or give a determinate answer)
        // then return 0

        double ret;

        if(point == null)
            ret = 0.0d;
        else
        {
            // get the end points
            var startPoint = this.getStartHolder().getPoint();
            var endPoint   = this.getEndHolder().getPoint();

            var u1 = startPoint.u;
            var v1 = startPoint.v;
            var u2 = endPoint.u;
            var v2 = endPoint.v;
            var u3 = point.u;
            var v3 = point.v;
            var du = u2 - u1;
            var dv = v2 - v1;
            var t = 0.0d;

            // Divides by the u extent unless it is near zero, then by the v extent. If both are
            // near zero, t stays 0.
            if(Math.abs(du) > 1.0e-6)
                t = (u3 - u1) / (u2 - u1);
            else if(Math.abs(dv) > 1.0e-6)
                t = (v3 - v1) / (v2 - v1);

            // Clamping keeps the result inside getParametricRange.
            if(t < 0)
                t = 0;
            else if(t > 1)
                t = 1;

            ret = t;
        }

        return ret;
    }

    /** get the parameter for point specified, given the line. */
    public virtual double getParameterAtPointOnLine(PointUV targetPoint)
    {
        var endpoint1 = getStart();
        var endpoint2  = getEnd();
        // Unlike getParameterAtPoint, the result is not clamped and no projection is done. Only
        // one coordinate of the target is used.
        var du = endpoint2.u - endpoint1.u;
        var dv = endpoint2.v - endpoint1.v;
        double parameter;

        // better to divide by a larger number
        if(Math.abs(du) >= Math.abs(dv))
        {
            // du is too small to consider reliable
            if(Math.abs(du) <= 1.0e-6) 
                parameter = 0;
            else
                parameter = (targetPoint.u - endpoint1.u) / du;
        }
        else if(Math.abs(dv) <= 1.0e-6)
            parameter = 0;
        else 
            parameter = (targetPoint.v - endpoint1.v) / dv;

        return parameter;
    }

    public override PointUV getParametricPoint(double param)
    {
        PointUV result;

        // Parameters outside [0,1] give null. Inside, the point is interpolated linearly, e.g.
        // 0.25 on (0,0)-(4,8) gives (1,2).
        if((param < 0) || (param > 1))
            result = null;
        else
        {
            // get the end points
            var point1 = startHolder.getPoint();
            var point2 = endHolder.getPoint();

            // component parametric substitution
            result = new PointUV((1.0 - param) * point1.u + param * point2.u, (1.0 - param) * point1.v + param * point2.v);
        }
        
        return result;
    }

    public override double[] getParametricRange()
    {
        double[] ret = new double[2];

        // Matches the range accepted by getParametricPoint.
        ret[0] = 0.0;
        ret[1] = 1.0;

        return ret;
    }

    public virtual LineUV getPerpendicularLine()
    {
       // perpendicular to itself, starting from start.
       var rotation = TransformUV.newRotationAboutPoint(AngleUV.HALF_PI, getStart());
       // The copy is rotated a quarter turn about this line's start, so the result shares the
       // start and keeps the length.
       var ret = (LineUV)copy();

       ret.applyTransform(rotation);

       return ret;
    }

    /// <summary>
    /// Writes the infinite line as a*u + b*v + c = 0 and returns the foot of the perpendicular from
    /// dst using the standard closed form.
    /// </summary>
    public virtual PointUV getProjection(PointUV dst)
    {
        var x1 = getStart().u;
        var y1 = getStart().v;
        var x2 = getEnd().u;
        var y2 = getEnd().v;
        var a = 0.0d;
        var b = 0.0d;
        var c = 0.0d;

        // vertical case
        if(Math.abs(x2-x1) < 1.0E-9)
        {
            // A vertical line becomes u - x1 = 0, so the projection is (x1, dst.v).
            a =  1.0d;
            b =  0.0d;
            c = -x1;
        }
        else
        {
            var x = x2 - x1;

            // valid case, line no perpen
            a = (y2-y1) / x;
            b = -1.0;
            // With b = -1 this is v = a*u + c, where a is the slope and c the v-intercept;
            // substituting (x1,y1) gives 0.
            c = (x2*y1-x1*y2) / x;
        }

        // general case - not perpen
        var sum = a*a + b*b;
        // In both branches b or a is nonzero, so the sum is a*a + b*b with b*b = 1 or a*a = 1.
        PointUV retVal;

        if(sum > 1.0E-6)
            retVal = new PointUV((b*b*dst.u - a*b*dst.v - a*c) / sum,  (a*a*dst.v - a*b*dst.u - b*c) / sum);
        else
            retVal = new PointUV(0,  0); // error!

        return retVal;
    }

    public override Sequence getPointHolders()
    {
        Sequence retVal = new Array();

        // The holders themselves, start then end, so edits through them move this line.
        retVal.add(startHolder);
        retVal.add(endHolder);

        return retVal;
    }

    public override PointUV getReferencePoint()
    {
        PointUV retVal = this.getStart();

        return retVal;
    }

    public override Sequence getReferencePoints()
    {
        var retVal = new Array();

        retVal.add(this.getStart());
        retVal.add(this.getEnd());

        return retVal;
    }

    public override Sequence getSelfIntersections()
    {
        var retVal = new Array(); // no self-intersections for a line

        return retVal;
    }

    public override PointUV getStart()
    {
        PointUV ret = startHolder.getPoint();

        return ret;
    }

    public override IPointHolderUV getStartHolder()
    {
        IPointHolderUV ret = this.startHolder;

        return ret;
    }

    public override bool hasMidpoint()
    {
        var retVal = true;

        return retVal;
    }

    public virtual bool isPointOnSegment(PointUV point)
    {
        // Both vectors run from the point to the endpoints.
        var toStart = getStart().subtract(point);
        var toEnd   = getEnd().subtract(point);
        var cross   = toStart.u * toEnd.v - toStart.v * toEnd.u;
        // A negative dot product means the endpoints lie on opposite sides of the point. The cross
        // product near zero, scaled by length, means the point is collinear. The endpoints
        // themselves give a dot of 0 and return false. For example, (1,0) on (0,0)-(4,0) gives a
        // dot of -3 and a cross of 0, so true.
        var retVal = toStart.asVector().dotProduct(toEnd.asVector()) < 0
                     && Math.abs(cross) <= 1.0e-6 * getLength();

        return retVal;
    }

    public override bool isDegenerate()
    {
      // Lines shorter than 1e-6 count as degenerate.
      bool ret = (getLength() < 1.0e-6);

      return ret;
    }

    public override bool isEquivalent(FigureUV figure)
    {
        var thisStart = this.getStart();
        var thisEnd = this.getEnd();
        bool retVal;

        if(!(figure is LineUV))
            retVal = false;
        else
        {
            var that      = (LineUV)figure;
            var thatStart = that.getStart();
            var thatEnd   = that.getEnd();

            // Direction is ignored, so a line and its reverse are equivalent. Comparison uses
            // PointUV.Equals on the endpoints.
            retVal = 
            (
                (   thisStart.Equals(thatStart)
                 && thisEnd.Equals(thatEnd))
             || (   thisStart.Equals(thatEnd)
                 && thisEnd.Equals(thatStart))
            ) 
            ? true : false;
        }

        return retVal;
    }

    public override void modifyFigure(PointUV referencePoint)
    {
        // draw from the reference point with the old vector
        var vector = new VectorUV(getStart(), getEnd());

        // Keeps the length and direction but moves the start to the reference point.
        modifyLine(referencePoint, referencePoint.offset(vector));
    }

    public virtual void modifyLine(PointUV start, PointUV end)
    {
        // replace the points 
        startHolder.setPoint(start);
        endHolder.setPoint(end);
    }

    public virtual void modifyLine(PointUV start, double length, AngleUV angle)
    {
        startHolder.setPoint(start);
        // A polar end point, e.g. start (1,1), length 2 and angle 0 give end (3,1).
        var end = new PointUV(start.u + length * Math.cos(angle.getRadians()), start.v + length * Math.sin(angle.getRadians()));
        endHolder.setPoint(end);
    }

    public virtual bool isHorizontal()
    {
        // Uses an absolute tolerance of 1e-6 on the v difference.
        return (Math.abs(getStart().v - getEnd().v) < 1.0e-6) ? true : false;   
    }
    
    public virtual double getSlope()
    {
        // Lines with a u extent within 1e-6 of zero get a slope of 1e10. Lines with a v extent
        // within 1e-6 of zero get a slope of 0.
        double slope;
        
        // get the locations of the points
        var point1 = startHolder.getPoint();
        var point2 = endHolder.getPoint();

        // compute the slope
        if (Math.abs(point2.u - point1.u) > 1.0e-6)
        
            // normal case
            if (Math.abs(point2.v - point1.v) > 1.0e-6)
                slope = (point2.v - point1.v) / (point2.u - point1.u);
            else
                slope = 0.0;
        else
            slope = 10000000000.0;       // large number (effectively vertical)

        return slope;
    }
    
    public virtual bool isParallel(LineUV that)
    {
        var thisSlope = getSlope();
        var thatSlope = that.getSlope();
        // Compares slopes with an absolute tolerance, so any two near-vertical lines, both given
        // slope 1e10, count as parallel. Direction is ignored.
        var result = Math.abs(thisSlope - thatSlope) < 1.0e-6 ? true : false;

        return result;
    }

    public virtual bool isPerpendicular(LineUV that)
    {
      // Uses the unnormalized direction vectors, so the 1e-6 tolerance applies to the product of
      // the lengths and the cosine.
      var product = asVector().dotProduct(that.asVector());
      var result = Math.abs(product) < 1.0e-6 ? true : false;

      return result;
    }

    public virtual bool isVertical()
    {
        // A u difference under 1e-6 counts as vertical.
        var retVal = (Math.abs(getStart().u - getEnd().u) < 1.0e-6) ? true : false;

        return retVal;
    }

    public override FigureXYZ mapToFigureXYZ(PlaneXYZ figurePlane)
    {
        // Each endpoint is mapped separately through the plane into 3D.
        FigureXYZ retVal = new LineXYZ(figurePlane.mapUVtoXYZ(startHolder.getPoint()), figurePlane.mapUVtoXYZ(endHolder.getPoint()));

        return retVal;
    }
    
    /** Swap the points */
    public override void reverse()
    {
        // Swaps the holder objects, not their points, so each holder keeps its point and this line
        // as owner.
        OwnedPointHolderUV temp = startHolder;
        startHolder = endHolder;
        endHolder = temp;
    }

    public virtual void setEndHolder(OwnedPointHolderUV endHolder)
    {
        this.endHolder = endHolder;
        // The new holder is claimed by this line, then cached data is cleared because the geometry
        // changed.
        endHolder.setOwner(this);
        resetCachedData();
    }


    public virtual void setStartHolder(OwnedPointHolderUV startHolder)
    {
        this.startHolder = startHolder;
        startHolder.setOwner(this);
        resetCachedData();
    }

    public virtual void translateLine(PointUV delta)
    {
        // Moves both endpoints by the same delta, keeping length and direction.
        startHolder.setPoint(startHolder.getPoint().add(delta));
        endHolder.setPoint(endHolder.getPoint().add(delta));
    }
    
    public override string ToString()
    {
        // The default object string is followed by the current start and end.
        var returnValue = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);

        returnValue += "\n";
        returnValue += " start: " + (startHolder.getPoint()).ToString() + " end:   " + (endHolder.getPoint()).ToString() + "\n";

        return returnValue;
    }

    /// <summary>
    /// Created in the constructors with this line as owner.
    /// </summary>
    private OwnedPointHolderUV startHolder;
    private OwnedPointHolderUV endHolder;

    public override void generateMeshData()
    {
        var aStart = startHolder.getPoint();
        // Six floats: two vertices with z set to 0, start then end.
        var aEnd   = endHolder.getPoint();

        float[] initData = {
            (float)(aStart.u), (float)(aStart.v), 0.0f,
            (float)(aEnd.u),   (float)(aEnd.v),   0.0f
        };

        buildSingleFaceMesh(initData);
    }
}
}
