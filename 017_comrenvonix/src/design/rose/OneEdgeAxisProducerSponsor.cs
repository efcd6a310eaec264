/*
 * Converts axis producers defined by a single edge to and from STEP entities. Export stores only
 * the axis proxy under "axisProxy". Import reads it back, builds the producer from it and attaches
 * it to the workspace that the "DesignWorkspace" sponsor reports as currently being imported.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.parametrics.server;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
	[JavaFlags(32)]
	public class OneEdgeAxisProducerSponsor:ReferenceGeometryProducerSponsor
	{
		[JavaFlags(0)]
		public OneEdgeAxisProducerSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.OneEdgeAxisProducer)), "OneEdgeAxisProducer")
		{
		}
		
		[JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			OneEdgeAxisProducer producer = (OneEdgeAxisProducer) source;
			
			System.Object axisProxy = producer.getAxisProxy();
			entity.putObject(this.getExportObject(axisProxy), "axisProxy");
		}

		[JavaFlags(20)]
		public sealed override System.Object importObject(RoseObject entity)
		{
			DesignWorkspaceSponsor wsSponsor = (DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace");
			DesignWorkspace designWorkspace = wsSponsor.getCurrentImportWorkspace();

			// Whatever getImportObject returns for this entity must be an OperationTargetProxy or
			// null, or the cast throws.
			OperationTargetProxy axisProxy = (OperationTargetProxy) this.getImportObject(entity.getObject("axisProxy"));

			OneEdgeAxisProducer producer = new OneEdgeAxisProducer(axisProxy);
			producer.setWorkspace(designWorkspace);
			return producer;
		}
	}
}
