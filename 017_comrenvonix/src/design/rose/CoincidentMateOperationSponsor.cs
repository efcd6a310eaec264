/*
 * Creates CoincidentMateOperation objects during STEP import. The base class supplies the
 * already-read mate type, flags and target proxies, and this sponsor builds the operation in the
 * current import workspace.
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
	
	public sealed class CoincidentMateOperationSponsor:DesignMateOperationSponsor
	{
		[JavaFlags(0)]
		public CoincidentMateOperationSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(CoincidentMateOperation)), "CoincidentMateOperation")
		{
		}
		
		/// <summary>
		/// Takes the type, the alignment and orientation flags, and both proxies as prepared by
		/// DesignMateOperationSponsor. No entity attributes are read here.
		/// </summary>
		[JavaFlags(0x4)]
		public override DesignMateOperation newImportDesignMateOperation(RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy)
		{
			DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			CoincidentMateOperation result = new CoincidentMateOperation(workspaceSponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, aligned, oriented, unspecified, preferAxis);
			// preferAxis goes to the constructor and is also applied through setPreferTargetAxis
			// after construction.
			result.setPreferTargetAxis(preferAxis);
			return result;
		}
	}
}
