/*
 * Rebuilds an AxisAnglePlaneProducer from an entity. It resolves the plane proxy, axis proxy and
 * angle parameter through getImportObject and reads the alignOption flag. It then constructs the
 * producer and attaches it to the workspace the DesignWorkspace sponsor is currently importing.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.utils;
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose.v6
{
	public class  AxisAnglePlaneProducerSponsorV6 : com.renvonix.rose.ConversionSponsor
	{
		public AxisAnglePlaneProducerSponsorV6(com.renvonix.rose.STEPConverter converter):
			base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.AxisAnglePlaneProducer)), "AxisAnglePlaneProducer")
		{
		}
		[JavaFlags(4)]
		override public void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			return ;
		} //exportObject
		
		
		[JavaFlags(20)]
		sealed override public System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			com.renvonix.design.rose.DesignWorkspaceSponsor workspaceSponsor = (com.renvonix.design.rose.DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace");
			com.renvonix.design.server.DesignWorkspace designWorkspace = workspaceSponsor.getCurrentImportWorkspace();
			
			// The proxies are cast directly rather than passed through ensureOperationTargetProxy,
			// so both references must import as OperationTargetProxy objects; a null reference
			// yields a null proxy.
			com.renvonix.design.ops.OperationTargetProxy planeProxy = (com.renvonix.design.ops.OperationTargetProxy) this.getImportObject(entity.getObject("planeProxy"));
			com.renvonix.design.ops.OperationTargetProxy axisProxy = (com.renvonix.design.ops.OperationTargetProxy) this.getImportObject(entity.getObject("axisProxy"));
			com.renvonix.parametrics.server.AngleParameter angle = (com.renvonix.parametrics.server.AngleParameter) this.getImportObject(entity.getObject("angle"));
			
			bool alignOption = entity.getBoolean("alignOption");
			
			com.renvonix.design.server.ReferenceGeometryProducer producer;
			producer = new com.renvonix.design.server.AxisAnglePlaneProducer(planeProxy, axisProxy, angle, alignOption);
			// The workspace is attached after construction because the producer's constructor
			// takes no workspace argument.
			producer.setWorkspace(designWorkspace);
			
			return producer;
		} //importObject
	} //AxisAnglePlaneProducerSponsorV6
}
