using com.fenvovio.jgl;

namespace com.renvonix.geometry
{
/// <summary>
/// A straight 3D segment held as two owned point holders, start then end.
/// </summary>
public class LineXYZ : PathXYZ
{
   /** Initialize from start and direction: */
   public LineXYZ(PointXYZ start, VectorXYZ direction)
		: this(start, start.add(direction.asPoint()))
   {
   }

   /** Initialize from start and end: */
   public LineXYZ(PointXYZ start, PointXYZ end)
   {
      startHolder = new OwnedPointHolderXYZ(this);
      endHolder   = new OwnedPointHolderXYZ(this);

      modifyLine(start, end);
   }
    
   public override void applyTransform(TransformXYZ transform)
   {    
   		// The start is replaced before the end is read, which is harmless here because each end is
   		// transformed on its own.
   		setStart(transform.transform(getStart()));
        setEnd(transform.transform(getEnd()));
   }

   public virtual AxisXYZ asAxis()
   {
      return new AxisXYZ(getStart(), getEnd());
   }

   /// <summary>
   /// A null transform is treated as the identity, giving a plain copy.
   /// </summary>
   public override FigureXYZ copyTransform(TransformXYZ transform)
   {
      var start    = this.getStart();
      var end      = this.getEnd();
      var newStart = (transform == null) ? TransformXYZ.IDENTITY_TRANSFORM.transform(start) : transform.transform(start);
      var newEnd   = (transform == null) ? TransformXYZ.IDENTITY_TRANSFORM.transform(end)  : transform.transform(end);

      return new LineXYZ(newStart, newEnd);
   }

   public override FigureXYZ copy()
   {       
      return new LineXYZ(startHolder.getPoint(), endHolder.getPoint());
   }

   /// <summary>
   /// Projects each end to 2D by its point's own 2D mapping.
   /// </summary>
   public virtual LineUV get2DLine()
   {
      LineUV ret       = new LineUV(getStart().get2DPoint(), getEnd().get2DPoint());

      return ret;
   }

   public override PointXYZ getCentroid()
   {       
      // get the points
      var point1 = getStart();
      var point2 = getEnd();
      var centroid = new PointXYZ((point1.x + point2.x) / 2.0d, (point1.y + point2.y) / 2.0d, (point1.z + point2.z) / 2.0d);

      return centroid;
   }

   public override PointXYZ getEnd()
   {       
      var ret = this.endHolder.getPoint();

      return ret;
   }

   public override AxisXYZ getEndTangent()
   {
      var end  = getEnd();
      // Both tangents use the same normalized start-to-end direction; a zero-length line has no
      // meaningful direction to normalize.
      var direction = getEnd().subtract(getStart()).asVector().normalize();
      var ret = new AxisXYZ(end, direction);

      return ret;      
   }

   public override IPointHolderXYZ getEndHolder()
   {
      var ret = this.endHolder;

      return ret;
   }

   public override PointXYZ getParametricPoint(double param)
   {
      PointXYZ result;

      if((param < 0.0) || (param > 1.0))
         result = null;
      else
      {
         // get the end points
         var pnt1 = startHolder.getPoint();
         var pnt2 = endHolder.getPoint();

         // component parametric substitution
         result = new PointXYZ((1.0 - param) * pnt1.x + param * pnt2.x, (1.0 - param) * pnt1.y + param * pnt2.y,
                              (1.0 - param) * pnt1.z + param * pnt2.z);
      }

      return result;
   }


   /// <summary>
   /// Cached data is reset once after both ends are set, so nothing derived sees a half-updated
   /// line.
   /// </summary>
   public virtual void modifyLine(PointXYZ start, PointXYZ end)
   {
      // replace the points 
      setStart(start);
      setEnd(end);

      // reset cached data stored, because figure has been modified
      resetCachedData();
   }

   /** Set end: */
   public virtual void setEnd(PointXYZ end)
   {
      endHolder.setPoint(end);
   }

   public override PointXYZ getStart()
   {   
      var ret = startHolder.getPoint();

      return ret;
   }

   public override AxisXYZ getStartTangent()
   {
      var start = getStart();
      var direction = getEnd().subtract(getStart()).asVector().normalize();
      var ret = new AxisXYZ(start, direction);

      return ret;      
   }

   public override IPointHolderXYZ getStartHolder()
   {
      var ret = startHolder;

      return ret;
   }

   /** Set start: */
   public virtual void setStart(PointXYZ start)
   {
      startHolder.setPoint(start);
   }

   /** Return the line direction vector: */
   public virtual VectorXYZ getLineDirection()
   {
      var pStart = this.getStart();
      var pEnd   = this.getEnd();
      var ret = new VectorXYZ(pEnd.x - pStart.x, pEnd.y - pStart.y, pEnd.z - pStart.z);

      return ret;
   }

   public override Sequence getOpenFigures()
   {
      return new Array(1, this);
   }
   
   /// <summary>
   /// Swaps the holders, not their points, as in the 2D line.
   /// </summary>
   public override void reverse()
   {
      OwnedPointHolderXYZ temp = startHolder;

      this.startHolder = endHolder;
      this.endHolder   = temp;
   }

   // Return the line length
   public virtual double getLength()
   {
      // get the points
      var point1 = startHolder.getPoint();
      var point2 = endHolder.getPoint();

      var length = ((point1 != null) && (point2 != null)) ? point1.distance(point2) : 0.0d;

      return length;
   }

   /// <summary>
   /// Parallel when the cross product of the two direction vectors has length under 1e-6; the
   /// tolerance is absolute, so long lines must be closer in angle to pass.
   /// </summary>
   public virtual bool isParallel(LineXYZ that)
   {
      var pStart = startHolder.getPoint();
      var pEnd   = endHolder.getPoint();
      var v1     = new VectorXYZ(pStart, pEnd);
      var v2     = new VectorXYZ(that.getStart(), that.getEnd());      
      var dot    = v1.crossProduct(v2);
      var result = (dot.getLength() < 1.0e-6) ? true : false;

      return result;
   }


    // Find the intersection of this line with another
   public virtual PointXYZ findIntersection(LineXYZ that)
   {
      var axis1            = new AxisXYZ(getStart(), this.getEnd());
      var axis2            = new AxisXYZ(that.getStart(), that.getEnd());
      var intersectPoint   = axis1.getIntersection(axis2);

      return intersectPoint;
   }      

    /** Calculate the projection onto this line */
   public virtual PointXYZ getProjection(PointXYZ dst)
   {
      // The derivation below applies to the unbounded line, so the projection may fall outside the
      // segment.
      var axis = this.asAxis();

      /* The point projected onto the line can be computed using the following properties of
       * a line axis ([P0, d], where P0 is the line origin and d is the direction vector):
       *
       * A point X on the line has the following form:
       *
       *			X = P0 + t*d,	where t is a real number
       *
       * This means that in order to get the projection Xp of a point P onto the line, we need
       * to find the parameter tp that corresponds to it. We do that based on another property
       * of a line axis:
       *
       * A line AB is perpendicular to a line CD if and only if the dot product of their
       * direction vectors are zero (vector CD is the direction vector of line CD that is,
       * the difference between D's and C's points).
       *
       * Finding tp:
       * ===========
       *
       * Form a line between P and Xp. Since this is the projection of P onto the line,
       * PXp must be perpendicular to our line. PXp has the following form:
       *
       * 			PXp = Xp - P
       *          PXp = P0 + t*d - P
       *
       * (Since Xp = P0 + t*d - that's the general form of point X on a line, and we are
       * looking specifically for Xp). Now since PXp is perpendicular to L:
       *
       *         dot(d, PXp) = 0
       *		  dot(d, P0 + t*d - P) = 0      		// expression for Xp
       *		  dot(d, P0 - P) + dot(d, t*d) = 0		// linearity of dot(,) and factoring out of t
       *         dot(d, P0 - P) + t*dot(d, d) = 0      // again linearity of dot(,)
       *
       * When solving for t, we get the following:
       *
       *		  tp = dot(d, P - P0) / dot(d, d)
       *
       * This holds in both 2 and 3 dimensional space, so both implementations can reuse this
       * calculation and all its properties.
       */

      // get the vector W
      var W = new VectorXYZ(axis.origin, dst);

      // compute the dot product
      var dot = W.dotProduct(axis.direction);
    
      // normalize the result (dot product with itself)
      dot /= axis.direction.dotProduct(axis.direction);

      // find the scaled vector and project onto the line
      var retVal = axis.origin.add(axis.direction.scale(dot).asPoint());

      return retVal;
   }

    public override void generateMeshData()
    {
        var aStart = getStart();
        var aEnd   = getEnd();
        float[] initData = {
            (float)(aStart.x), (float)(aStart.y), (float)(aStart.z),
            (float)(aEnd.x),   (float)(aEnd.y),   (float)(aEnd.z)
        };

        this.buildSingleFaceMesh(initData);
    }

    // Geometric data
    private OwnedPointHolderXYZ startHolder;
    private OwnedPointHolderXYZ endHolder;

};
}
