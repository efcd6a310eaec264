using com.renvonix;
using com.renvonix.dwg;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
namespace com.renvonix.dwg
{
	/// <summary>  Wrapper to an renvonix block instance</summary>
	public sealed class DwgBlockInstanceWrapper
	{
		private IBlockInstance instance;
		public readonly PointUV offset;
		public readonly double scale;
		
		public DwgBlockInstanceWrapper(IBlockInstance instance, PointUV offset, double scale)
		{
			this.instance = instance;
			TransformUV instanceTransform = instance.getInstanceTransform();
			PointUV shift = instanceTransform.transform(new PointUV(0, 0));
			// Adds the instance's own translation, scaled by the outer scale, to the outer offset;
			// offset (10,0), scale 2 and shift (3,1) give (16,2).
			this.offset = new PointUV(offset.u + (scale * shift.u), offset.v + (scale * shift.v));
			this.scale = scale;
		}
		
		/// <summary>  Returns the Renvonix block instance</summary>
		/// <returns>  IBlockInstance The Renvonix block instance
		/// </returns>
		public IBlockInstance getBlockInstance()
		{
			return instance;
		}
	}
}
