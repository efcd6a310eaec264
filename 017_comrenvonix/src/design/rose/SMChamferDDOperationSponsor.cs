/*
 * Converts chamfer operations that carry a second setback or an angle between the in-memory model
 * and STEP entities, on top of the shared multiple-edge sponsor. Export runs the base export first
 * and then adds the right setback and angle attributes. getSetbackOverride reports the left
 * setback as the generic setback value. newImportMultipleEdgeOperation receives the already
 * imported setback and target proxies and picks a constructor according to which optional
 * attributes came back.
 */
namespace com.renvonix.design.rose
{

	
	public sealed class SMChamferDDOperationSponsor : MultipleEdgeOperationSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SMChamferDDOperationSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.SMChamferDDOperation)), "SMChamferDDOperation")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			// The base export runs before the chamfer-specific attributes are added, so both sets
			// of attributes end up on the same entity.
			base.exportObject(entity, source);
			com.renvonix.design.ops.SMChamferDDOperation chamfer = (com.renvonix.design.ops.SMChamferDDOperation) source;
			
			entity.putObject(getExportObject(chamfer.getRightSetback()), "rightSetback");
			entity.putObject(getExportObject(chamfer.getAngle()), "angle");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override com.renvonix.parametrics.server.DoubleParameter getSetbackOverride(System.Object source)
		{
			com.renvonix.design.ops.SMChamferDDOperation chamfer = (com.renvonix.design.ops.SMChamferDDOperation) source;
			// The left setback serves as the generic setback, and the cast assumes getLeftSetback
			// yields a DoubleParameter.
			return (com.renvonix.parametrics.server.DoubleParameter) chamfer.getLeftSetback();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override com.renvonix.design.ops.MultipleEdgeOperation newImportMultipleEdgeOperation(com.renvonix.rose.RoseObject entity, com.renvonix.parametrics.server.DoubleParameter setback, com.fenvovio.jgl.Sequence targetProxies)
		{
			com.renvonix.parametrics.server.DoubleParameter rightSetback = (com.renvonix.parametrics.server.DoubleParameter) getImportObject(entity.getObject("rightSetback"));
			com.renvonix.parametrics.server.AngleParameter angle = (com.renvonix.parametrics.server.AngleParameter) getImportObject(entity.getObject("angle"));
			// The new operation is bound to the workspace currently being imported, looked up
			// through the DesignWorkspace sponsor.
			DesignWorkspaceSponsor wss = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			com.renvonix.design.ops.MultipleEdgeOperation tmp;
			// The angle takes precedence. With both angle and right setback present the angle
			// constructor is used and the right setback is dropped. With only a right setback the
			// two-distance constructor is used, and with neither the single-setback constructor is
			// used.
			if (angle != null)
				tmp = new com.renvonix.design.ops.SMChamferDDOperation(wss.getCurrentImportWorkspace(), targetProxies, setback, angle);
			else if (rightSetback != null)
				tmp = new com.renvonix.design.ops.SMChamferDDOperation(wss.getCurrentImportWorkspace(), targetProxies, setback, rightSetback);
			else
				tmp = new com.renvonix.design.ops.SMChamferDDOperation(wss.getCurrentImportWorkspace(), targetProxies, setback);
			return tmp;
		}
	}
}
