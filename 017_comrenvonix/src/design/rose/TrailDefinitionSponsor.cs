/*
 * Converts a TrailDefinition to and from a STEP entity as a visibility flag plus an ordered list
 * of TrailSegment entities. Import rebuilds the definition, converts each segment through its own
 * sponsor lookup, links the segment back to the definition and appends it in stored order.
 */
using com.renvonix.design.server;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	public class TrailDefinitionSponsor : ConversionSponsor
	{
		public TrailDefinitionSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(TrailDefinition)), "TrailDefinition")
		{
		}

		public override void exportObject(RoseObject entity, object source)
		{
			TrailDefinition traildef = (TrailDefinition)source;

			// Only the local visibility is stored, so the imported definition gets that local
			// value through setVisible.
			entity.putBoolean(traildef.getLocalIsVisible(), "isVisible");
			entity.putAggregate(newExportAggregate("TrailSegment", traildef.getSegments()), "segmentList");
		}

		public override object importObject(RoseObject entity)
		{
			bool isVisible = entity.getBoolean("isVisible");
			RoseAggregate aggr = entity.getAggregate("segmentList");

			// create the trail definition
			TrailDefinition traildef = new TrailDefinition();
			traildef.setVisible(isVisible);

			// iterate the aggregate and add the segments
			int total = aggr.getCount();
			for (int i = 0; i < total; ++i)
			{
				// Each element must import as a TrailSegment, or the cast throws
				// InvalidCastException.
				TrailSegment segment = (TrailSegment)getImportObject(aggr.getObject(i));
				// The parent link is set before the segment is added, so the segment already
				// refers to its definition when it is added.
				segment.setParent(traildef);
				traildef.addSegment(segment);
			}
			
			return traildef;
		}
	}
}
