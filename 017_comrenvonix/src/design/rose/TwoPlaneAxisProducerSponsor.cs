/*
 * Maps an axis producer defined by two planes to an entity and back. Export writes plane1Proxy and
 * plane2Proxy. Import decodes those two entries into operation target proxies and builds a new
 * producer from them in the same order. It then assigns the workspace currently being imported,
 * fetched from the DesignWorkspace sponsor.
 */
namespace com.renvonix.design.rose
{
	using com.ms.vjsharp.cor;

	using java.lang;

	using com.renvonix.design.ops;
	using com.renvonix.design.server;
	using com.renvonix.rose;
	using com.renvonix.utils;


	public class TwoPlaneAxisProducerSponsor : ReferenceGeometryProducerSponsor
	{
		[JavaFlags(0)]
		public TwoPlaneAxisProducerSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.TwoPlaneAxisProducer)), "TwoPlaneAxisProducer")
		{
		}

		[JavaFlags(0x4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			TwoPlaneAxisProducer producer = (TwoPlaneAxisProducer) source;
			// The proxies are held as plain objects because getExportObject accepts any object.
			// The plane1 then plane2 order must match the keys read on import.
			object plane1Proxy = producer.getPlane1Proxy();
			object plane2Proxy = producer.getPlane2Proxy();
			entity.putObject(getExportObject(plane1Proxy), "plane1Proxy");
			entity.putObject(getExportObject(plane2Proxy), "plane2Proxy");
		}
		[JavaFlags(0x14)]
		public sealed override object importObject(com.renvonix.rose.RoseObject entity)
		{
			DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			DesignWorkspace currentImportWorkspace = sponsor.getCurrentImportWorkspace();
			com.renvonix.design.ops.OperationTargetProxy plane1Proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("plane1Proxy"));
			com.renvonix.design.ops.OperationTargetProxy plane2Proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("plane2Proxy"));
			// Swapping these two arguments would swap which plane comes first in the rebuilt
			// producer.
			ReferenceGeometryProducer producer = new TwoPlaneAxisProducer(plane1Proxy, plane2Proxy);
			producer.setWorkspace(currentImportWorkspace);
			return producer;
		}
	}
}
