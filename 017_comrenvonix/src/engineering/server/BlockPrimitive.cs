/// <summary> Class BlockPrimitive</summary>
namespace com.renvonix.engineering.server
{
	/// <summary> Class BlockPrimitive</summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IBlockPrimitive;")]
	public class BlockPrimitive:Primitive, IBlockPrimitive
	{
		/// <summary>
		/// Names the conversion modes a block primitive can switch between, display to guide and
		/// guide to display.
		/// </summary>
		public const int CONVERT_TO_GUIDE_PRIMITIVE = com.renvonix.engineering.BlockPrimitiveConversionMode.DISPLAY_TO_GUIDE;
		public const int CONVERT_TO_DISPLAY_PRIMITIVE = com.renvonix.engineering.BlockPrimitiveConversionMode.GUIDE_TO_DISPLAY;
        /// <summary>
        /// Passes the figure and header properties straight to Primitive without copying them.
        /// </summary>
        public BlockPrimitive(com.renvonix.geometry.FigureUV figure, EntityHeaderProperties headerProperties):base(figure, headerProperties)
		{
		}
		
		/// <summary> Returns a copy of this primitive with the transform applied.
		/// 
		/// </summary>
		public virtual IBlockPrimitive getTransformedCopy(com.renvonix.geometry.TransformUV transform)
		{
			// The transform is applied to the result of copy() rather than to getFigure() itself,
			// and the header properties are copied as well before building the new primitive.
			com.renvonix.geometry.FigureUV figure = getFigure().copy();
			figure.applyTransform(transform);
			EntityHeaderProperties headerProperties = getHeaderProperties().copy();
			return new BlockPrimitive(figure, headerProperties);
		}
	}
}
