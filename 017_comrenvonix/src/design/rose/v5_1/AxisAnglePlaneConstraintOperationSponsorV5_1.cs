/*
 * Builds an axis-angle plane constraint during import. The base inter-design sponsor supplies the
 * decoded type, flags, target proxies, inclusions and slave guid. This class only picks the
 * concrete operation and the workspace it belongs to.
 */
using System;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;
using com.renvonix.utils;
namespace com.renvonix.design.rose.v5_1
{
	
	public sealed class AxisAnglePlaneConstraintOperationSponsorV5_1 : InterDesignOperationSponsorV5_1
	{
		public AxisAnglePlaneConstraintOperationSponsorV5_1(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.AxisAnglePlaneConstraintOperation)), "AxisAnglePlaneConstraintOperation")
		{
		}
		
		public override InterDesignOperation newImportInterDesignOperation(RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy, DesignInclusion firstInclusion, DesignInclusion secondInclusion, com.renvonix.utils.Guid currentSlaveGuid)
		{
            // The operation is bound to the workspace that the DesignWorkspace sponsor reports as
            // currently being imported.
            DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            AxisAnglePlaneConstraintOperation operation = new AxisAnglePlaneConstraintOperation(designWorkspaceSponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, firstInclusion, secondInclusion, aligned, oriented, unspecified, preferAxis, currentSlaveGuid);
			// preferAxis is set again here after already being passed to the constructor.
			operation.setPreferTargetAxis(preferAxis);
			return operation;
		}
	}
}
