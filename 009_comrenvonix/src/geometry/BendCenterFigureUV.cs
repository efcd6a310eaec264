
namespace com.renvonix.geometry
{
  /// <summary>
  /// A centre-line decorator rebuilt from a locator figure; it is regenerated whenever the bundle
  /// or paper scale changes.
  /// </summary>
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
      this.lineStart = PointUV.ORIGIN_UV;
      this.lineEnd = PointUV.ORIGIN_UV;
      this.locator = locator;
      this.centerLineBundle = centerLineBundle;
      this.paperScale = paperScale;
      generateFigure();
    }
    
    public static BendCenterFigureUV createBendCenterFigureUV(FigureUV locator, CenterLineBundle centerLineBundle, double paperScale)
    {
      // Only a line locator is accepted; any other figure gives null.
      BendCenterFigureUV bendCenterFigureUV = !(locator is LineUV) ? (BendCenterFigureUV) null : new BendCenterFigureUV(locator, centerLineBundle, paperScale);
      return bendCenterFigureUV;
    }
    
    public virtual CenterLineBundle getCenterlineBundle()
    {
      CenterLineBundle centerLineBundle1 = centerLineBundle;
      return centerLineBundle1;
    }
    
    public virtual PointUV getLineStart()
    {
      PointUV pointUV = lineStart;
      return pointUV;
    }
    
    public virtual PointUV getLineEnd()
    {
      PointUV pointUV = lineEnd;
      return pointUV;
    }
    
    public virtual FigureUV getLocator()
    {
      FigureUV figureUV = locator;
      return figureUV;
    }
    
    public virtual double getPaperScale()
    {
      double num = paperScale;
      return num;
    }
    
    public virtual void setCenterlineBundle(CenterLineBundle centerLineBundle)
    {
      // Regenerates only when the bundle actually changes; the current bundle must be non-null for
      // the comparison.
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
      // Clears and re-adds the locator before the mesh is generated, so the mesh reflects the
      // locator alone.
      clearFigure();
      addFigure(getLocator());
      generateMeshData();
      // With a null locator the line end points keep their previous values, starting at the
      // origin.
      if (locator != null)
      {
        lineStart = locator.getStart();
        lineEnd = locator.getEnd();
      }
    }
  }
}
