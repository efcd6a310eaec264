/*
 * Converts angle mates between the object model and records. Export lets the base mate sponsor
 * write the shared mate fields, then adds the angle parameter and axis direction. Import reads
 * those two back and builds the operation in the workspace currently being imported.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.parametrics.server;
namespace com.renvonix.design.rose.v5_1
{
	public sealed class AngleMateOperationSponsorV5_1 : MateOperationSponsorV5_1
	{
		public AngleMateOperationSponsorV5_1(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.AngleMateOperation)), "AngleMateOperation")
		{
		}
		
		public override void exportObject(RoseObject entity, object source)
		{
			// Common mate fields are written by the base sponsor; only the two angle-specific
			// attributes are added here.
			base.exportObject(entity, source);
			AngleMateOperation operation = (AngleMateOperation) source;
			entity.putObject(getExportObject(operation.getAngle()), "angle");
			entity.putObject(getExportObject(operation.getAngleAxisDirection()), "angleAxisDirection");
		}
		
		public override MateOperation newImportMateOperation(RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy)
		{
			// Both values are nested records converted through getImportObject before the
			// operation is built.
			AngleParameter angle = (AngleParameter) getImportObject(entity.getObject("angle"));
			VectorXYZ angleAxisDirection = (VectorXYZ) getImportObject(entity.getObject("angleAxisDirection"));
            DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			// The four flags are applied through setters after construction rather than passed to
			// the constructor.
			AngleMateOperation operation = new AngleMateOperation(designWorkspaceSponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, angle, angleAxisDirection);
			operation.setAligned(aligned);
			operation.setOriented(oriented);
			operation.setNonspecified(unspecified);
			operation.setPreferTargetAxis(preferAxis);
			return operation;
		}
	}
}
