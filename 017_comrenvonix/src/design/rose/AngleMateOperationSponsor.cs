/*
 * Extends the shared mate-operation conversion for angle mates. On export, the base class writes
 * the shared fields first, and this class then adds the angle parameter and the axis direction as
 * nested objects. On import, the operation is rebuilt from those two values plus the shared values
 * passed in as arguments.
 */
namespace com.renvonix.design.rose {
	public sealed class AngleMateOperationSponsor : com.renvonix.design.rose.DesignMateOperationSponsor {
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public AngleMateOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.AngleMateOperation)), "AngleMateOperation") {
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
			base.exportObject(entity, source);
			com.renvonix.design.ops.AngleMateOperation angleMateOperation = ((com.renvonix.design.ops.AngleMateOperation)(source));
			entity.putObject(getExportObject(angleMateOperation.getAngle()), "angle");
			entity.putObject(getExportObject(angleMateOperation.getAngleAxisDirection()), "angleAxisDirection");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.renvonix.design.ops.DesignMateOperation newImportDesignMateOperation(com.renvonix.rose.RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, com.renvonix.design.ops.OperationTargetProxy firstProxy, com.renvonix.design.ops.OperationTargetProxy secondProxy) {
			com.renvonix.parametrics.server.AngleParameter angle = ((com.renvonix.parametrics.server.AngleParameter)(getImportObject(entity.getObject("angle"))));
			com.renvonix.geometry.VectorXYZ angleAxisDirection = ((com.renvonix.geometry.VectorXYZ)(getImportObject(entity.getObject("angleAxisDirection"))));
			com.renvonix.design.rose.DesignWorkspaceSponsor workspaceSponsor = ((com.renvonix.design.rose.DesignWorkspaceSponsor)(getConversionSponsor("DesignWorkspace")));
			// The constructor takes only the workspace, type, proxies, angle and direction, so the
			// four flags are applied with setters afterwards. The workspace is the DesignWorkspace
			// sponsor's current import workspace.
			com.renvonix.design.ops.AngleMateOperation angleMateOperation = new com.renvonix.design.ops.AngleMateOperation(workspaceSponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, angle, angleAxisDirection);
			angleMateOperation.setAligned(aligned);
			angleMateOperation.setOriented(oriented);
			angleMateOperation.setNonspecified(unspecified);
			angleMateOperation.setPreferTargetAxis(preferAxis);
			return angleMateOperation;
		}
	}
}
