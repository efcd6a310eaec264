using com.renvonix.net;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
	/// <summary>
	/// A placed use of a block definition, with its own position, scale, rotation and tagged field
	/// values.
	/// </summary>
	public interface IBlockInstance : IBlockComponent, IHeaderPropertiesOwner
	{
		
		/// <returns>
		/// The IBlockDefinition being instanced.
		/// </returns>
		IBlockDefinition getDefinition();
		
		/// <returns>
		/// The unbounded extents of the BlockInstance 
		/// (taking into account scaling).
		/// </returns>
		ExtentUV getExtents();
		
		/// <returns>
		/// The extents of the tagged field instances.
		/// </returns>
		ExtentUV getExtentsForTaggedFieldInstances();
		
		/// <summary>
		/// Instance transform built from the position point, x and y scales and rotation angle; the
		/// scales can differ, so shapes may be stretched.
		/// </summary>
		TransformUV getInstanceTransform();
		
		/// <returns>
		/// The overridden LineStyle of the BlockInstance
		/// using the designated EntityLayerManager for its
		/// layer.  If no EntityLayerManager is provided or 
		/// no layer is found, then the override line style
		/// from the entity header properties is used.
		/// </returns>
		LineStyle getLineStyle(EntityLayerManager layerManager);
		
		PointUV getPositionPoint();
		
		Sequence getTaggedFieldInstances();
		
		/// <summary>
		/// Unlike getTaggedFieldInstances, this returns every tagged field instance, including ones
		/// held within nested content.
		/// </summary>
		Sequence getAllTaggedFieldInstances();
		
		/// <summary>
		/// Gives one transform for each tagged field instance, so these two sequences are read in
		/// parallel.
		/// </summary>
		Sequence getTransformsForTaggedFieldInstances();
		
		double getxScale();
		
		double getyScale();
		
		AngleUV getRotationAngle();
		
		bool hasTaggedFieldInstances();
		
		bool isExplodable();
	}
}
