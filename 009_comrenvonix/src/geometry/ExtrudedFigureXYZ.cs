/*
 * Pairs a two-dimensional base figure and an extrusion height with the plane held by
 * PlanarFigureXYZ; the setters replace both values and store them as given.
 */
namespace com.renvonix.geometry
{
	public class ExtrudedFigureXYZ : PlanarFigureXYZ
	{
		private FigureUV baseFigure;

		private double height;
		public ExtrudedFigureXYZ(PlaneXYZ basePlane, FigureUV baseFigure, double height) : base(basePlane)
		{
			this.baseFigure = baseFigure;
			this.height = height;
		}
		public virtual FigureUV getBaseFigure()
		{
			return this.baseFigure;
		}
		public virtual double getHeight()
		{
			return this.height;
		}
		public virtual void setBaseFigure(FigureUV baseFigure)
		{
			this.baseFigure = baseFigure;
		}
		public virtual void setHeight(double height)
		{
			this.height = height;
		}
	}
}
