/*
 * Handles the construction step for ThreePointPlaneConstraintOperation entities.
 * MateOperationSponsorV5_1 reads the flags and target proxies, and InterDesignOperationSponsorV5_1
 * reads the inclusions and slave GUID before calling here. The result is created in the workspace
 * the DesignWorkspace sponsor is currently importing, and the base class then attaches the master
 * GUID path and dependant GUID to it.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.utils;
using com.renvonix.rose;
using com.renvonix.design.server;
using com.renvonix.design.ops;

namespace com.renvonix.design.rose.v5_1
{
	public sealed class ThreePointPlaneConstraintOperationSponsorV5_1 : com.renvonix.design.rose.v5_1.InterDesignOperationSponsorV5_1
	{
		public ThreePointPlaneConstraintOperationSponsorV5_1(com.renvonix.rose.STEPConverter converter):
			base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.ThreePointPlaneConstraintOperation)), "ThreePointPlaneConstraintOperation")
		{
		}
		[JavaFlags(4)]
		override public com.renvonix.design.ops.InterDesignOperation newImportInterDesignOperation(com.renvonix.rose.RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, com.renvonix.design.ops.OperationTargetProxy firstProxy, com.renvonix.design.ops.OperationTargetProxy secondProxy, com.renvonix.design.server.DesignInclusion firstInclusion, com.renvonix.design.server.DesignInclusion secondInclusion, com.renvonix.utils.Guid currentSlaveGuid)
		{
			com.renvonix.design.rose.DesignWorkspaceSponsor workspaceSponsor = (com.renvonix.design.rose.DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace");
			
			// Construction receives preferAxis, and setPreferTargetAxis applies that same value
			// again immediately afterwards.
			com.renvonix.design.ops.ThreePointPlaneConstraintOperation result = new com.renvonix.design.ops.ThreePointPlaneConstraintOperation(workspaceSponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, firstInclusion, secondInclusion, aligned, oriented, unspecified, preferAxis, currentSlaveGuid);
			
			result.setPreferTargetAxis(preferAxis);
			return result;
		} //newImportInterDesignOperation
	} //ThreePointPlaneConstraintOperationSponsorV5_1
}
