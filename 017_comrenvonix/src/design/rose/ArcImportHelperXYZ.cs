/*
 * Turns a ROSE NURBS curve entity into a BSplineCurveXYZ. importObject rebuilds the curve wrapper
 * from the entity and checks its form. Circular and elliptic arcs give null. Every other form goes
 * to importBSpline, which flattens the control points, drops weights that are all 1 and expands
 * the knots by their multiplicities.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
  public sealed class ArcImportHelperXYZ
  {
    public ArcImportHelperXYZ()
    {
    }

    public object importObject(RoseObject entity)
    {
      RoseUtility.NurbCurveXYZ curve = RoseUtility.makeNurbCurveXYZ(entity);
      object result;
      // Forms are compared ignoring case.
      if (StringImpl.equalsIgnoreCase(curve.getCurveForm(), RoseUtility.NurbCurveXYZ.CIRCULAR_ARC))
      {
        result = null;
      }
      else if (StringImpl.equalsIgnoreCase(curve.getCurveForm(), RoseUtility.NurbCurveXYZ.ELLIPTIC_ARC))
      {
        result = null;
      }
      else
      {
        result = importBSpline(entity);
      }

      return result;
    }

    private object importBSpline(RoseObject entity)
    {
      RoseUtility.NurbCurveXYZ curve = RoseUtility.makeNurbCurveXYZ(entity);
      int degree = curve.getDegree();
      bool periodic = curve.getPeriodic();
      bool closed = curve.getClosed();
      int pointCount = curve.getControlPoints().size();
      // Each control point takes three slots in the order x, y, z, so 4 points fill a 12-entry
      // array.
      int size = pointCount * 3;
      double[] controlPoints = new double[size];
      int index = 0;
      ForwardIterator iterator = curve.getControlPoints().start();
      while (!iterator.atEnd())
      {
        PointXYZ point = (PointXYZ)iterator.nextElement();
        controlPoints[index++] = point.x;
        controlPoints[index++] = point.y;
        controlPoints[index++] = point.z;
      }
      size = curve.getWeights().size();
      double[] weights = new double[size];
      index = 0;
      bool rational = false;
      iterator = curve.getWeights().start();
      while (!iterator.atEnd())
      {
        weights[index] = ((java.lang.Double)iterator.nextElement()).doubleValue();
        if (weights[index] != 1)
        {
          rational = true;
        }
        index++;
      }
      // If every weight is exactly 1, the curve is treated as non-rational and passes null
      // weights. An empty weight list also leaves the array null.
      if (!rational) weights = null;

      // The knot array length is the sum of the multiplicities. For example, knots {0, 1} with
      // multiplicities {3, 3} give 6 entries: {0, 0, 0, 1, 1, 1}.
      int knotCount = 0;
      iterator = curve.getKnot_mult().start();
      while (!iterator.atEnd())
      {
        knotCount += ((java.lang.Integer)iterator.nextElement()).intValue();
      }
      size = knotCount;
      double[] knots = new double[size];
      iterator = curve.getKnots().start();
      index = 0;
      ForwardIterator multIterator = curve.getKnot_mult().start();
      // The multiplicity list drives this loop, and the knot iterator moves one step for each
      // multiplicity, so the two lists are read in parallel.
      while (!multIterator.atEnd())
      {
        int multiplicity = ((java.lang.Integer)multIterator.nextElement()).intValue();
        double knotValue = ((java.lang.Double)iterator.nextElement()).doubleValue();
        for (int repeat = 0; repeat < multiplicity; repeat++)
        {
          knots[index++] = knotValue;
        }
      }

      object result = new BSplineCurveXYZ(degree, periodic, closed, pointCount, controlPoints, weights, knots);

      return result;
    }

    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [JavaFlags(4227077)]
    public new object MemberwiseClone()
    {
      ObjectImpl.clone(this);
      return base.MemberwiseClone();
    }

    [JavaFlags(4227073)]
    public override string ToString()
    {
      return ObjectImpl.jloToString(this);
    }
  }
}
