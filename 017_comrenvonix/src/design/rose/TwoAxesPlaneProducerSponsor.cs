/*
 * Converts a plane producer defined by two axes to and from an entity that stores its two axis
 * proxies under axis1Proxy and axis2Proxy. Import reads the same keys, rebuilds the producer from
 * the two proxies and attaches it to the workspace being imported.
 */
namespace com.renvonix.design.rose
{
	using com.ms.vjsharp.cor;

	using java.lang;

	using com.renvonix.design.ops;
	using com.renvonix.design.server;
	using com.renvonix.rose;
	using com.renvonix.utils;


	public class TwoAxesPlaneProducerSponsor : com.renvonix.rose.ConversionSponsor
	{
		[JavaFlags(0)]
		public TwoAxesPlaneProducerSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.TwoAxesPlaneProducer)), "TwoAxesPlaneProducer")
		{
		}

		[JavaFlags(0x4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			TwoAxesPlaneProducer producer = (TwoAxesPlaneProducer) source;
			// The proxy array must hold at least two entries: index 0 is stored as axis1Proxy and
			// index 1 as axis2Proxy.
			object[] proxies = producer.getAxisProxies();
			entity.putObject(getExportObject(proxies[0]), "axis1Proxy");
			entity.putObject(getExportObject(proxies[1]), "axis2Proxy");
		}

		[JavaFlags(0x14)]
		public sealed override object importObject(com.renvonix.rose.RoseObject entity)
		{
			DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			DesignWorkspace currentImportWorkspace = sponsor.getCurrentImportWorkspace();
			com.renvonix.design.ops.OperationTargetProxy axis1Proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("axis1Proxy"));
			com.renvonix.design.ops.OperationTargetProxy axis2Proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("axis2Proxy"));
			ReferenceGeometryProducer producer = new TwoAxesPlaneProducer(axis1Proxy, axis2Proxy);
			// The producer is bound to the current import workspace, not to any workspace stored
			// in the entity.
			producer.setWorkspace(currentImportWorkspace);
			return producer;
		}
	}
}
