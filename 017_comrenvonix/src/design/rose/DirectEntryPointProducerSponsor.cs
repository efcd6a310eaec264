/*
 * Writes a point defined by typed coordinates as three DoubleParameters named "x", "y" and "z". On
 * import it rebuilds the producer and attaches it to the workspace that the design workspace
 * sponsor is currently importing.
 */
using com.renvonix.design.server;
using com.renvonix.parametrics.server;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	public class DirectEntryPointProducerSponsor : ReferenceGeometryProducerSponsor
	{
		public DirectEntryPointProducerSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DirectEntryPointProducer)), "DirectEntryPointProducer")
		{
		}
		
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			DirectEntryPointProducer producer = (DirectEntryPointProducer) source;
			// The cast and the indexes expect getCoordinates to return a DoubleParameter array
			// with at least three entries, ordered x, y, z.
			DoubleParameter[] coordinates = (DoubleParameter[]) producer.getCoordinates();
			entity.putObject(getExportObject(coordinates[0]), "x");
			entity.putObject(getExportObject(coordinates[1]), "y");
			entity.putObject(getExportObject(coordinates[2]), "z");
		}
		
		public sealed override object importObject(com.renvonix.rose.RoseObject entity)
		{
			DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			DesignWorkspace workspace = sponsor.getCurrentImportWorkspace();
			DoubleParameter[] coordinates = new DoubleParameter[]{(DoubleParameter) getImportObject(entity.getObject("x")), (DoubleParameter) getImportObject(entity.getObject("y")), (DoubleParameter) getImportObject(entity.getObject("z"))};
			DirectEntryPointProducer producer = new DirectEntryPointProducer(coordinates);
			// The producer is tied to the workspace being imported, taken from the sponsor
			// registered as "DesignWorkspace".
			producer.setWorkspace(workspace);
			return producer;
		}
	}
}
