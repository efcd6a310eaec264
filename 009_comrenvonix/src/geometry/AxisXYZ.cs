/*
 * Infinite line in 3D, held as an origin and an unnormalized direction vector, with tests for
 * parallel, collinear and coplanar lines and for relations to a plane. getIntersection and
 * getClosestPoint solve for a parameter along one axis and return a point. They return null when
 * the axes are parallel or, for getIntersection, not coplanar. getShortestDistance also reports
 * the foot of the perpendicular through an out array. getScaleFactor turns dot products with two
 * vectors into a pair of factors enlarged by 1.15.
 */
using System;
using System.Runtime.CompilerServices;
using com.fenvovio.jgl;
using Object = System.Object;

namespace com.renvonix.geometry
{
  [Serializable] public sealed class AxisXYZ : IGeometryXYZ
  {
    public static readonly AxisXYZ AXIS_X = new AxisXYZ(PointXYZ.ORIGIN_XYZ, VectorXYZ.UNIT_NORMAL_X);
    public static readonly AxisXYZ AXIS_Y = new AxisXYZ(PointXYZ.ORIGIN_XYZ, VectorXYZ.UNIT_NORMAL_Y);
    public static readonly AxisXYZ AXIS_Z = new AxisXYZ(PointXYZ.ORIGIN_XYZ, VectorXYZ.UNIT_NORMAL_Z);
    private const double AXIS_EXPAND_RATIO = 1.15;
    public readonly PointXYZ origin;
    public readonly VectorXYZ direction;
    
    public AxisXYZ(PointXYZ start, PointXYZ end)
      : this(start, end.subtract(start).asVector())
    {
    }
    
    public AxisXYZ(PointXYZ origin, VectorXYZ direction)
    {
      this.origin = origin;
      this.direction = direction;
    }
    
    public LineXYZ asLine()
    {
      return new LineXYZ(origin, direction);
    }
    
    public AxisXYZ copy()
    {
      return new AxisXYZ(origin, direction);
    }
    
    public override bool Equals(Object @object)
    {
      AxisXYZ axisXYZ;
      bool isEqual;
      if (!(@object is AxisXYZ))
      {
        isEqual = false;
      }
      else
      {
        axisXYZ = (AxisXYZ) @object;
        int sameOriginAndDirection;
        if (!origin.Equals(axisXYZ.origin) || !direction.Equals(axisXYZ.direction))
          sameOriginAndDirection = 0;
        else
          sameOriginAndDirection = 1;
        isEqual = sameOriginAndDirection != 0;
      }
      return isEqual;
    }
    
    public PointXYZ getIntersection(AxisXYZ that)
    {
      PointXYZ pointXYZ;
      VectorXYZ crossOffset;
      VectorXYZ crossDirections;
      double thatOffset;
      PointXYZ intersectionPoint;
      // Parallel or skew axes have no single crossing point.
      if (direction.isParallel(that.direction) || !isPlanarWith(that))
        pointXYZ = null;
      else
      {
        crossOffset = direction.crossProduct(new VectorXYZ(that.origin, origin));
        crossDirections = direction.crossProduct(that.direction);
        if (crossDirections.getLength() < 1E-10)
        {
          // When the directions' cross product is near zero, the world origin is returned instead
          // of dividing by it.
          pointXYZ = PointXYZ.ORIGIN_XYZ;
        }
        else
        {
          // Crossing that.origin + t·e = origin + s·d with d removes s, leaving t as a ratio of
          // dot products of cross products; the point is then read off the other axis.
          thatOffset = crossOffset.dotProduct(crossDirections) / crossDirections.dotProduct(crossDirections);
          intersectionPoint = that.origin.add(that.direction.scale(thatOffset).asPoint());
          pointXYZ = intersectionPoint;
        }
      }
      return pointXYZ;
    }
    
    public PointXYZ getPointAtOffset(double offset)
    {
      // offset counts multiples of the direction vector, so 1 reaches origin + direction whatever
      // its length.
      return direction.scale(offset).asPoint().add(origin);
    }
    
    public AxisXYZ getProjectedAxis(PlaneXYZ plane)
    {
      return plane.getProjectedAxis(this);
    }
    
    public PointXYZ getPointProjection(PointXYZ point)
    {
      PointXYZ pointOffset = point.subtract(origin);
      PointXYZ unitDirection = direction.normalize().asPoint();
      return new PointXYZ(origin.add(unitDirection.scale(unitDirection.dotProduct(pointOffset))));
    }
    
    public Sequence getScaleFactor(VectorXYZ positiveDirVector, VectorXYZ negativeDirVector)
    {
      Sequence sequence = new com.fenvovio.jgl.Array();
      double positiveFactor = Math.Abs(direction.dotProduct(positiveDirVector) * 1.15);
      double negativeFactor = Math.Abs(direction.dotProduct(negativeDirVector) * 1.15);
      int nonZeroAxisCount;
      double xPositive;
      double xNegative;
      double yPositive;
      double yNegative;
      double zPositive;
      double zNegative;
      // Both factors near zero means the axis is perpendicular to both vectors. Each factor then
      // becomes the average of the same measure over X, Y and Z, counting only axes with a nonzero
      // value. Example: direction (1,0,0) with vectors (0,1,0) and (0,-1,0) leaves only Y
      // contributing, so both factors are 1.15.
      if (Math.Abs(positiveFactor) < 1E-06 && Math.Abs(negativeFactor) < 1E-06)
      {
        nonZeroAxisCount = 0;
        xPositive = Math.Abs(AXIS_X.direction.dotProduct(positiveDirVector) * 1.15);
        xNegative = Math.Abs(AXIS_X.direction.dotProduct(negativeDirVector) * 1.15);
        if (xPositive != 0.0 || xNegative != 0.0)
          ++nonZeroAxisCount;
        yPositive = Math.Abs(AXIS_Y.direction.dotProduct(positiveDirVector) * 1.15);
        yNegative = Math.Abs(AXIS_Y.direction.dotProduct(negativeDirVector) * 1.15);
        if (yPositive != 0.0 || yNegative != 0.0)
          ++nonZeroAxisCount;
        zPositive = Math.Abs(AXIS_Z.direction.dotProduct(positiveDirVector) * 1.15);
        zNegative = Math.Abs(AXIS_Z.direction.dotProduct(negativeDirVector) * 1.15);
        if (zPositive != 0.0 || zNegative != 0.0)
          ++nonZeroAxisCount;
        if (nonZeroAxisCount != 0)
          positiveFactor = (xPositive + yPositive + zPositive) / nonZeroAxisCount;
        if (nonZeroAxisCount != 0)
          negativeFactor = (xNegative + yNegative + zNegative) / nonZeroAxisCount;
      }
      // Returned as a two-element sequence, the positive factor first.
      sequence.add(new java.lang.Double(positiveFactor));
      sequence.add(new java.lang.Double(negativeFactor));
      return sequence;
    }
    
    public double getShortestDistance(PointXYZ point, PointXYZ[] pointOnAxis)
    {
      double directionLengthSquared = direction.dotProduct(direction);
      VectorXYZ offsetVector;
      double projectionDot;
      double axisOffset;
      PointXYZ projectedOffset;
      double distanceSquared;
      double shortestDistance;
      // A near-zero direction returns 0 and leaves pointOnAxis unwritten.
      if (directionLengthSquared < 1E-12)
        shortestDistance = 0.0;
      else
      {
        offsetVector = point.subtract(origin).asVector();
        projectionDot = offsetVector.dotProduct(direction);
        axisOffset = projectionDot / directionLengthSquared;
        projectedOffset = direction.scale(axisOffset).asPoint();
        // The caller's array needs at least one element to receive the foot.
        pointOnAxis[0] = origin.add(projectedOffset);
        // By Pythagoras, |w|² minus the squared length of w's projection, with negative rounding
        // clamped to 0. Example: X axis and point (3, 4, 0) give axisOffset 3, foot (3, 0, 0) and
        // 25 - 9 = 16, so the distance is 4.
        distanceSquared = offsetVector.dotProduct(offsetVector) - axisOffset * projectionDot;
        shortestDistance = !(distanceSquared > 0.0) ? 0.0 : Math.Sqrt(distanceSquared);
      }
      return shortestDistance;
    }
    
    public PointXYZ getClosestPoint(AxisXYZ that)
    {
      VectorXYZ thisDir;
      VectorXYZ thatDir;
      VectorXYZ originOffset;
      double thisDirSquared;
      double dirsDot;
      double thatDirSquared;
      double thisDirDotOffset;
      double thatDirDotOffset;
      double axisOffset;
      PointXYZ closestPoint;
      PointXYZ pointXYZ2;
      if (isParallel(that))
        pointXYZ2 = null;
      else
      {
        thisDir = direction;
        thatDir = that.direction;
        originOffset = origin.subtract(that.origin).asVector();
        thisDirSquared = thisDir.dotProduct(thisDir);
        dirsDot = thisDir.dotProduct(thatDir);
        thatDirSquared = thatDir.dotProduct(thatDir);
        thisDirDotOffset = thisDir.dotProduct(originOffset);
        thatDirDotOffset = thatDir.dotProduct(originOffset);
        // Closest-approach parameter on this axis for two non-parallel lines; the point returned
        // lies on this axis only. Example: this X axis from the origin and that axis through (2,
        // 0, 5) along Y give w = (-2, 0, -5) and d·e = 0. So s = 2 and the point is (2, 0, 0).
        axisOffset = (dirsDot * thatDirDotOffset - thatDirSquared * thisDirDotOffset) / (thisDirSquared * thatDirSquared - dirsDot * dirsDot);
        closestPoint = origin.add(thisDir.scale(axisOffset).asPoint());
        pointXYZ2 = closestPoint;
      }
      return pointXYZ2;
    }
    
    public bool isOnPlane(PlaneXYZ plane)
    {
      bool bothOnPlane;
      // Two points, the origin and origin + direction, fix the line, so both must lie on the
      // plane.
      if (!origin.isOnPlane(plane) || !direction.asPoint().add(origin).isOnPlane(plane))
        bothOnPlane = false;
      else
        bothOnPlane = true;
      return bothOnPlane;
    }
    
    public bool isParallel(AxisXYZ that)
    {
      return direction.isParallel(that.direction);
    }
    
    public bool isCollinear(AxisXYZ that)
    {
      bool collinear;
      // Parallel directions plus this origin lying on the other axis means one line.
      if (!isParallel(that) || !origin.isOnAxis(that))
        collinear = false;
      else
        collinear = true;
      return collinear;
    }
    
    public bool isParallel(PlaneXYZ plane)
    {
      return plane.isParallel(this);
    }
    
    public bool isPerpendicular(PlaneXYZ plane)
    {
      return direction.isParallel(plane.normal);
    }
    
    public bool isPlanarWith(AxisXYZ that)
    {
      PointXYZ[] pointXYZArray;
      AxisXYZ joiningAxis;
      VectorXYZ thatNormal;
      VectorXYZ thisNormal;
      bool isPlanar;
      // Exactly equal directions or a shared origin make the pair coplanar outright; scaled
      // parallel directions go on to the tests below.
      if (direction.Equals(that.direction) || origin.Equals(that.origin))
      {
        isPlanar = true;
      }
      else
      {
        pointXYZArray = new PointXYZ[1];
        // An origin within 1e-6 of the other axis means the axes meet there; pointXYZArray only
        // receives the unused foot.
        if (getShortestDistance(that.origin, pointXYZArray) <= 1E-06 || that.getShortestDistance(origin, pointXYZArray) <= 1E-06)
          isPlanar = true;
        else
        {
          joiningAxis = new AxisXYZ(origin, that.origin);
          thatNormal = joiningAxis.direction.crossProduct(that.direction);
          thisNormal = joiningAxis.direction.crossProduct(direction);
          // j×e and j×d are both normal to a plane containing j when parallel, so both lines lie
          // in that plane; parallel d and e also pass.
          if (thatNormal.isParallel(thisNormal))
            isPlanar = true;
          else
            isPlanar = false;
        }
      }
      return isPlanar;
    }
    
    public bool isValid()
    {
      bool valid;
      if (origin == null || direction == null)
        valid = false;
      else
        valid = true;
      return valid;
    }
    
    public override int GetHashCode()
    {
      int originHash = origin.GetHashCode();
      int directionHash = direction.GetHashCode();
      // Sum of the component hashes, which agrees for axes equal under Equals.
      return originHash + directionHash;
    }
    
    public override string ToString()
    {
      java.lang.StringBuffer buffer = new java.lang.StringBuffer().append("AxisXYZ :\n   origin = ").append(origin).append("\n   direction = ").append(direction);
      return buffer.ToString();
    }
    
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227077)]
    public object MemberwiseClone()
    {
      object obj = this;
      com.ms.vjsharp.lang.ObjectImpl.clone(obj);
      return base.MemberwiseClone();
    }
  }
}
