/*
 * Creates CoincidentPlaneConstraintOperation objects during STEP import. The base class
 * InterDesignOperationSponsor supplies the mate type, flags, target proxies, both design
 * inclusions and the current slave Guid. This sponsor passes them all to the constructor in the
 * current import workspace of the DesignWorkspace sponsor.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.constraint;
using com.renvonix.parametrics.server;
using com.renvonix.utils;
using com.renvonix.geometry;
namespace com.renvonix.design.rose
{
	
	public sealed class CoincidentPlaneConstraintOperationSponsor:InterDesignOperationSponsor
	{
		[JavaFlags(0)]
		public CoincidentPlaneConstraintOperationSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(CoincidentPlaneConstraintOperation)), "CoincidentPlaneConstraintOperation")
		{
		}
		
		/// <summary>
		/// Reads nothing from the entity itself. All data arrives as arguments that
		/// InterDesignOperationSponsor has already read.
		/// </summary>
		[JavaFlags(0x4)]
		public override InterDesignOperation newImportInterDesignOperation(RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy, DesignInclusion firstInclusion, DesignInclusion secondInclusion, Guid currentSlaveGuid)
		{
			DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			CoincidentPlaneConstraintOperation result = new CoincidentPlaneConstraintOperation(workspaceSponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, firstInclusion, secondInclusion, aligned, oriented, unspecified, preferAxis, currentSlaveGuid);
			// After construction, preferAxis is applied a second time through setPreferTargetAxis,
			// matching CoincidentMateOperationSponsor.
			result.setPreferTargetAxis(preferAxis);
			return result;
		}
	}
}
