/*
 * Converts producers of a plane at an end of a 3D sketch. It stores the sketch proxy under
 * sketchXYZProxy and a boolean that selects the end. Import rebuilds the producer from those two
 * values and then attaches the current import workspace.
 */
namespace com.renvonix.design.rose
{

	
	public class SketchXYZEndPlaneProducerSponsor : com.renvonix.rose.ConversionSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SketchXYZEndPlaneProducerSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.SketchXYZEndPlaneProducer)), "SketchXYZEndPlaneProducer")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.design.server.SketchXYZEndPlaneProducer planeProducer = (com.renvonix.design.server.SketchXYZEndPlaneProducer) source;
			
			entity.putObject(getExportObject(planeProducer.getSketchProxy()), "sketchXYZProxy");
			// The flag from isAtEnd is written as a boolean and handed back unchanged to the
			// constructor on import.
			entity.putBoolean(planeProducer.isAtEnd(), "atEnd");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			DesignWorkspaceSponsor wss = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			com.renvonix.design.server.DesignWorkspace workspace = wss.getCurrentImportWorkspace();
			// The proxy is read under sketchXYZProxy, the same name the export uses.
			com.renvonix.design.ops.OperationTargetProxy proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("sketchXYZProxy"));
			System.Boolean atEnd = entity.getBoolean("atEnd");
			com.renvonix.design.server.ReferenceGeometryProducer producerR = new com.renvonix.design.server.SketchXYZEndPlaneProducer(proxy, atEnd);
			// The workspace is set after construction and taken from the DesignWorkspace sponsor,
			// not from the entity.
			producerR.setWorkspace(workspace);
			System.Object tmpObject;
			tmpObject =  producerR;
			
			return tmpObject;
		}
	}
}
