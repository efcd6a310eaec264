namespace com.renvonix.engineering
{
	/// <summary>
	/// The conversionType of IBlockDefinitionSessionReplicated.convertBlockPrimitives: display
	/// primitives to guide primitives, or guide primitives to display primitives.
	/// </summary>
	public sealed class BlockPrimitiveConversionMode
	{
		public const int DISPLAY_TO_GUIDE = 1;
		public const int GUIDE_TO_DISPLAY = 2;
	}
}
