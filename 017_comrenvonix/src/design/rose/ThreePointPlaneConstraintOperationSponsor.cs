/*
 * Creates a ThreePointPlaneConstraintOperation during STEP import. The InterDesignOperationSponsor
 * base has already decoded the flags, proxies, inclusions and GUID and passes them in, so this
 * factory only adds the workspace currently being imported. Only this import factory is overridden
 * here.
 */
using com.renvonix.utils;
using com.renvonix.design.rose;


using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{

	public sealed class ThreePointPlaneConstraintOperationSponsor : InterDesignOperationSponsor
	{
		public ThreePointPlaneConstraintOperationSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(ThreePointPlaneConstraintOperation)) , "ThreePointPlaneConstraintOperation")
		{
		}

		public override InterDesignOperation newImportInterDesignOperation(RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy, DesignInclusion firstInclusion, DesignInclusion secondInclusion, Guid currentSlaveGuid)
		{
			// Requires the DesignWorkspace sponsor to hold a current import workspace at the time
			// the operation is built.
			DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			DesignWorkspace currentWorkpace = workspaceSponsor.getCurrentImportWorkspace();

			ThreePointPlaneConstraintOperation op = new ThreePointPlaneConstraintOperation(currentWorkpace, type, firstProxy, secondProxy, firstInclusion, secondInclusion, aligned, oriented, unspecified, preferAxis, currentSlaveGuid);
			// preferAxis goes to the constructor and is also applied through setPreferTargetAxis
			// after construction.
			op.setPreferTargetAxis(preferAxis);

			return op;
		}
	}

}
