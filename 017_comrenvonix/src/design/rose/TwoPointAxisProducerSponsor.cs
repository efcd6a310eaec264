/*
 * Saves and restores an axis producer that runs through two points. Each point proxy is written
 * under its own key and read back from that key. The producer is then recreated from the two
 * proxies, and the workspace being imported is attached to it before it is returned.
 */
namespace com.renvonix.design.rose
{
	using com.ms.vjsharp.cor;

	using java.lang;

	using com.renvonix.design.ops;
	using com.renvonix.design.server;
	using com.renvonix.rose;
	using com.renvonix.utils;


	public class TwoPointAxisProducerSponsor : ReferenceGeometryProducerSponsor
	{
		[JavaFlags(0)]
		public TwoPointAxisProducerSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.TwoPointAxisProducer)), "TwoPointAxisProducer")
		{
		}

		[JavaFlags(0x4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			TwoPointAxisProducer producer = (TwoPointAxisProducer) source;
			object point1Proxy = producer.getPoint1Proxy();
			object point2Proxy = producer.getPoint2Proxy();
			entity.putObject(getExportObject(point1Proxy), "point1Proxy");
			entity.putObject(getExportObject(point2Proxy), "point2Proxy");
		}

		[JavaFlags(0x14)]
		public sealed override object importObject(com.renvonix.rose.RoseObject entity)
		{
			// Looks up the DesignWorkspace sponsor by name; the cast requires that sponsor to be
			// registered under this name.
			DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			DesignWorkspace currentImportWorkspace = sponsor.getCurrentImportWorkspace();
			com.renvonix.design.ops.OperationTargetProxy point1Proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("point1Proxy"));
			com.renvonix.design.ops.OperationTargetProxy point2Proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("point2Proxy"));
			ReferenceGeometryProducer producer = new TwoPointAxisProducer(point1Proxy, point2Proxy);
			// setWorkspace follows construction because the constructor takes only the two
			// proxies.
			producer.setWorkspace(currentImportWorkspace);
			return producer;
		}
	}
}
