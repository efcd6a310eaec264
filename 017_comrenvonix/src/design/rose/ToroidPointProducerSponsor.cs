/*
 * Converts a ToroidPointProducer to and from a STEP entity as a single face proxy stored under
 * faceProxy. Import converts the proxy back, builds a new producer from it and binds it to the
 * workspace currently being imported.
 */
using System;

using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	public class ToroidPointProducerSponsor : ReferenceGeometryProducerSponsor
	{
		public ToroidPointProducerSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(ToroidPointProducer)), "ToroidPointProducer")
		{
		}

		public override void exportObject(RoseObject entity, object source)
		{
			ToroidPointProducer producer = (ToroidPointProducer)source;

			OperationTargetProxy cylinder = producer.getFaceProxy();

			entity.putObject(getExportObject(cylinder), "faceProxy");
		}

		public sealed override Object importObject(RoseObject entity)
		{
			DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			// The DesignWorkspace sponsor must already hold a current import workspace.
			renvonix.design.server.DesignWorkspace ws = workspaceSponsor.getCurrentImportWorkspace();

			OperationTargetProxy cylinder = (OperationTargetProxy)getImportObject(entity.getObject("faceProxy"));
			ReferenceGeometryProducer producer = new ToroidPointProducer(cylinder);
			// The workspace is set after construction, because the constructor takes only the
			// proxy.
			producer.setWorkspace(ws);

			return producer;
		}
	}
}
