/*
 * Abstract base for figures drawn over a view, holding the shared drawing attributes: thickness,
 * colour, scale factor, a line pattern with start and end percentages into it, and a cap type for
 * each end. Subclasses implement render and read these fields while drawing.
 */
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
	public abstract class OverlayFigure
	{
		public int        thickness;
		public Color         color;
		public double     scaleFactor;
		
		public geometry.ILinePattern linePattern;
		public double startPatternPercentage;
		public double endPatternPercentage;
		
		/// <summary>
		/// Cap type values for startCapType and endCapType.
		/// </summary>
		public const int NONE    = 0;
		public const int ROUND   = 1;
		public const int SQUARE  = 2;
		public int startCapType;
		public int endCapType;
		
		public abstract void render(Graphics graphics);
		
		/// <summary>
		/// endPatternPercentage is not a parameter here; it stays 0 until setEndPatternPercentage
		/// is called.
		/// </summary>
		public OverlayFigure(int thickness, Color color, double scaleFactor, 
			geometry.ILinePattern linePattern, double startPatternPercentage, 
			int startCapType, int endCapType)
		{
			this.thickness = thickness;
			this.color = color;
			this.scaleFactor = scaleFactor;
			this.linePattern = linePattern;
			this.startPatternPercentage = startPatternPercentage;
			this.startCapType = startCapType;
			this.endCapType = endCapType;
		}
		
		public virtual int getEndCapType()
		{
			return endCapType;
		}
		
		public virtual double getEndPatternPercentage()
		{
			return endPatternPercentage;
		}
		
		public virtual int getStartCapType()
		{
			return startCapType;
		}
		
		public virtual double getStartPatternPercentage()
		{
			return startPatternPercentage;
		}
		
		public virtual void setEndPatternPercentage(double endPatternPercentage)
		{
			this.endPatternPercentage = endPatternPercentage;
		}
		
		public virtual void setEndCapType(int endCapType)
		{
			this.endCapType = endCapType;
		}
		
		public virtual void setStartCapType(int startCapType)
		{
			this.startCapType = startCapType;
		}
		
		public virtual void setStartPatternPercentage(double startPatternPercentage)
		{
			this.startPatternPercentage = startPatternPercentage;
		}
				
	}

}
