/*
 * Stores an ExternalParameterDriver as its source document ID and source item ID strings, and
 * import builds a new driver from those two attributes.
 */
namespace com.renvonix.parametrics.rose
{
	using com.renvonix.executive;
	using com.renvonix.rose;
	
	/// <summary>   As of Renvonix Design version 6.0. Not Used anymore  </summary>
	public sealed class ExternalParameterDriverSponsor:com.renvonix.rose.ConversionSponsor
	{
		
		public ExternalParameterDriverSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(ExternalParameterDriver)), "ExternalParameterDriver")
		{
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			ExternalParameterDriver driver = (ExternalParameterDriver) source;
			entity.putString(driver.getSourceDocumentID(), "sourceDocumentID");
			entity.putString(driver.getSourceItemID(), "sourceItemID");
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			// The attribute names must match the ones export writes, since import reads them back
			// by name.
			System.String sourceDocId = entity.getString("sourceDocumentID");
			System.String sourceItemId = entity.getString("sourceItemID");
			return new ExternalParameterDriver(sourceDocId, sourceItemId);
		}
	}
}
