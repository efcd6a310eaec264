/*
 * Base for center marks and center lines that decorate a locator figure. It stores the locator,
 * the CenterLineBundle and the paper scale, and subclasses rebuild their geometry in
 * generateFigure. The factory returns a CenterMarkUV for a CircleUV, a CenterLineUV for a LineUV,
 * and null for any other locator.
 */
namespace com.renvonix.geometry
{
	public abstract class CenterFigureUV : CompositeFigureUV, IDecoratorFigure
	{
		public CenterLineBundle centerLineBundle;
		public double paperScale;
		public FigureUV locator;
		public abstract void generateFigure();
		public CenterFigureUV(FigureUV locator, CenterLineBundle centerLineBundle, 
			double paperScale)
		{
			this.locator = locator;
			this.centerLineBundle = centerLineBundle;
			this.paperScale = paperScale;
		}
		public static CenterFigureUV createCenterFigureUV(FigureUV locator, 
			CenterLineBundle centerLineBundle, double paperScale)
		{
			CenterFigureUV rc;
			if (locator is CircleUV)
			{
				rc = new CenterMarkUV((CircleUV)locator, centerLineBundle, paperScale);
			}
			else if (locator is LineUV)
			{
				rc = new CenterLineUV((LineUV)locator, centerLineBundle, paperScale);
			}
			else
			{
				rc = null;
			}
			return rc;
		}
		public virtual CenterLineBundle getCenterlineBundle()
		{
			return centerLineBundle;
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
			// Regenerates only when the new bundle differs under CenterLineBundle.equals, so a
			// change within its 1e-6 tolerance triggers no rebuild; setPaperSpaceScale, by
			// contrast, rebuilds on every call.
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
	}
}
