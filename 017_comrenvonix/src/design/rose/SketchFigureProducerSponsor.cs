/*
 * Converts producers tied to a whole sketch figure, identified by a sketch proxy and a primitive
 * id string. It mirrors the point variant without the parameter value. Export writes the proxy
 * reference and the id, and import reads them back, builds the producer and assigns the current
 * import workspace.
 */
namespace com.renvonix.design.rose
{

	
	public class SketchFigureProducerSponsor : ReferenceGeometryProducerSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SketchFigureProducerSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.SketchFigureProducer)), "SketchFigureProducer")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.design.server.SketchFigureProducer publicPoint = (com.renvonix.design.server.SketchFigureProducer) source;
			com.renvonix.design.ops.OperationTargetProxy sketchProxyM = publicPoint.getSketchProxy();
			System.String primitiveId = publicPoint.getPrimitiveId();
			
			entity.putObject(getExportObject(sketchProxyM), "sketchProxy");
			// The id is stored as a string attribute and is passed unchanged to the constructor on
			// import.
			entity.putString(primitiveId, "primitiveId");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			DesignWorkspaceSponsor wss = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			com.renvonix.design.server.DesignWorkspace workspace = wss.getCurrentImportWorkspace();
			com.renvonix.design.ops.OperationTargetProxy proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("sketchProxy"));
			System.String primitiveId = entity.getString("primitiveId");
			com.renvonix.design.server.ReferenceGeometryProducer producerL = new com.renvonix.design.server.SketchFigureProducer(proxy, primitiveId);
			// The workspace is assigned after construction because the constructor does not accept
			// one.
			producerL.setWorkspace(workspace);
			System.Object tmpObject;
			tmpObject =  producerL;
			
			return tmpObject;
		}
	}
}
