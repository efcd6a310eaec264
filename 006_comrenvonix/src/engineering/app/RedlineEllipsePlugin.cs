/*
 * Builds an ellipse from a drag. newFigure records the start and creates an empty EllipseUV, and
 * each updateFigure reshapes that same instance to fit the box between the start and the current
 * point.
 */
using com.renvonix.geometry;
using com.ms.vjsharp.cor;

namespace com.renvonix.engineering.app
{
  [JavaInterfaces("1;com/renvonix/engineering/app/IRedlinePlugin;")]
  public class RedlineEllipsePlugin : IRedlinePlugin
  {
    private PointUV startPoint;

    private EllipseUV ellipse;

    public virtual FigureUV newFigure(PointUV startPoint)
    {
      this.startPoint = startPoint;
      ellipse = new EllipseUV();
      return ellipse;
    }

    public virtual bool getRequiresText()
    {
      return false;
    }

    /// <summary>
    /// Passes the centre, (centre.u, start.v) and (next.u, centre.v): start (0,0) and next (4,2)
    /// give (2,1), (2,0) and (4,1). newFigure must have run first.
    /// </summary>
    public virtual FigureUV updateFigure(PointUV nextPoint)
    {
      PointUV center = PointUV.midPoint(startPoint, nextPoint);
      PointUV halfPoint = new PointUV(center.u, startPoint.v);
      PointUV halfPoint1 = new PointUV(nextPoint.u, center.v);
      ellipse.modifyEllipticalFigure(center, halfPoint, halfPoint1);
      return ellipse;
    }
  }
}
