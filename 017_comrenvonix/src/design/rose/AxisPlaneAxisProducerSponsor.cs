/*
 * Converts an AxisPlaneAxisProducer to and from a Rose entity. Export fetches the axis proxy,
 * plane proxy and offset, converts each with getExportObject and stores it by name. Import reads
 * the same names back and casts the offset to DoubleParameter. It then builds the producer and
 * sets on it the current import workspace given by the DesignWorkspace sponsor.
 */
using System;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	public class AxisPlaneAxisProducerSponsor : ConversionSponsor
	{
		public AxisPlaneAxisProducerSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.AxisPlaneAxisProducer)), "AxisPlaneAxisProducer")
		{
		}

		public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.design.server.AxisPlaneAxisProducer castObject = (com.renvonix.design.server.AxisPlaneAxisProducer) source;
			Object axisProxy = castObject.getAxisProxy();
			Object planeProxy = castObject.getPlaneProxy();
			// The offset is stored under "distanceOffset", which is the key importObject reads.
			Object distanceOffset = castObject.getOffset();
			entity.putObject(getExportObject(axisProxy), "axisProxy");
			entity.putObject(getExportObject(planeProxy), "planeProxy");
			entity.putObject(getExportObject(distanceOffset), "distanceOffset");
		}

		public sealed override System.Object importObject(RoseObject entity)
		{
			DesignWorkspaceSponsor workspaceSponsor = (com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			com.renvonix.design.server.DesignWorkspace workspace = workspaceSponsor.getCurrentImportWorkspace();
			com.renvonix.design.ops.OperationTargetProxy axisProxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("axisProxy"));
			com.renvonix.design.ops.OperationTargetProxy planeProxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("planeProxy"));
			com.renvonix.parametrics.server.DoubleParameter offset = (com.renvonix.parametrics.server.DoubleParameter)getImportObject(entity.getObject("distanceOffset"));
			// The axis proxy comes before the plane proxy here, the reverse of the
			// AxisAnglePlaneProducer constructor's order.
			com.renvonix.design.server.ReferenceGeometryProducer refGeomProducer = new com.renvonix.design.server.AxisPlaneAxisProducer(axisProxy, planeProxy, offset);
			refGeomProducer.setWorkspace(workspace);
			return refGeomProducer;
		}
	}
}
