/*
 * Abstract base for sponsors of sketch-based reference geometry producers that are never created
 * by direct import. Instead, an existing producer is completed through doForceAssociation.
 */
namespace com.renvonix.design.rose
{

	
	public abstract class SketchReferenceGeometryProducerSponsor : ReferenceGeometryProducerSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SketchReferenceGeometryProducerSponsor(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, System.String entityName):base(converter, sponsorClass, entityName)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			// Direct import always throws, so the producer instance must already exist before its
			// entity is processed.
			throw new com.renvonix.rose.RoseException("SketchReferenceGeometryProducer was not imported", false);
		}
		
		/// <summary>
		/// Reads the sketchProxy attribute and sets it, together with the current import workspace,
		/// on the existing target. The target must be a SketchReferenceGeometryProducer, or the
		/// cast throws.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  doForceAssociation(com.renvonix.rose.RoseObject roseObject, System.Object target)
		{
			com.renvonix.design.server.SketchReferenceGeometryProducer sketchRadiusProducer = (com.renvonix.design.server.SketchReferenceGeometryProducer) target;
			DesignWorkspaceSponsor wss = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			com.renvonix.design.server.DesignWorkspace workspace = wss.getCurrentImportWorkspace();
			com.renvonix.design.ops.OperationTargetProxy proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(roseObject.getObject("sketchProxy"));
			sketchRadiusProducer.setSketchProxy(proxy);
			sketchRadiusProducer.setWorkspace(workspace);
		}
	}
}
