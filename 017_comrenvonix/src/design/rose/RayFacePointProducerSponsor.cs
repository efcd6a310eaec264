/*
 * Converts ray-face point producers to and from STEP entities. Export stores the ray and the face
 * proxy as the ray and faceProxy attributes, and import reads them back and rebuilds the producer
 * in the workspace being imported.
 */
namespace com.renvonix.design.rose
{
	using System;

	public sealed class RayFacePointProducerSponsor : com.renvonix.rose.ConversionSponsor
	{
		public RayFacePointProducerSponsor(com.renvonix.rose.STEPConverter converter) :
				base(converter, java.lang.Class.FromType(typeof (com.renvonix.design.server.RayFacePointProducer)), "RayFacePointProducer")
		{
		}
		public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.design.server.RayFacePointProducer producer = (com.renvonix.design.server.RayFacePointProducer) source;
			entity.putObject(getExportObject(producer.getRay()), "ray");
			entity.putObject(getExportObject(producer.getFaceProxy()), "faceProxy");
		}
		public override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			com.renvonix.geometry.RayXYZ ray = (com.renvonix.geometry.RayXYZ) getImportObject(entity.getObject("ray"));
			com.renvonix.design.ops.OperationTargetProxy proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("faceProxy"));
			// The workspace is not stored in the entity. It is taken from the DesignWorkspace
			// sponsor, so that sponsor must already hold a current import workspace when this
			// runs.
			DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			return new com.renvonix.design.server.RayFacePointProducer(workspaceSponsor.getCurrentImportWorkspace(), ray, proxy);
		}
	}
}
