/*
 * Creates a coincident plane constraint during import. The inherited inter-design sponsor decodes
 * the type, flags, proxies, inclusions and slave guid, and this override only picks the concrete
 * operation for them.
 */
using System;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;
using com.renvonix.utils;
namespace com.renvonix.design.rose.v5_1
{
	
	public sealed class CoincidentPlaneConstraintOperationSponsorV5_1 : InterDesignOperationSponsorV5_1
	{
		public CoincidentPlaneConstraintOperationSponsorV5_1(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.CoincidentPlaneConstraintOperation)), "CoincidentPlaneConstraintOperation")
		{
		}
		
		public override InterDesignOperation newImportInterDesignOperation(RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy, DesignInclusion firstInclusion, DesignInclusion secondInclusion, com.renvonix.utils.Guid currentSlaveGuid)
		{
            // The new operation belongs to the workspace that the DesignWorkspace sponsor is
            // currently importing.
            DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            CoincidentPlaneConstraintOperation operation = new CoincidentPlaneConstraintOperation(designWorkspaceSponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, firstInclusion, secondInclusion, aligned, oriented, unspecified, preferAxis, currentSlaveGuid);
			// preferAxis is applied a second time after construction, as in the other constraint
			// sponsors here.
			operation.setPreferTargetAxis(preferAxis);
			return operation;
		}
	}
}
