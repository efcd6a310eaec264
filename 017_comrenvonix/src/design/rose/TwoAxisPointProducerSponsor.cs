/*
 * Writes a point producer built from two axes as its two axis proxies and reads them back in the
 * same roles. The first and second axis therefore keep their order across a round trip. Import
 * also ties the new producer to the workspace that the DesignWorkspace sponsor reports as current.
 */
namespace com.renvonix.design.rose
{
	using com.ms.vjsharp.cor;

	using java.lang;

	using com.renvonix.design.ops;
	using com.renvonix.design.server;
	using com.renvonix.rose;
	using com.renvonix.utils;


	public class TwoAxisPointProducerSponsor : ReferenceGeometryProducerSponsor
	{
		[JavaFlags(0)]
		public TwoAxisPointProducerSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.TwoAxisPointProducer)), "TwoAxisPointProducer")
		{
		}

		[JavaFlags(0x4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			TwoAxisPointProducer producer = (TwoAxisPointProducer) source;
			com.renvonix.design.ops.OperationTargetProxy axis1Proxy = producer.getAxis1Proxy();
			com.renvonix.design.ops.OperationTargetProxy axis2Proxy = producer.getAxis2Proxy();
			// These key names are the ones importObject reads, so renaming one side alone breaks
			// import.
			entity.putObject(getExportObject(axis1Proxy), "axis1Proxy");
			entity.putObject(getExportObject(axis2Proxy), "axis2Proxy");
		}
		[JavaFlags(0x14)]
		public sealed override object importObject(com.renvonix.rose.RoseObject entity)
		{
			DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			DesignWorkspace currentImportWorkspace = sponsor.getCurrentImportWorkspace();
			// Each stored proxy entity is decoded by getImportObject and cast, so it must decode
			// to an OperationTargetProxy.
			com.renvonix.design.ops.OperationTargetProxy axis1Proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("axis1Proxy"));
			com.renvonix.design.ops.OperationTargetProxy axis2Proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("axis2Proxy"));
			ReferenceGeometryProducer producer = new TwoAxisPointProducer(axis1Proxy, axis2Proxy);
			producer.setWorkspace(currentImportWorkspace);
			return producer;
		}
	}
}
