/*
 * Takes two sketch primitives on a sketch plane as input for a sketch point where their figures
 * cross. Commit is allowed only when neither figure is a NodeUV and the two figures have at least
 * one intersection.
 */
namespace com.renvonix.design
{
	public class TwoFigureSketchPointInfoHolder:SketchPointInfoHolder
	{
		private com.renvonix.engineering.IBlockPrimitive primitive1;
		private com.renvonix.engineering.IBlockPrimitive primitive2;
		
		public TwoFigureSketchPointInfoHolder(IDesignSketch sketch, com.renvonix.geometry.PlaneXYZ sketchPlane, com.renvonix.engineering.IBlockPrimitive primitive1, com.renvonix.engineering.IBlockPrimitive primitive2):base(sketch, sketchPlane)
		{
			this.primitive1 = primitive1;
			this.primitive2 = primitive2;
		}
		public override bool canCommit()
		{
			// Both primitives are dereferenced without a check, so they must be non-null. The
			// NodeUV tests run first, so intersections are computed only for two non-node figures.
			com.renvonix.geometry.FigureUV f1 = primitive1.getFigure();
			com.renvonix.geometry.FigureUV f2 = primitive2.getFigure();
			// Neither should be NodeUV and they should intersect
			return !(f1 is com.renvonix.geometry.NodeUV) && !(f2 is com.renvonix.geometry.NodeUV) && !(f1.getIntersections(f2).isEmpty());
		}
		/// <returns> com.renvonix.engineering.IBlockPrimitive
		/// </returns>
		public  virtual com.renvonix.engineering.IBlockPrimitive getPrimitive1()
		{
			return primitive1;
		}
		/// <returns> com.renvonix.engineering.IBlockPrimitive
		/// </returns>
		public  virtual com.renvonix.engineering.IBlockPrimitive getPrimitive2()
		{
			return primitive2;
		}
	}
}
