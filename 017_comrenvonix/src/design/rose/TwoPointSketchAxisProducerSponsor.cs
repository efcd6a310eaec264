/*
 * Converts a sketch axis producer built from two reference points. Export writes the sketch proxy
 * and the two point proxies. Import runs in two stages: makeObject creates a producer with every
 * argument null. doForceAssociation then performs the base association and sets the stored point
 * proxies.
 */
namespace com.renvonix.design.rose
{
	using com.ms.vjsharp.cor;

	using java.lang;

	using com.renvonix.design.ops;
	using com.renvonix.design.server;
	using com.renvonix.rose;
	using com.renvonix.utils;


	public class TwoPointSketchAxisProducerSponsor : SketchReferenceGeometryProducerSponsor
	{
		[JavaFlags(0)]
		public TwoPointSketchAxisProducerSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.TwoPointSketchAxisProducer)), "TwoPointSketchAxisProducer")
		{
		}

		[JavaFlags(0x4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			TwoPointSketchAxisProducer producer = (TwoPointSketchAxisProducer) source;
			entity.putObject(getExportObject(producer.getSketchProxy()), "sketchProxy");
			// refPoint1Proxy and refPoint2Proxy are the keys doForceAssociation reads back.
			entity.putObject(getExportObject(producer.getReferencePoint1Proxy()), "refPoint1Proxy");
			entity.putObject(getExportObject(producer.getReferencePoint2Proxy()), "refPoint2Proxy");
		}

		[JavaFlags(0x4)]
		public override object makeObject(com.renvonix.rose.RoseObject source)
		{
			// Every constructor argument is null here; the point proxies arrive later through
			// doForceAssociation.
			return new TwoPointSketchAxisProducer(null, null, null, null);
		}

		[JavaFlags(0x4)]
		public override void doForceAssociation(com.renvonix.rose.RoseObject roseObject, object target)
		{
			if (target is TwoPointSketchAxisProducer)
			{
				TwoPointSketchAxisProducer producer = (TwoPointSketchAxisProducer) target;
				base.doForceAssociation(roseObject, target);
				// The proxy read from refPoint1Proxy is held in pt2Proxy and is still passed first
				// to setPointProxies, so the stored point order is kept.
				com.renvonix.design.ops.OperationTargetProxy pt2Proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(roseObject.getObject("refPoint1Proxy"));
				com.renvonix.design.ops.OperationTargetProxy pt1Proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(roseObject.getObject("refPoint2Proxy"));
				producer.setPointProxies(pt2Proxy, pt1Proxy);
			}
		}
	}
}
