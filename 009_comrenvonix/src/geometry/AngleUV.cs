/*
 * Immutable angle kept as radians in [-2π, 2π]. It is built from radians, degrees, DDD.MMSS
 * degrees, inverse trig results or a (x, y) direction. Each arithmetic method returns a new
 * instance through fromRadians, which folds the result with normalizeRadians. Sine, cosine and
 * tangent are computed on first request and cached in non-serialized fields, so a fresh or
 * deserialized instance computes them once; radians is readonly, so the cache cannot go stale.
 * Comparisons and quadrant tests read the stored value as it is, so a negative angle and its
 * positive equivalent compare as different.
 */
using System;
using System.Runtime.CompilerServices;
using Object = System.Object;

namespace com.renvonix.geometry
{
  [Serializable] public sealed class AngleUV
  {
    public static readonly AngleUV ZERO = new AngleUV(0.0);
    public static readonly AngleUV PI = new AngleUV(Math.PI);
    public static readonly AngleUV HALF_PI = new AngleUV(Math.PI / 2.0);
    public static readonly AngleUV QUARTER_PI = new AngleUV(Math.PI / 4.0);
    public static readonly AngleUV TWO_PI = new AngleUV(2.0 * Math.PI);
    public static readonly AngleUV DEG0 = ZERO;
    /// <summary>
    /// The QUADRANT_ constants hold the angle each quadrant opens at: 0, π/2, π and 3π/2.
    /// </summary>
    public static readonly AngleUV QUADRANT_I = ZERO;
    public static readonly AngleUV QUADRANT_II = HALF_PI;
    public static readonly AngleUV QUADRANT_III = PI;
    public static readonly AngleUV QUADRANT_IV = new AngleUV(1.5 * Math.PI);
    private const double DEGREES_PER_RADIAN = 57.29577951308232;
    private const double TWO_PI_Radians = 6.283185307179586;
    /// <summary>
    /// Lies in [-2π, 2π]: the private constructor folds it, and Atan2 in the vector constructor
    /// already yields [-π, π].
    /// </summary>
    public readonly double radians;
    /// <summary>
    /// Each flag records whether the matching cached value below is filled; they start false, and
    /// are false again after deserialization.
    /// </summary>
    [NonSerialized] private bool isCosineReady;
    [NonSerialized] private bool isSineReady;
    [NonSerialized] private bool isTangentReady;
    [NonSerialized] private double cosine;
    [NonSerialized] private double sine;
    [NonSerialized] private double tangent;
    
    private AngleUV(double radians)
    {
      this.radians = normalizeRadians(radians);
    }
    
    /// <summary>The direction of the vector (x, y).</summary>
    public AngleUV(double x, double y) : this(x, y, true)
    {
    }
    
    /// <summary>The direction of the vector (x, y), folded by normalizeRadians when normalize.</summary>
    public AngleUV(double x, double y, bool normalize)
    {
      // Atan2 takes y first and returns [-π, π], e.g. (0, 1) gives π/2 and (-1, 0) gives π.
      double direction = Math.Atan2(y, x);
      this.radians = normalize ? normalizeRadians(direction) : direction;
    }
    
    public AngleUV add(AngleUV that)
    {
      // The sum can reach 4π in magnitude; fromRadians folds anything beyond a full turn, so 3π/2
      // + 3π/2 = 3π is stored as π.
      return fromRadians(radians + that.radians);
    }
    
    public VectorUV asVector()
    {
      return new VectorUV(getCosine(), getSine());
    }
    
    public AngleUV divideBy(double divisor)
    {
      // A zero divisor gives ±Infinity, or NaN for a zero angle, and normalizeRadians turns either
      // into NaN.
      return fromRadians(radians / divisor);
    }
    
    public override bool Equals(Object @object)
    {
      // Double.Epsilon is the smallest positive double, so the strict test in equals passes only
      // for identical radians; 0 and 2π are unequal.
      return equals(@object, double.Epsilon);
    }
    
    public bool equals(Object @object, double tolerance)
    {
      bool isEqual;
      if (!(@object is AngleUV) || !(Math.Abs(((AngleUV) @object).radians - radians) < tolerance))
        isEqual = false;
      else
        isEqual = true;
      return isEqual;
    }
    
    public static AngleUV fromCosine(double value)
    {
      // Acos returns [0, π]; an input outside [-1, 1] gives NaN, which normalizeRadians passes
      // through unchanged.
      return new AngleUV(Math.Acos(value));
    }
    
    public static AngleUV fromDegrees(double degrees)
    {
      return fromRadians(degrees / 57.29577951308232);
    }
    
    /// <summary>
    /// Reads degrees written sexagesimally as DDD.MMSS, for example 30.3 (30 degrees 30 minutes)
    /// is 30.5 degrees.
    /// </summary>
    public static AngleUV fromSexagesimalDegrees(double degrees)
    {
      double size = Math.Abs(degrees);
      double whole = Math.Floor(size);
      double minutesAndSeconds = (size - whole) * 100.0;
      // The 1e-9 nudge guards against a fraction landing just under a whole minute: 12.45 - 12 is
      // 0.4499…, times 100 is 44.99999999999993, which floors to 44 without it and to 45 with it,
      // leaving seconds near zero.
      double minutes = Math.Floor(minutesAndSeconds + 1e-9);
      double seconds = (minutesAndSeconds - minutes) * 100.0;
      // The parts are taken from the magnitude and the sign is applied last, so -30.3 gives -30.5
      // degrees.
      return fromDegrees(Math.Sign(degrees) * (whole + minutes / 60.0 + seconds / 3600.0));
    }
    
    public static AngleUV fromRadians(double radians)
    {
      return new AngleUV(radians);
    }
    
    public static AngleUV fromSine(double value)
    {
      // Asin returns [-π/2, π/2], so an obtuse angle with the same sine is not recovered.
      return new AngleUV(Math.Asin(value));
    }
    
    public static AngleUV fromTangent(double value)
    {
      // Atan returns (-π/2, π/2).
      return new AngleUV(Math.Atan(value));
    }
    
    public double getRadians()
    {
      return radians;
    }
    
    public double getDegrees()
    {
      // No folding is applied here: -π/2 reports -90.
      return radians * 57.29577951308232;
    }
    
    public double getNormalizedDegrees()
    {
      double normalizedRadians = radians;
      double normalizedDegrees;
      // Stored radians are never below -2π, so one added turn brings them into [0, 2π]; -π/2
      // becomes 3π/2 and is reported as 270.
      if (normalizedRadians < 0.0)
        normalizedRadians += 6.283185307179586;
      normalizedDegrees = normalizedRadians * 57.29577951308232;
      return normalizedDegrees;
    }
    
    public double getCosine()
    {
      if (!isCosineReady)
      {
        cosine = Math.Cos(radians);
        isCosineReady = true;
      }
      return cosine;
    }
    
    public int getQuadrant()
    {
      double degreeValue = getDegrees();
      // Adds whole turns until the value is non-negative; with stored values at or above -2π this
      // runs at most once.
      for (; degreeValue < 0.0; degreeValue += 360.0)
        ;
      int quadrantNumber;
      // Each boundary belongs to the quadrant it opens: 90 gives 2, 180 gives 3, 270 gives 4, and
      // 0 or a full 360 gives 1. A NaN angle fails every test and returns -1.
      if (degreeValue == 0.0 || degreeValue == 360.0)
        quadrantNumber = 1;
      else if (degreeValue >= 0.0 && degreeValue < 90.0)
        quadrantNumber = 1;
      else if (degreeValue >= 90.0 && degreeValue < 180.0)
        quadrantNumber = 2;
      else if (degreeValue >= 180.0 && degreeValue < 270.0)
        quadrantNumber = 3;
      else if (degreeValue >= 270.0 && degreeValue < 360.0)
        quadrantNumber = 4;
      else
        quadrantNumber = -1;
      return quadrantNumber;
    }
    
    public double getSine()
    {
      if (!isSineReady)
      {
        sine = Math.Sin(radians);
        isSineReady = true;
      }
      return sine;
    }
    
    public double getTangent()
    {
      if (!isTangentReady)
      {
        tangent = Math.Tan(radians);
        isTangentReady = true;
      }
      return tangent;
    }
    
    public override int GetHashCode()
    {
      // Angles equal under Equals have identical radians and so hash alike; the factor of 1000
      // keeps sub-degree differences in the integer.
      return com.ms.vjsharp.util.Utilities.doubleToInt(radians * 1000.0);
    }
    
    public bool isGreaterThan(AngleUV angle)
    {
      // Compares raw radians, so -π/2 is less than 3π/2 although both point the same way.
      return (radians > angle.getRadians() ? 1 : 0) != 0;
    }
    
    public bool isInThirdOrFourthQuadrant()
    {
      bool inThirdOrFourth;
      // Compares the stored radians directly; values strictly between π and 2π, or strictly
      // between -π and 0 (such as -π/2), pass.
      if ((!isGreaterThan(PI) || !isLessThan(TWO_PI)) && !(radians > -Math.PI && radians < 0.0))
        inThirdOrFourth = false;
      else
        inThirdOrFourth = true;
      return inThirdOrFourth;
    }
    
    public bool isLessThan(AngleUV angle)
    {
      return (radians < angle.getRadians() ? 1 : 0) != 0;
    }
    
    public bool isWithinArc(FigureUV arc)
    {
      bool beforeEnd;
      AngleUV startAngle;
      AngleUV startOffset;
      AngleUV endAngle;
      AngleUV rotatedEnd;
      AngleUV rotatedThis;
      AngleUV includedAngle;
      bool withinArc;
      // Only circular and elliptical arcs supply a center to measure from; any other figure yields
      // false.
      if (!(arc is CircularArcUV) && !(arc is EllipticalArcUV))
        withinArc = false;
      else
      {
        if (arc is CircularArcUV)
          startAngle = ((CircularArcUV) arc).getCenter().findAngle(arc.getStart());
        else
          startAngle = ((EllipticalArcUV) arc).getCenter().findAngle(arc.getStart());
        // The start and end angles are each moved into [0, 2π) before rotating.
        if (startAngle.getRadians() < 0.0)
          startAngle = startAngle.add(TWO_PI);
        // startOffset turns the frame so the arc's start lands on 2π. The end angle and this angle
        // are turned by the same amount and compared there.
        startOffset = TWO_PI.subtract(startAngle);
        if (arc is CircularArcUV)
          endAngle = ((CircularArcUV) arc).getCenter().findAngle(arc.getEnd());
        else
          endAngle = ((EllipticalArcUV) arc).getCenter().findAngle(arc.getEnd());
        if (endAngle.getRadians() < 0.0)
          endAngle = endAngle.add(TWO_PI);
        rotatedEnd = endAngle.add(startOffset);
        rotatedThis = add(startOffset);
        includedAngle = arc.getIncludedAngle();
        if (includedAngle.getRadians() < 0.0)
        {
          // For a negative included angle the test is reversed: within when the turned angle is at
          // or past the turned end, with no fold of a full turn.
          if (rotatedThis.getDegrees() >= rotatedEnd.getDegrees())
            withinArc = true;
          else
            withinArc = false;
        }
        else
        {
          // Example arc from π/2 to π: startOffset is 3π/2 and rotatedEnd folds from 5π/2 to π/2.
          // This angle 3π/4 turns to π/4, below π/2, so it is within. π turns to π/2 and is not,
          // so the end is excluded. The start lands on 2π, which normalizeRadians keeps, and this
          // step maps it to 0, so the start is included.
          if (rotatedThis.getRadians() >= TWO_PI_Radians)
            rotatedThis = rotatedThis.subtract(TWO_PI);
          if (rotatedThis.getDegrees() >= rotatedEnd.getDegrees())
            beforeEnd = false;
          else
            beforeEnd = true;
          withinArc = beforeEnd;
        }
      }
      return withinArc;
    }
    
    public AngleUV reverse()
    {
      return fromRadians(-radians);
    }
    
    public AngleUV subtract(AngleUV that)
    {
      return fromRadians(radians - that.radians);
    }
    
    public override string ToString()
    {
      // Degrees are scaled by 10, converted to an int and divided back, so the text shows one
      // decimal place.
      int tenthsOfDegree = com.ms.vjsharp.util.Utilities.doubleToInt(getDegrees() * 10.0);
      return new java.lang.StringBuffer().append("AngleUV(").append(tenthsOfDegree / 10.0).append(")").ToString();
    }
    
    public static double normalizeRadians(double radians)
    {
      int turnSign;
      double normalized;
      // Values within one turn either way are kept as they are, including -2π and 2π themselves.
      if (radians >= -6.283185307179586 && radians <= 6.283185307179586)
        normalized = radians;
      else
      {
        if (radians < 0.0)
          turnSign = -1;
        else
          turnSign = 1;
        // C# % keeps the dividend's sign: 5π gives π and -5π gives -π.
        radians %= 6.283185307179586;
        // An exact multiple of a turn leaves 0. It is stored as a full signed turn instead, so 4π
        // becomes 2π and -4π becomes -2π.
        if (radians == 0.0)
          normalized = turnSign * 6.283185307179586;
        else
          normalized = radians;
      }
      return normalized;
    }
    
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227077)]
    public Object MemberwiseClone()
    {
      com.ms.vjsharp.lang.ObjectImpl.clone(this);
      // The returned object is the shallow copy from base.MemberwiseClone, so it carries any
      // cached trig values with it.
      return base.MemberwiseClone();
    }
  }
}
