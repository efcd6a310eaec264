/*
 * Adds the mate distance and the "createdBeforeV11" flag to the data the base mate sponsor writes.
 * On import, the factory method receives the values the base already parsed and builds a
 * DistanceMateOperation in the workspace currently being imported.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.parametrics.server;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	public sealed class DistanceMateOperationSponsor : DesignMateOperationSponsor
	{
		public DistanceMateOperationSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DistanceMateOperation)), "DistanceMateOperation")
		{
		}

		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			base.exportObject(entity, source);
			DistanceMateOperation op = (DistanceMateOperation) source;
			entity.putObject(getExportObject(op.getDistance()), "distance");
			// The flag is stored so that import passes the same value back to the operation's
			// constructor.
			entity.putBoolean(op.getCreatedBeforeV11(), "createdBeforeV11");
		}
		
		/// <summary>
		/// The mate type, the alignment flags and the two target proxies arrive from the caller.
		/// Only the distance and the flag are read here.
		/// </summary>
		public override DesignMateOperation newImportDesignMateOperation(com.renvonix.rose.RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy)
		{
			DoubleParameter distance = (DoubleParameter) getImportObject(entity.getObject("distance"));
			DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			bool createdBeforeV11 = entity.getBoolean("createdBeforeV11");
			com.renvonix.design.ops.DistanceMateOperation result = new DistanceMateOperation(sponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, distance, aligned, oriented, unspecified, preferAxis, createdBeforeV11);
			return result;
		}
	}
}
