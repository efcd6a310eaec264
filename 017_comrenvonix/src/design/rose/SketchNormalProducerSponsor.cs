/*
 * Converts producers of a sketch normal, whose only stored attribute is the sketch reference.
 */
namespace com.renvonix.design.rose
{

	
	public sealed class SketchNormalProducerSponsor : com.renvonix.rose.ConversionSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SketchNormalProducerSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.SketchNormalProducer)), "SketchNormalProducer")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.design.server.SketchNormalProducer normalProducer = (com.renvonix.design.server.SketchNormalProducer) source;
			
			entity.putObject(getExportObject(normalProducer.getSketch()), "sketch");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			System.Object tmpObject;
			// Import casts to the IDesignSketch interface rather than to DesignSketch, so any
			// imported object that implements that interface is accepted.
			tmpObject =  new com.renvonix.design.server.SketchNormalProducer((IDesignSketch) getImportObject(entity.getObject("sketch")));
			
			return tmpObject;
		}
	}
}
