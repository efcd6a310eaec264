/*
 * Converts offset-topology end conditions to and from STEP entities on top of the
 * boundary-condition sponsor. Export lets the base write its fields first, then adds the topology
 * offset, the target topology proxy and a surface holder. Import gets the point producer,
 * direction producer and depth-sign flag through base helpers and reads the three added
 * attributes. It then picks the constructor by whether a surface holder was stored.
 */
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.parametrics.server;
using com.renvonix.geometry;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
	[JavaFlags(32)]
	public class OffsetTopologyEndConditionSponsor:BoundaryConditionSponsor
	{
		[JavaFlags(0)]
		public OffsetTopologyEndConditionSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.OffsetTopologyEndCondition)), "OffsetTopologyEndCondition")
		{
		}
		
		[JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			base.exportObject(entity, source);
			
			OffsetTopologyEndCondition boundaryCondition = (OffsetTopologyEndCondition) source;

			// Unlike the proxy and the holder, the offset is stored as a raw double rather than as
			// an exported object.
			entity.putDouble(boundaryCondition.getTopologyOffset(), "topologyOffset");
			entity.putObject(this.getExportObject(boundaryCondition.getTargetTopologyProxy()), "targetTopologyProxy");
			entity.putObject(this.getExportObject(boundaryCondition.getSurfaceHolder()), "surfaceHolder");
		}
		
		[JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			IPointProducerXYZ producer = this.importPointProducer(entity);
			IVectorProducerXYZ direction = this.importDirectionProducer(entity);
			bool isDepthNegative = this.importIsDepthNegative(entity);

			double topologyOffset = entity.getDouble("topologyOffset");
			OperationTargetProxy targetTopologyProxy = (OperationTargetProxy) this.getImportObject(entity.getObject("targetTopologyProxy"));
			SurfaceHolder surfaceHolder = (SurfaceHolder) this.getImportObject(entity.getObject("surfaceHolder"));
			
			DesignWorkspaceSponsor wsSponsor = (DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace");
			
			System.Object endCondition = null;
			// A null surface holder selects the six-argument constructor; an imported holder
			// selects the overload that also takes it.
			if (surfaceHolder == null)
				endCondition = new OffsetTopologyEndCondition(wsSponsor.getCurrentImportWorkspace(), producer, direction, targetTopologyProxy, topologyOffset, isDepthNegative);
			else
				endCondition = new OffsetTopologyEndCondition(wsSponsor.getCurrentImportWorkspace(), producer, direction, targetTopologyProxy, topologyOffset, isDepthNegative, surfaceHolder);
			return endCondition;
		}
	}
}
