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
    /// <summary>
    /// Scale factors are widened by 15 percent, e.g. a dot product of 1 becomes 1.15.
    /// </summary>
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
      bool flag;
      if (!(@object is AxisXYZ))
      {
        flag = false;
      }
      else
      {
        axisXYZ = (AxisXYZ) @object;
        int num;
        if (!origin.Equals(axisXYZ.origin) || !direction.Equals(axisXYZ.direction))
          num = 0;
        else
          num = 1;
        flag = num != 0;
      }
      return flag;
    }
    
    public PointXYZ getIntersection(AxisXYZ that)
    {
      PointXYZ pointXYZ;
      VectorXYZ vectorXYZ1;
      VectorXYZ vectorXYZ2;
      double num;
      PointXYZ pointXYZ1;
      // Skew and parallel axes return null before the cross-product solve.
      if (direction.isParallel(that.direction) || !isPlanarWith(that))
        pointXYZ = null;
      else
      {
        vectorXYZ1 = direction.crossProduct(new VectorXYZ(that.origin, origin));
        vectorXYZ2 = direction.crossProduct(that.direction);
        // Treating a zero cross product as the origin only applies if the parallel test above
        // missed it.
        if (vectorXYZ2.getLength() < 1E-10)
        {
          pointXYZ = PointXYZ.ORIGIN_XYZ;
        }
        else
        {
          // Solves for the parameter along that axis where the two lines meet; the result is
          // measured from that.origin.
          num = vectorXYZ1.dotProduct(vectorXYZ2) / vectorXYZ2.dotProduct(vectorXYZ2);
          pointXYZ1 = that.origin.add(that.direction.scale(num).asPoint());
          pointXYZ = pointXYZ1;
        }
      }
      return pointXYZ;
    }
    
    public PointXYZ getPointAtOffset(double offset)
    {
      return direction.scale(offset).asPoint().add(origin);
    }
    
    public AxisXYZ getProjectedAxis(PlaneXYZ plane)
    {
      return plane.getProjectedAxis(this);
    }
    
    public PointXYZ getPointProjection(PointXYZ point)
    {
      PointXYZ pointXYZ1 = point.subtract(origin);
      PointXYZ pointXYZ2 = direction.normalize().asPoint();
      return new PointXYZ(origin.add(pointXYZ2.scale(pointXYZ2.dotProduct(pointXYZ1))));
    }
    
    /// <summary>
    /// Returns a two-element sequence of boxed doubles: the positive-side factor, then the
    /// negative-side factor.
    /// </summary>
    public Sequence getScaleFactor(VectorXYZ positiveDirVector, VectorXYZ negativeDirVector)
    {
      Sequence sequence = new com.fenvovio.jgl.Array();
      double num1 = Math.Abs(direction.dotProduct(positiveDirVector) * 1.15);
      double num2 = Math.Abs(direction.dotProduct(negativeDirVector) * 1.15);
      int num3;
      double num4;
      double num5;
      double num6;
      double num7;
      double num8;
      double num9;
      // When the axis is near-perpendicular to both vectors, falls back to the average of the
      // world-axis factors that are non-zero.
      if (Math.Abs(num1) < 1E-06 && Math.Abs(num2) < 1E-06)
      {
        num3 = 0;
        num4 = Math.Abs(AXIS_X.direction.dotProduct(positiveDirVector) * 1.15);
        num5 = Math.Abs(AXIS_X.direction.dotProduct(negativeDirVector) * 1.15);
        if (num4 != 0.0 || num5 != 0.0)
          ++num3;
        num6 = Math.Abs(AXIS_Y.direction.dotProduct(positiveDirVector) * 1.15);
        num7 = Math.Abs(AXIS_Y.direction.dotProduct(negativeDirVector) * 1.15);
        if (num6 != 0.0 || num7 != 0.0)
          ++num3;
        num8 = Math.Abs(AXIS_Z.direction.dotProduct(positiveDirVector) * 1.15);
        num9 = Math.Abs(AXIS_Z.direction.dotProduct(negativeDirVector) * 1.15);
        if (num8 != 0.0 || num9 != 0.0)
          ++num3;
        if (num3 != 0)
          num1 = (num4 + num6 + num8) / (double) num3;
        if (num3 != 0)
          num2 = (num5 + num7 + num9) / (double) num3;
      }
      sequence.add(new java.lang.Double(num1));
      sequence.add(new java.lang.Double(num2));
      return sequence;
    }
    
    /// <summary>
    /// Writes the foot of the perpendicular into pointOnAxis[0], so the array needs at least one
    /// slot; a near-zero direction returns 0 and writes nothing.
    /// </summary>
    public double getShortestDistance(PointXYZ point, PointXYZ[] pointOnAxis)
    {
      double num1 = direction.dotProduct(direction);
      VectorXYZ vectorXYZ;
      double num2;
      double num3;
      PointXYZ pointXYZ;
      double num4;
      double num5;
      if (num1 < 1E-12)
        num5 = 0.0;
      else
      {
        vectorXYZ = point.subtract(origin).asVector();
        num2 = vectorXYZ.dotProduct(direction);
        num3 = num2 / num1;
        pointXYZ = direction.scale(num3).asPoint();
        pointOnAxis[0] = origin.add(pointXYZ);
        // Squared distance is |w|² minus the squared projection length; rounding can make it
        // slightly negative, which is clamped to 0.
        num4 = vectorXYZ.dotProduct(vectorXYZ) - num3 * num2;
        num5 = !(num4 > 0.0) ? 0.0 : Math.Sqrt(num4);
      }
      return num5;
    }
    
    public PointXYZ getClosestPoint(AxisXYZ that)
    {
      VectorXYZ vectorXYZ1;
      VectorXYZ vectorXYZ2;
      VectorXYZ vectorXYZ3;
      double num1;
      double num2;
      double num3;
      double num4;
      double num5;
      double num6;
      PointXYZ pointXYZ1;
      PointXYZ pointXYZ2;
      // Returns null for parallel axes, where the denominator below would be zero.
      if (isParallel(that))
        pointXYZ2 = null;
      else
      {
        vectorXYZ1 = direction;
        vectorXYZ2 = that.direction;
        vectorXYZ3 = origin.subtract(that.origin).asVector();
        num1 = vectorXYZ1.dotProduct(vectorXYZ1);
        num2 = vectorXYZ1.dotProduct(vectorXYZ2);
        num3 = vectorXYZ2.dotProduct(vectorXYZ2);
        num4 = vectorXYZ1.dotProduct(vectorXYZ3);
        num5 = vectorXYZ2.dotProduct(vectorXYZ3);
        // Standard closest-point parameter on this axis for two lines; the returned point lies on
        // this axis, not on that.
        num6 = (num2 * num5 - num3 * num4) / (num1 * num3 - num2 * num2);
        pointXYZ1 = origin.add(vectorXYZ1.scale(num6).asPoint());
        pointXYZ2 = pointXYZ1;
      }
      return pointXYZ2;
    }
    
    public bool isOnPlane(PlaneXYZ plane)
    {
      bool flag;
      // Tests the origin and the point one direction-length away.
      if (!origin.isOnPlane(plane) || !direction.asPoint().add(origin).isOnPlane(plane))
        flag = false;
      else
        flag = true;
      return flag;
    }
    
    public bool isParallel(AxisXYZ that)
    {
      return direction.isParallel(that.direction);
    }
    
    public bool isCollinear(AxisXYZ that)
    {
      bool flag;
      if (!isParallel(that) || !origin.isOnAxis(that))
        flag = false;
      else
        flag = true;
      return flag;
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
      AxisXYZ axisXYZ1;
      VectorXYZ vectorXYZ1;
      VectorXYZ vectorXYZ2;
      bool flag;
      // Equal directions or a shared origin are treated as planar without further checks.
      if (direction.Equals(that.direction) || origin.Equals(that.origin))
      {
        flag = true;
      }
      else
      {
        pointXYZArray = new PointXYZ[1];
        // An origin lying on the other axis puts both axes in one plane.
        if (getShortestDistance(that.origin, pointXYZArray) <= 1E-06 || that.getShortestDistance(origin, pointXYZArray) <= 1E-06)
          flag = true;
        else
        {
          axisXYZ1 = new AxisXYZ(origin, that.origin);
          vectorXYZ1 = axisXYZ1.direction.crossProduct(that.direction);
          vectorXYZ2 = axisXYZ1.direction.crossProduct(direction);
          // Both axes lie in the plane containing the joining line when the two normals are
          // parallel.
          if (vectorXYZ1.isParallel(vectorXYZ2))
            flag = true;
          else
            flag = false;
        }
      }
      return flag;
    }
    
    public bool isValid()
    {
      bool flag;
      if (origin == null || direction == null)
        flag = false;
      else
        flag = true;
      return flag;
    }
    
    public override int GetHashCode()
    {
      int num1 = origin.GetHashCode();
      int num2 = direction.GetHashCode();
      return num1 + num2;
    }
    
    public override string ToString()
    {
      java.lang.StringBuffer text1 = new java.lang.StringBuffer().append("AxisXYZ :\n   origin = ").append(origin).append("\n   direction = ").append(direction);
      return text1.ToString();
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
