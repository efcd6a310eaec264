/*
 * Converts axis producers defined by a line primitive inside a sketch, storing references to the
 * block primitive and to the sketch. Import resolves both references and passes them to the
 * constructor in sketch, primitive order, which differs from the order the attributes are written.
 */
namespace com.renvonix.design.rose
{

	
	public sealed class SketchLineAxisProducerSponsor : com.renvonix.rose.ConversionSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SketchLineAxisProducerSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.SketchLineAxisProducer)), "SketchLineAxisProducer")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.design.server.SketchLineAxisProducer axisProducer = (com.renvonix.design.server.SketchLineAxisProducer) source;
			
			// The primitive is stored under the name blockPrimitive, and importObject reads it
			// back under that same name.
			entity.putObject(getExportObject(axisProducer.getPrimitive()), "blockPrimitive");
			entity.putObject(getExportObject(axisProducer.getSketch()), "sketch");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			// Both casts throw if the referenced entities import as other types.
			com.renvonix.design.server.DesignSketch sketch = (com.renvonix.design.server.DesignSketch) getImportObject(entity.getObject("sketch"));
			com.renvonix.engineering.server.BlockPrimitive blockPrimitive = (com.renvonix.engineering.server.BlockPrimitive) getImportObject(entity.getObject("blockPrimitive"));
			System.Object tmpObject;
			tmpObject =  new com.renvonix.design.server.SketchLineAxisProducer(sketch, blockPrimitive);
			
			return tmpObject;
		}
	}
}
