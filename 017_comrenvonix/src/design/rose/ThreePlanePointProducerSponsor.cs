/*
 * Converts a ThreePlanePointProducer to and from a STEP entity by storing its three plane proxies
 * under plane1Proxy, plane2Proxy and plane3Proxy. Export passes each proxy through
 * getExportObject. Import reads the same three attributes back through getImportObject, rebuilds
 * the producer from them and binds it to the workspace currently being imported.
 */
using System;

using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	public class ThreePlanePointProducerSponsor : ReferenceGeometryProducerSponsor
	{
		public ThreePlanePointProducerSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(ThreePlanePointProducer)), "ThreePlanePointProducer")
		{
		}

		public override void exportObject(RoseObject entity, object source)
		{
			ThreePlanePointProducer producer = (ThreePlanePointProducer)source;

			OperationTargetProxy plane1 = producer.getPlane1Proxy();
			OperationTargetProxy plane2 = producer.getPlane2Proxy();
			OperationTargetProxy plane3 = producer.getPlane3Proxy();

			entity.putObject(getExportObject(plane1), "plane1Proxy");
			entity.putObject(getExportObject(plane2), "plane2Proxy");
			entity.putObject(getExportObject(plane3), "plane3Proxy");
		}

		public sealed override Object importObject(RoseObject entity)
		{
			// The workspace comes from the DesignWorkspace sponsor, so that sponsor must already
			// have a current import workspace when this runs.
			DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			renvonix.design.server.DesignWorkspace ws = workspaceSponsor.getCurrentImportWorkspace();

			OperationTargetProxy plane1 = (OperationTargetProxy)getImportObject(entity.getObject("plane1Proxy"));
			OperationTargetProxy plane2 = (OperationTargetProxy)getImportObject(entity.getObject("plane2Proxy"));
			OperationTargetProxy plane3 = (OperationTargetProxy)getImportObject(entity.getObject("plane3Proxy"));

			// Order is kept: plane1Proxy goes to the first constructor argument, plane2Proxy to
			// the second and plane3Proxy to the third.
			ReferenceGeometryProducer producer = new ThreePlanePointProducer(plane1, plane2, plane3);
			producer.setWorkspace(ws);

			return producer;
		}
	}
}
