/*
 * Extends the draft record with aggregates of edge and face proxies and a direction plane. The
 * angle is written by the base class and read back here directly, because this override replaces
 * the base factory instead of calling it.
 */
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
	public sealed class EdgeDraftOperationSponsor : DraftOperationSponsor
	{
		public EdgeDraftOperationSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(EdgeBasedDraftOperation)), "EdgeBasedDraftOperation")
		{
		}
		
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			base.exportObject(entity, source);
			EdgeBasedDraftOperation op = (EdgeBasedDraftOperation) source;
			// Both aggregates are typed "OperationTargetProxy", and import reads them back into
			// separate sequences by attribute name.
			entity.putAggregate(newExportAggregate("OperationTargetProxy", op.getEdgeProxies()), "edgeProxies");
			entity.putAggregate(newExportAggregate("OperationTargetProxy", op.getFaceProxies()), "faceProxies");
			// The plane is stored under the attribute name "PlaneXYZ", which the import below must
			// use as well.
			entity.putObject(getExportObject(op.getDirectionPlane()), "PlaneXYZ");
		}
		
		public override TopologyOperation newImportTopologyOperation(com.renvonix.rose.RoseObject entity)
		{
			// Fresh empty sequences are passed to getImportAggregate, which fills them from the
			// stored aggregates.
			Sequence edgeProxies = new Array();
			Sequence faceProxies = new Array();
			getImportAggregate(entity.getAggregate("edgeProxies"), edgeProxies);
			getImportAggregate(entity.getAggregate("faceProxies"), faceProxies);
			PlaneXYZ plane = (PlaneXYZ) getImportObject(entity.getObject("PlaneXYZ"));
			AngleParameter angle = (AngleParameter) getImportObject(entity.getObject("draftAngle"));
			DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			return new EdgeBasedDraftOperation(sponsor.getCurrentImportWorkspace(), edgeProxies, faceProxies, plane, angle);
		}
	}
}
