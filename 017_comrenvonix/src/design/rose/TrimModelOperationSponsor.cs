/*
 * Converts a TrimModelOperation to and from a STEP entity. Export first writes the common
 * operation data through the base sponsor, then adds the surface body proxy and the reversed flag.
 * Import reads those two values back and builds the operation in the workspace currently being
 * imported.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	public sealed class TrimModelOperationSponsor : TopologyOperationSponsor
	{
		public TrimModelOperationSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(TrimModelOperation)), "TrimModelOperation")
		{
		}

		public override void exportObject(RoseObject entity, object source)
		{
			// Common DesignOperation data is written before the trim-specific attributes.
			base.exportObject(entity, source);

			TrimModelOperation op = (TrimModelOperation)source;

			OperationTargetProxy surfaceBodyProxy = op.getSurfaceProxy();
			entity.putObject(getExportObject(surfaceBodyProxy), "surfaceBodyProxy");

			// isReversed is read back by the same key on import and passed to the constructor
			// after the proxy.
			entity.putBoolean(op.isReversed(), "isReversed");
		}

		public override TopologyOperation newImportTopologyOperation(RoseObject entity)
		{
			DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			// The DesignWorkspace sponsor must have a current import workspace at this point.
			DesignWorkspace ws = workspaceSponsor.getCurrentImportWorkspace();

			// The proxy stored under surfaceBodyProxy must import as an OperationTargetProxy, or
			// the cast throws InvalidCastException.
			OperationTargetProxy surfaceBodyProxy = (OperationTargetProxy)getImportObject(entity.getObject("surfaceBodyProxy"));
			bool isReversed = entity.getBoolean("isReversed");

			TopologyOperation op = new TrimModelOperation(ws, surfaceBodyProxy, isReversed);
			
			return op;
		}
	}
}
