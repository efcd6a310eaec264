using System;
using System.Runtime.CompilerServices;

namespace com.renvonix.geometry
{
  [Serializable] public sealed class AxisUV
  {
    public static readonly AxisUV AXIS_U = new AxisUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_U);
    public static readonly AxisUV AXIS_V = new AxisUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_V);
    /// <summary>
    /// Slopes whose difference is within this bound are treated as parallel, and no intersection is
    /// returned.
    /// </summary>
    private const double MIN_DETERMINANT = 1e-10;
    public readonly PointUV origin;
    public readonly VectorUV direction;
    
    /// <summary>
    /// The direction is end minus start, so its length equals the segment length rather than a unit
    /// length.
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
    
    /// <summary>
    /// Works with slope-intercept forms, v = m*u + b, for each axis.
    /// </summary>
    public static PointUV findIntersection(AxisUV first, AxisUV second)
    {
      double num1;
      double num2;
      double num3;
      double num4;
      double num5;
      PointUV pointUV;
      // A vertical first axis swaps the arguments so the vertical one is handled second; two
      // vertical axes give null even when they coincide.
      if (first.direction.u == 0.0)
        pointUV = second.direction.u != 0.0 ? findIntersection(second, first) : (PointUV) null;
      else
      {
        num1 = first.direction.v / first.direction.u;
        num2 = first.origin.v - num1 * first.origin.u;
        if (second.direction.u == 0.0)
        {
          // A vertical second axis fixes u at its origin, and v comes from the first axis's line.
          pointUV = new PointUV(second.origin.u, num1 * second.origin.u + num2);
        }
        else
        {
          num3 = second.direction.v / second.direction.u;
          num4 = second.origin.v - num3 * second.origin.u;
          num5 = num3 - num1;
          // Solves m1*u + b1 = m2*u + b2, e.g. v=u and v=-u+2 meet at (1, 1).
          pointUV = !(Math.Abs(num5) <= 1E-10) ? new PointUV((num2 - num4) / num5, (num3 * num2 - num1 * num4) / num5) : (PointUV) null;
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
      bool flag;
      if (!(@object is AxisUV))
      {
        flag = false;
      }
      else
      {
        axisUV = (AxisUV) @object;
        int num;
        if (!origin.Equals(axisUV.origin) || !direction.Equals(axisUV.direction))
          num = 0;
        else
          num = 1;
        flag = num != 0;
      }
      return flag;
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
      PointUV pointUV1 = point.subtract(origin);
      PointUV pointUV2 = direction.normalize().asPoint();
      // Projects onto the unit direction, so the direction need not be normalized by the caller.
      return new PointUV(origin.add(pointUV2.scale(pointUV2.dotProduct(pointUV1))));
    }
    
    public override int GetHashCode()
    {
      int num1 = origin.GetHashCode();
      int num2 = direction.GetHashCode();
      return num1 + num2;
    }
    
    /// <summary>
    /// Parallel means no single intersection point, so coincident axes also count as parallel.
    /// </summary>
    public bool isParallel(AxisUV that)
    {
      bool flag;
      if (findIntersection(that) != null)
        flag = false;
      else
        flag = true;
      return flag;
    }
    
    /// <summary>
    /// Returns the foot of the perpendicular from the point, or null when the direction is too
    /// close to parallel.
    /// </summary>
    public PointUV nearest(PointUV point)
    {
      AxisUV axisUV1 = new AxisUV(point, direction.perpendicular());
      return findIntersection(axisUV1);
    }
    
    public AxisUV perpendicular()
    {
      AxisUV axisUV1 = new AxisUV(origin, direction.perpendicular());
      return axisUV1;
    }
    
    public override string ToString()
    {
      string text1 = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
      string text2 = text1;
      string text3 = text2;
      string text4 = text3.Substring(text3.LastIndexOf(".") + 1);
      java.lang.StringBuffer text5 = new java.lang.StringBuffer().append("\n      origin = ").append(origin).append("\n      direction = ").append(direction);
      string text6 = text5.ToString();
      return new java.lang.StringBuffer().append(text4).append(text6).ToString();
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
