/*
 * Converts a ThreePointPlaneProducer to and from a STEP entity as three point proxies stored under
 * point1Proxy, point2Proxy and point3Proxy. Export takes them from the producer's proxy array in
 * index order. Import casts each one back to OperationTargetProxy, builds a new producer from them
 * and binds it to the workspace currently being imported.
 */
using System;

using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	public class ThreePointPlaneProducerSponsor : ConversionSponsor
	{
		public ThreePointPlaneProducerSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(ThreePointPlaneProducer)), "ThreePointPlaneProducer")
		{
		}

		public override void exportObject(RoseObject entity, object source)
		{
			ThreePointPlaneProducer producer = (ThreePointPlaneProducer)source;
			
			// getProxies must return at least three entries, or the indexing below throws
			// IndexOutOfRangeException. Only indexes 0 to 2 are written, so any further entries
			// are dropped.
			Object[] proxies = producer.getProxies();
			Object point1 = proxies[0];
			Object point2 = proxies[1];
			Object point3 = proxies[2];

			entity.putObject(getExportObject(point1), "point1Proxy");
			entity.putObject(getExportObject(point2), "point2Proxy");
			entity.putObject(getExportObject(point3), "point3Proxy");
		}

		public sealed override Object importObject(RoseObject entity)
		{
			DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			DesignWorkspace ws = workspaceSponsor.getCurrentImportWorkspace();

			// Export accepts plain objects, but import casts each one to OperationTargetProxy, so
			// an imported value of another type throws InvalidCastException.
			OperationTargetProxy point1 = (OperationTargetProxy)getImportObject( entity.getObject("point1Proxy") );
			OperationTargetProxy point2 = (OperationTargetProxy)getImportObject( entity.getObject("point2Proxy") );
			OperationTargetProxy point3 = (OperationTargetProxy)getImportObject( entity.getObject("point3Proxy") );

			ReferenceGeometryProducer producer = new ThreePointPlaneProducer(point1, point2, point3);
			producer.setWorkspace(ws);
			
			return producer;
		}
	}
}
