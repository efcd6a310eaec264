using com.renvonix.net;
using com.renvonix.geometry;

namespace com.renvonix.engineering
{
	/// <summary>
	/// Common remote base for components placed in a block; for a block instance the figure
	/// returned is its BlockDefinition, and a null layer manager falls back to the header line
	/// style.
	/// </summary>
	public interface IBlockComponent : IRemote
	{

		/// <returns>
		/// The unlayered normal figure member of the block component.
		/// The BlockDefinition of a block instance.
		/// </returns>
		FigureUV getFigure();

		/// <returns>
		/// The LineStyle of the block component using the
		/// designated EntityLayerManager to find
		/// its entity layer--if any.
		/// 
		/// If the EntityLayerManager is null or the component
		/// has no entity layer id, then the EntityHeadProperties
		/// line style is returned.
		/// </returns>
		LineStyle getLineStyle(EntityLayerManager layerManager);
	}
}
