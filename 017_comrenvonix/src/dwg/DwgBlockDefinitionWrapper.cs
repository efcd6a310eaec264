using com.renvonix;
using com.renvonix.dwg;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
namespace com.renvonix.dwg
{
	/// <summary>  Wrapper to an renvonix block definition</summary>
	public sealed class DwgBlockDefinitionWrapper
	{
		private IBlockDefinition definition;
		/// <summary>
		/// Offset and scale are stored as passed and used when placing the definition's contents.
		/// </summary>
		public readonly PointUV offset;
		public readonly double scale;
		public readonly bool isExportTaggedFieldNeeded;
		
		/// <summary>
		/// With no flag given, tagged fields are marked for export.
		/// </summary>
		public DwgBlockDefinitionWrapper(IBlockDefinition definition, PointUV offset, double scale):this(definition, offset, scale, true)
		{
		}
		public DwgBlockDefinitionWrapper(IBlockDefinition definition, PointUV offset, double scale, bool isExportTaggedFieldNeeded)
		{
			this.definition = definition;
			this.offset = offset;
			this.scale = scale;
			this.isExportTaggedFieldNeeded = isExportTaggedFieldNeeded;
		}
		
		/// <summary>  Returns the Renvonix block definition</summary>
		/// <returns>  IBlockDefinition The Renvonix block definition
		/// </returns>
		public IBlockDefinition getBlockDefinition()
		{
			return definition;
		}
	}
}
