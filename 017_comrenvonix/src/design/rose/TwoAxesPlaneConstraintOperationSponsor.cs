/*
 * Imports a two-axes plane constraint operation. The base sponsor passes in the already-decoded
 * mate flags, target proxies, inclusions and slave guid. This sponsor then builds the operation
 * inside the workspace currently being imported.
 */
namespace com.renvonix.design.rose
{
	using System;
	using com.ms.vjsharp.cor;

	using java.lang;

	using Array = com.fenvovio.jgl.Array;

	using com.renvonix.design.ops;
	using com.renvonix.design.server;
	using com.renvonix.rose;
	using com.renvonix.utils;


	public sealed class TwoAxesPlaneConstraintOperationSponsor : InterDesignOperationSponsor
	{
		[JavaFlags(0)]
		public TwoAxesPlaneConstraintOperationSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.TwoAxesPlaneConstraintOperation)), "TwoAxesPlaneConstraintOperation")
		{
		}

		[JavaFlags(0x4)]
		public override com.renvonix.design.ops.InterDesignOperation newImportInterDesignOperation(com.renvonix.rose.RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, com.renvonix.design.ops.OperationTargetProxy firstProxy, com.renvonix.design.ops.OperationTargetProxy secondProxy, com.renvonix.design.server.DesignInclusion firstInclusion, com.renvonix.design.server.DesignInclusion secondInclusion, com.renvonix.utils.Guid currentSlaveGuid)
		{
			// The workspace comes from the DesignWorkspace sponsor, so that sponsor must already
			// hold a current import workspace when this runs.
			DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			TwoAxesPlaneConstraintOperation op = new TwoAxesPlaneConstraintOperation(sponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, firstInclusion, secondInclusion, aligned, oriented, unspecified, preferAxis, currentSlaveGuid);
			// preferAxis is passed to the constructor and is also set again here through
			// setPreferTargetAxis.
			op.setPreferTargetAxis(preferAxis);
			return op;
		}
	}
}
