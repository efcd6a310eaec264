/*
 * Converts an AxisAnglePlaneProducer to and from a Rose entity for the STEP converter. Export
 * stores the plane proxy, axis proxy and angle through getExportObject, plus two boolean flags,
 * under fixed attribute names. Import reads the same names back and rebuilds the producer. It then
 * attaches the producer to the workspace that the sponsor registered as "DesignWorkspace" reports
 * as the current import workspace.
 */
using System;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	public class AxisAnglePlaneProducerSponsor : ConversionSponsor
	{
		public AxisAnglePlaneProducerSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.AxisAnglePlaneProducer)), "AxisAnglePlaneProducer")
		{
		}

		public override void exportObject(com.renvonix.rose.RoseObject entity, Object source)
		{
			com.renvonix.design.server.AxisAnglePlaneProducer castObject = (com.renvonix.design.server.AxisAnglePlaneProducer) source;
			// Each attribute name here must match the one importObject reads, or that value is
			// lost on a round trip.
			entity.putObject(getExportObject(castObject.getPlaneProxy()), "planeProxy");
			entity.putObject(getExportObject(castObject.getAxisProxy()), "axisProxy");
			entity.putObject(getExportObject(castObject.getAngle()), "angle");
			entity.putBoolean(castObject.getAlignOption(), "alignOption");
			entity.putBoolean(castObject.isPlaneReversed(),"planeReversalRequired");
		}

		public sealed override System.Object importObject(RoseObject entity)
		{
			com.renvonix.design.rose.DesignWorkspaceSponsor workspaceSponsor = (com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");

			com.renvonix.design.server.DesignWorkspace workspace = workspaceSponsor.getCurrentImportWorkspace();

			com.renvonix.design.ops.OperationTargetProxy planeProxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("planeProxy"));
			 com.renvonix.design.ops.OperationTargetProxy axisProxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("axisProxy"));
			 com.renvonix.parametrics.server.AngleParameter angle = (com.renvonix.parametrics.server.AngleParameter)getImportObject(entity.getObject("angle"));
			bool alignOption = entity.getBoolean("alignOption");
			bool planeReversalRequired = entity.getBoolean("planeReversalRequired");

			// The constructor takes no reversal flag, so the flag is applied next through a cast
			// back to the concrete type.
			com.renvonix.design.server.ReferenceGeometryProducer refGeomProducer = new com.renvonix.design.server.AxisAnglePlaneProducer(planeProxy, axisProxy, angle, alignOption);
			
			((com.renvonix.design.server.AxisAnglePlaneProducer)refGeomProducer).setPlaneReversalRequired(planeReversalRequired);

			// The workspace comes from the DesignWorkspace sponsor at the moment of import, not
			// from the entity itself.
			refGeomProducer.setWorkspace(workspace);

			
			return refGeomProducer;
		}

	}
}
