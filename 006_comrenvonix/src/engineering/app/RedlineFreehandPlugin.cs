/*
 * Builds a freehand polyline during a drag. newFigure starts a new PolyLineUV at the start point,
 * and each updateFigure appends the next point to its tail and returns the same instance.
 */
using com.renvonix.geometry;
using com.ms.vjsharp.cor;

namespace com.renvonix.engineering.app
{
  [JavaInterfaces("1;com/renvonix/engineering/app/IRedlinePlugin;")]
  public class RedlineFreehandPlugin : IRedlinePlugin
  {
    private PointUV startPoint;

    private PolyLineUV polyline;

    public virtual FigureUV newFigure(PointUV startPoint)
    {
      this.startPoint = startPoint;
      polyline = new PolyLineUV();
      polyline.addHead(startPoint);
      return polyline;
    }

    public virtual bool getRequiresText()
    {
      return false;
    }

    public virtual FigureUV updateFigure(PointUV nextPoint)
    {
      polyline.addTail(nextPoint);
      return polyline;
    }
  }
}
