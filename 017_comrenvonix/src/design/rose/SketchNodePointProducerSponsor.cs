namespace com.renvonix.design.rose
{

	
	/// <summary>
	/// Converts producers of a point at a UV node of a sketch, saving references to the node and to
	/// its sketch.
	/// </summary>
	public sealed class SketchNodePointProducerSponsor : com.renvonix.rose.ConversionSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SketchNodePointProducerSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.SketchNodePointProducer)), "SketchNodePointProducer")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.design.server.SketchNodePointProducer nodePointProducer = (com.renvonix.design.server.SketchNodePointProducer) source;
			
			entity.putObject(getExportObject(nodePointProducer.getNode()), "node");
			entity.putObject(getExportObject(nodePointProducer.getSketch()), "sketch");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			// The sketch is imported before the node, although the constructor takes the node
			// first.
			com.renvonix.design.server.DesignSketch sketch = (com.renvonix.design.server.DesignSketch) getImportObject(entity.getObject("sketch"));
			// The node is expected to import as a NodeUV; any other type makes the cast throw.
			com.renvonix.geometry.NodeUV node = (com.renvonix.geometry.NodeUV) getImportObject(entity.getObject("node"));
			System.Object tmpObject;
			tmpObject =  new com.renvonix.design.server.SketchNodePointProducer(node, sketch);
			
			return tmpObject;
		}
	}
}
