/*
 * Base for sponsors of lofted flange profile producers. Export writes the producer's base-plane
 * proxy as profilePlane. The sealed importObject asks the subclass for the concrete producer
 * through importLoftedFlangeProfileProducer, then sets that proxy on it. A subclass therefore only
 * creates its producer, and it must return a LoftedFlangeProfileProducer or the cast fails.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;
using java.lang;
namespace com.renvonix.design.rose
{
	public abstract class LoftedFlangeProfileProducerSponsor : ConversionSponsor
	{
		public LoftedFlangeProfileProducerSponsor(STEPConverter converter, Class sponsorClass, string entityName)
            : base(converter, sponsorClass, entityName)
		{
		}
		public override void exportObject(RoseObject entity, object source)
		{
			LoftedFlangeProfileProducer loftedFlangeProfileProducer = (LoftedFlangeProfileProducer)source;
			entity.putObject(this.getExportObject(loftedFlangeProfileProducer.getbasePlaneProxy()), "profilePlane");
		}
        public abstract object importLoftedFlangeProfileProducer(RoseObject entity);
		public sealed override object importObject(RoseObject entity)
		{
			LoftedFlangeProfileProducer loftedFlangeProfileProducer = (LoftedFlangeProfileProducer)this.importLoftedFlangeProfileProducer(entity);
			OperationTargetProxy proxy = (OperationTargetProxy)this.getImportObject(entity.getObject("profilePlane"));
			loftedFlangeProfileProducer.setbasePlaneProxy(proxy);
			return loftedFlangeProfileProducer;
		}
	}
}
