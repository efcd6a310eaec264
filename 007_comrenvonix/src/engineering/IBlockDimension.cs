using com.renvonix.utils;
using com.renvonix.net;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.parametrics;

namespace com.renvonix.engineering
{
	/// <summary>
	/// Dimension within a block definition; a projected design dimension is derived from another
	/// design dimension instead of being defined directly.
	/// </summary>
	public interface IBlockDimension : IDimensionProducer, IHeaderPropertiesOwner, IRemote
	{
		/// <returns>
		/// The block definition that this dimension belongs to.
		/// </returns>
		IBlockDefinition getDefinition();

		/// <returns>
		/// True if this IBlockDimension is a derived measurement of another design dimension.
		/// </returns>
		bool isProjectedDesignDimension();
	}
}
