/*
 * Builds an offset-plane constraint operation during import from values that the inter-design
 * operation sponsor base has already decoded and passed in. The operation is placed in the
 * workspace that the "DesignWorkspace" sponsor reports as currently being imported.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.parametrics.server;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
	[JavaFlags(32)]
	public sealed class OffsetPlaneConstraintOperationSponsor:InterDesignOperationSponsor
	{
		[JavaFlags(0)]
		public OffsetPlaneConstraintOperationSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.OffsetPlaneConstraintOperation)), "OffsetPlaneConstraintOperation")
		{
		}
		
		[JavaFlags(4)]
		public override com.renvonix.design.ops.InterDesignOperation newImportInterDesignOperation(RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy, DesignInclusion firstInclusion, DesignInclusion secondInclusion, com.renvonix.utils.Guid currentSlaveGuid)
		{
			DesignWorkspaceSponsor wsSponsor = (DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace");
			OffsetPlaneConstraintOperation newOp = new OffsetPlaneConstraintOperation(wsSponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, firstInclusion, secondInclusion, aligned, oriented, unspecified, preferAxis, currentSlaveGuid);
			// preferAxis goes into the constructor and is also applied through
			// setPreferTargetAxis, so the returned operation has the flag set through the setter
			// whatever the constructor does with it.
			newOp.setPreferTargetAxis(preferAxis);
			return newOp;
		}
	}
}
