/*
 * Infinite line in the UV plane, stored as an origin point and an unnormalized direction vector.
 * findIntersection uses slope-intercept form and handles vertical lines by swapping its arguments.
 * isParallel and nearest are built on findIntersection, while getPointProjection uses a unit
 * direction and a dot product.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.renvonix.geometry
{
  [Serializable] public sealed class AxisUV
  {
    public static readonly AxisUV AXIS_U = new AxisUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_U);
    public static readonly AxisUV AXIS_V = new AxisUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_V);
    private const double MIN_DETERMINANT = 1e-10;
    public readonly PointUV origin;
    public readonly VectorUV direction;
    
    /// <summary>
    /// The direction is end - start, so its length equals the distance between the points.
    /// </summary>
    public AxisUV(PointUV start, PointUV end)
      : this(start, end.subtract(start).asVector())
    {
    }
    
    public AxisUV(PointUV origin, AngleUV angle)
      : this(origin, new VectorUV(angle.getCosine(), angle.getSine()))
    {
    }
    
    public AxisUV(PointUV origin, VectorUV direction)
    {
      this.origin = origin;
      this.direction = direction;
    }
    
    public LineUV asLine()
    {
      return new LineUV(origin, direction);
    }
    
    public static PointUV findIntersection(AxisUV first, AxisUV second)
    {
      double firstSlope;
      double firstIntercept;
      double secondSlope;
      double secondIntercept;
      double slopeDifference;
      PointUV pointUV;
      // A vertical first axis is swapped with a non-vertical second one; two vertical axes give
      // null, whether distinct or the same line.
      if (first.direction.u == 0.0)
        pointUV = second.direction.u != 0.0 ? findIntersection(second, first) : null;
      else
      {
        firstSlope = first.direction.v / first.direction.u;
        firstIntercept = first.origin.v - firstSlope * first.origin.u;
        if (second.direction.u == 0.0)
        {
          // Only the second axis is vertical, so the first line is evaluated at its u.
          pointUV = new PointUV(second.origin.u, firstSlope * second.origin.u + firstIntercept);
        }
        else
        {
          secondSlope = second.direction.v / second.direction.u;
          secondIntercept = second.origin.v - secondSlope * second.origin.u;
          slopeDifference = secondSlope - firstSlope;
          // Solves m1·u + b1 = m2·u + b2. Example: through (0,0) along (1,1) and through (0,2)
          // along (1,-1) give m1 = 1, b1 = 0, m2 = -1 and b2 = 2. The difference is -2, yielding
          // (1, 1). Slopes within 1e-10 of each other return null.
          pointUV = !(Math.Abs(slopeDifference) <= 1E-10) ? new PointUV((firstIntercept - secondIntercept) / slopeDifference, (secondSlope * firstIntercept - firstSlope * secondIntercept) / slopeDifference) : null;
        }
      }
      return pointUV;
    }
    
    public AxisUV copy()
    {
      return new AxisUV(origin, direction);
    }
    
    public override bool Equals(object @object)
    {
      AxisUV axisUV;
      bool isEqual;
      if (!(@object is AxisUV))
      {
        isEqual = false;
      }
      else
      {
        axisUV = (AxisUV) @object;
        int sameOriginAndDirection;
        // The comparison is component-wise, so the same line with a shifted origin or a scaled
        // direction is unequal.
        if (!origin.Equals(axisUV.origin) || !direction.Equals(axisUV.direction))
          sameOriginAndDirection = 0;
        else
          sameOriginAndDirection = 1;
        isEqual = sameOriginAndDirection != 0;
      }
      return isEqual;
    }
    
    public AngleUV findAngle()
    {
      return direction.asAngle();
    }
    
    public PointUV findIntersection(AxisUV that)
    {
      return findIntersection(this, that);
    }
    
    public PointUV getPointProjection(PointUV point)
    {
      PointUV offset = point.subtract(origin);
      PointUV unitDirection = direction.normalize().asPoint();
      // offset · unit direction is the signed distance along the axis from origin to the foot of
      // the perpendicular.
      return new PointUV(origin.add(unitDirection.scale(unitDirection.dotProduct(offset))));
    }
    
    public override int GetHashCode()
    {
      int originHash = origin.GetHashCode();
      int directionHash = direction.GetHashCode();
      // Equal axes have equal origin and direction, so the summed hashes agree.
      return originHash + directionHash;
    }
    
    public bool isParallel(AxisUV that)
    {
      bool areParallel;
      // True for any pair without a single crossing, including coincident lines and slopes within
      // 1e-10.
      if (findIntersection(that) != null)
        areParallel = false;
      else
        areParallel = true;
      return areParallel;
    }
    
    public PointUV nearest(PointUV point)
    {
      // Finds the same foot as getPointProjection, but by intersecting with the perpendicular
      // through the point.
      AxisUV perpendicularAxis = new AxisUV(point, direction.perpendicular());
      return findIntersection(perpendicularAxis);
    }
    
    public AxisUV perpendicular()
    {
      return new AxisUV(origin, direction.perpendicular());
    }
    
    public override string ToString()
    {
      string description = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
      string text2 = description;
      string text3 = text2;
      // Keeps the text after the last '.' of the default object string, then appends each field on
      // its own line.
      string className = text3.Substring(text3.LastIndexOf(".") + 1);
      java.lang.StringBuffer fieldBuffer = new java.lang.StringBuffer().append("\n      origin = ").append(origin).append("\n      direction = ").append(direction);
      string fieldText = fieldBuffer.ToString();
      return new java.lang.StringBuffer().append(className).append(fieldText).ToString();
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
