
/*
 * Composite figure that wraps a locator figure together with a centre-line bundle and a paper
 * scale, rebuilt through generateFigure when the bundle or scale changes. generateFigure clears
 * the composite, adds the locator, regenerates the mesh and records the locator's start and end.
 */
namespace com.renvonix.geometry
{
  [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/geometry/IDecoratorFigure;")]
  public class BendCenterFigureUV : CompositeFigureUV, IDecoratorFigure
  {
    [com.ms.vjsharp.cor.JavaFlags(4)] public FigureUV locator;
    [com.ms.vjsharp.cor.JavaFlags(4)] public CenterLineBundle centerLineBundle;
    [com.ms.vjsharp.cor.JavaFlags(4)] public double paperScale;
    private PointUV lineStart;
    private PointUV lineEnd;
    
    public BendCenterFigureUV(FigureUV locator, CenterLineBundle centerLineBundle, double paperScale)
    {
      // The line ends start at the UV origin and stay there if the locator is null.
      this.lineStart = PointUV.ORIGIN_UV;
      this.lineEnd = PointUV.ORIGIN_UV;
      this.locator = locator;
      this.centerLineBundle = centerLineBundle;
      this.paperScale = paperScale;
      generateFigure();
    }
    
    public static BendCenterFigureUV createBendCenterFigureUV(FigureUV locator, CenterLineBundle centerLineBundle, double paperScale)
    {
      // Only LineUV locators are accepted; any other figure, and null, gives null.
      return !(locator is LineUV) ? null : new BendCenterFigureUV(locator, centerLineBundle, paperScale);
    }
    
    public virtual CenterLineBundle getCenterlineBundle()
    {
      return centerLineBundle;
    }
    
    public virtual PointUV getLineStart()
    {
      return lineStart;
    }
    
    public virtual PointUV getLineEnd()
    {
      return lineEnd;
    }
    
    public virtual FigureUV getLocator()
    {
      return locator;
    }
    
    public virtual double getPaperScale()
    {
      return paperScale;
    }
    
    public virtual void setCenterlineBundle(CenterLineBundle centerLineBundle)
    {
      // Regenerates only when the new bundle differs by equals.
      if (!this.centerLineBundle.equals(centerLineBundle))
      {
        this.centerLineBundle = centerLineBundle;
        generateFigure();
      }
    }
    
    public virtual void setPaperSpaceScale(double paperScale)
    {
      this.paperScale = paperScale;
      generateFigure();
    }
    
    [com.ms.vjsharp.cor.JavaFlags(4)]
    public virtual void generateFigure()
    {
      // Clearing first keeps repeated regeneration from stacking copies of the locator.
      clearFigure();
      addFigure(getLocator());
      generateMeshData();
      if (locator != null)
      {
        lineStart = locator.getStart();
        lineEnd = locator.getEnd();
      }
    }
  }
}
