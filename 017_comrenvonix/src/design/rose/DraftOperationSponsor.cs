/*
 * Adds a draft angle parameter, under "draftAngle", to the topology operation record. On import it
 * creates a DraftOperation in the current import workspace of the "DesignWorkspace" sponsor.
 * Subclasses can override both steps and reuse the angle attribute.
 */
using com.renvonix.design.ops;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	public abstract class DraftOperationSponsor : TopologyOperationSponsor
	{
		public DraftOperationSponsor(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, string entityName) : base(converter, sponsorClass, entityName)
		{
		}

		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			base.exportObject(entity, source);
			// The source is cast to DraftOperation, so every subclass's source must be one.
			IAngleParameter angle = ((DraftOperation) source).getAngleParameter();
			entity.putObject(getExportObject(angle), "draftAngle");
		}
		
		public override TopologyOperation newImportTopologyOperation(com.renvonix.rose.RoseObject entity)
		{
			AngleParameter angle = (AngleParameter) getImportObject(entity.getObject("draftAngle"));
			DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			return new DraftOperation(sponsor.getCurrentImportWorkspace(), angle);
		}
	}
}
