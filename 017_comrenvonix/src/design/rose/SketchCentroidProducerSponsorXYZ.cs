/*
 * Converts sketch centroid producers to and from the SketchCentroidProducer entity. The only
 * stored data is a reference to the producer's sketch, and import rebuilds the producer from that
 * sketch alone.
 */
namespace com.renvonix.design.rose
{

	
	public sealed class SketchCentroidProducerSponsorXYZ : com.renvonix.rose.ConversionSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SketchCentroidProducerSponsorXYZ(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.SketchCentroidProducerXYZ)), "SketchCentroidProducer")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.design.server.SketchCentroidProducerXYZ thisProducer = (com.renvonix.design.server.SketchCentroidProducerXYZ) source;
			
			// The sketch reference is the only attribute written, so it carries everything the
			// producer needs.
			entity.putObject(getExportObject(thisProducer.getSketch()), "sketch");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			System.Object tmpObject;
			// The referenced entity must import as a DesignSketch, otherwise the cast throws.
			tmpObject =  new com.renvonix.design.server.SketchCentroidProducerXYZ((com.renvonix.design.server.DesignSketch) getImportObject(entity.getObject("sketch")));
			
			return tmpObject;
		}
	}
}
