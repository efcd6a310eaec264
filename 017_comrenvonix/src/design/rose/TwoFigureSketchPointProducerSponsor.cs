/*
 * Handles the sketch point producer defined by two sketch primitives. Export stores the sketch
 * proxy and both primitive proxies. Import runs in two stages: makeObject first creates an empty
 * producer, and doForceAssociation later resolves and sets the primitive proxies. This way the
 * producer exists before its proxies are filled in.
 */
namespace com.renvonix.design.rose
{
	using com.ms.vjsharp.cor;

	using java.lang;

	using com.renvonix.design.ops;
	using com.renvonix.design.server;
	using com.renvonix.rose;
	using com.renvonix.utils;


	public class TwoFigureSketchPointProducerSponsor : SketchReferenceGeometryProducerSponsor
	{
		[JavaFlags(0)]
		public TwoFigureSketchPointProducerSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.TwoFigureSketchPointProducer)), "TwoFigureSketchPointProducer")
		{
		}

		[JavaFlags(0x4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			TwoFigureSketchPointProducer producer = (TwoFigureSketchPointProducer) source;
			entity.putObject(getExportObject(producer.getSketchProxy()), "sketchProxy");
			entity.putObject(getExportObject(producer.getPrimitive1Proxy()), "primitive1Proxy");
			entity.putObject(getExportObject(producer.getPrimitive2Proxy()), "primitive2Proxy");
		}
		[JavaFlags(0x4)]
		public override object makeObject(com.renvonix.rose.RoseObject source)
		{
			// All four constructor arguments are null; the primitive proxies are set afterwards in
			// doForceAssociation.
			return new TwoFigureSketchPointProducer(null, null, null, null);
		}
		[JavaFlags(0x4)]
		public override void doForceAssociation(com.renvonix.rose.RoseObject roseObject, object target)
		{
			// Targets of any other type are left untouched, and the base association is skipped
			// for them as well.
			if (target is TwoFigureSketchPointProducer)
			{
				TwoFigureSketchPointProducer producer = (TwoFigureSketchPointProducer) target;
				// The base association runs before the primitive proxies are set.
				base.doForceAssociation(roseObject, target);
				com.renvonix.design.ops.OperationTargetProxy primitive1Proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(roseObject.getObject("primitive1Proxy"));
				com.renvonix.design.ops.OperationTargetProxy primitive2Proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(roseObject.getObject("primitive2Proxy"));
				// primitive1Proxy and primitive2Proxy keep their stored order as first and second
				// argument.
				producer.setPrimitiveProxies(primitive1Proxy, primitive2Proxy);
			}
		}
	}
}
