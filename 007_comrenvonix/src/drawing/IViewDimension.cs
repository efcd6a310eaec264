using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.constraint;
using com.renvonix.geometry;
namespace com.renvonix.drawing
{
	/// <summary>
	/// IViewDimension holds the properties needed for a dimension.
	/// </summary>
	public interface IViewDimension
	{
		/// <returns>
		/// The DimensionUV object of the dimension
		/// </returns>
		com.renvonix.engineering.DimensionUV getDimension();
		
		/// <returns>
		/// The IParameter object of the dimension
		/// </returns>
		com.renvonix.parametrics.IParameter getParameter();
		
		/// <returns>
		/// The BlockDimension object of the dimension
		/// </returns>
		com.renvonix.engineering.IBlockDimension getBlockDimension();
		
		/// <returns>
		/// The IDraftingComponent of the dimension
		/// </returns>
		IDraftingComponent getOwner();
		
		/// <returns>
		/// The extents the dimension which doesn't include extension lines or their text
		/// </returns>
		com.renvonix.geometry.ExtentUV getAlignExtentUV();
		
	}
}
