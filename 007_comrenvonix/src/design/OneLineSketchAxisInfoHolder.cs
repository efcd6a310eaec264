/*
 * Holds a sketch primitive and a settable offset for an axis from one sketch line, with the sketch
 * and plane passed to the base; it shows the distance input.
 */
using com.renvonix.engineering;
using com.renvonix.geometry;

namespace com.renvonix.design
{
	public class OneLineSketchAxisInfoHolder : SketchAxisInfoHolder
	{
		private IBlockPrimitive primitive;
		private double offset;
		
		public OneLineSketchAxisInfoHolder(IDesignSketch sketch, PlaneXYZ sketchPlane, IBlockPrimitive primitive, double offset) : base(sketch, sketchPlane)
		{
			this.primitive = primitive;
			this.offset = offset;
		}


		/// <summary>
		/// Commits only when the primitive's figure is a LineUV; a null figure fails the test, and
		/// a null primitive throws NullReferenceException.
		/// </summary>
		public override bool canCommit()
        {
            return (primitive.getFigure() is LineUV);
        }
        
		public virtual double getOffset()
		{
			return this.offset;
		}
		
		public virtual IBlockPrimitive getPrimitive()
		{
			return this.primitive;
		}
		
		public override bool isDistanceVisible()
		{
			return true;
		}
		
		public virtual void  setOffset(double offset)
		{
			this.offset = offset;
		}
	}
}
