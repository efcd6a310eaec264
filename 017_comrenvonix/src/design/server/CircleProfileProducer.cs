/*
 * Builds a circular profile from a diameter parameter as one circular arc whose two end points are
 * separated by a seam gap. validateProfile rejects diameters that give a radius under 0.1.
 * generateProfileFigures emits a single node at the centre instead of an arc when the radius is
 * not positive. Offset, centre offsets and angle are passed through to the base profile producer.
 */
using System;

using com.renvonix.design;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.fenvovio.jgl;
using com.renvonix.acis;
using com.renvonix.executive.locale;
using com.renvonix.topology;
using com.renvonix.design.ops;

using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.server
{
  /// <summary>
  /// Implementation of ICircleProfileProducer
  /// @see com.renvonix.design.ICircleProfileProducer
  /// </summary>
  [Serializable]
  public class CircleProfileProducer : OffsetAngleProfileProducer, ICircleProfileProducer
  {

    //-------------------------------------------------------------------------
    private IDoubleParameter diameter = null;
    /// <summary>
    /// Sets the width of the gap left in the circle. It can be replaced later through setSeamWidth,
    /// and getSeamWidthValue reads it with its fallback.
    /// </summary>
    private IDoubleParameter seamWidth = null;

    //-------------------------------------------------------------------------
    public const double resabs = 1e-6;

    //-------------------------------------------------------------------------
    public CircleProfileProducer(OperationTargetProxy basePlaneProxy,
                                 IDoubleParameter     offset,
                                 IDoubleParameter     centerOffsetU,
                                 IDoubleParameter     centerOffsetV,
                                 IAngleParameter      angle,
                                 IDoubleParameter     diameter,
                                 IDoubleParameter     seamWidth)
        : base(basePlaneProxy, offset, centerOffsetU, centerOffsetV, angle)
    { 
      this.diameter  = diameter;
      this.seamWidth = seamWidth;
    }

    //-------------------------------------------------------------------------
    //minimum radius of 0.1
    public override void validateProfile()
    {
      double radius = diameter.getDoubleValue()/2.0;
      if(radius < .1)
      {
        // For example, a diameter of 0.15 gives a radius of 0.075 and throws here, while a
        // diameter of 0.2 gives exactly 0.1 and passes.
        throw new com.renvonix.acis.ACISException(new java.lang.Exception(LString.getLocalizedString("LF_RADIS_LESS_THAN_MINIMUM")));
      }
    }

    //-------------------------------------------------------------------------
    public virtual IDoubleParameter getDiameter()
    {
      return this.diameter;
    }
    
    //-------------------------------------------------------------------------
    public virtual IDoubleParameter getSeamWidth()
    {
      return this.seamWidth;
    }

    //-------------------------------------------------------------------------
    // a missing seam width defaults to .0003
    public virtual double getSeamWidthValue()
    {
      double result;
      if (seamWidth == null)
      {
          result = 0.0003;
      }
      else
      {
          result = seamWidth.getDoubleValue();
      }
      return result;
    }

    //-------------------------------------------------------------------------
    public virtual void setSeamWidth(IDoubleParameter seamWidth)
    {
      this.seamWidth = seamWidth;
    }

    //-------------------------------------------------------------------------
    public override Sequence generateProfileFigures(PlaneXYZ profilePlane)
    {
      Sequence tmp = new Array();

      //2D points
      PointUV center = new PointUV(0.0, 0.0);

      double radius = diameter.getDoubleValue()/2.0;
      double gap    = getSeamWidthValue()/2.0;
      // theta is the half-angle of the seam as seen from the centre. A seam of 0.0003 and a
      // diameter of 2 give a gap of 0.00015 and a radius of 1, so theta is about 0.00015 radians.
      double theta  = java.lang.Math.asin(gap/radius);

      if (radius <= 0.0 )
      {
        NodeUV node = new NodeUV(center);
        tmp.add(node);
      }
      else
      {
        // start and end lie at +theta and -theta on the circle, mirror images across the U axis,
        // so the seam is centred where the circle meets the positive U axis. The arc is given end
        // before start.
        PointUV start = center.add(new PointUV(radius*java.lang.Math.cos(theta) , radius*java.lang.Math.sin(theta)));
        PointUV end   = center.add(new PointUV(radius*java.lang.Math.cos(-theta) , radius*java.lang.Math.sin(-theta)));

        CircularArcUV arc = new CircularArcUV(center, end, start, false);
        tmp.add(arc);
      }

      // The sequence holds exactly one figure, either the centre node or the arc.
      return tmp;
    }
    //-------------------------------------------------------------------------
  }

}
