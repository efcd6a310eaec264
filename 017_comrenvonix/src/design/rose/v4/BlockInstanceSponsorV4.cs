/*
 * Converts block instances to and from v4 STEP entities field by field, and export and import use
 * the same attribute names. On import the instance is built first, so that each tagged field
 * instance read afterwards can be pointed back at it.
 */
using com.renvonix.rose;

namespace com.renvonix.design.rose.v4
{
	public sealed class BlockInstanceSponsorV4 : com.renvonix.rose.ConversionSponsor {
		public BlockInstanceSponsorV4(com.renvonix.rose.STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.server.BlockInstance)), "BlockInstance") {
		}

		public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
			com.renvonix.engineering.server.BlockInstance ent = (com.renvonix.engineering.server.BlockInstance) source;

			entity.putObject(getExportObject(ent.getPositionPoint()), "positionPoint");
			entity.putObject(getExportObject(ent.getDefinition()), "definition");
			entity.putAggregate(newExportAggregate("TaggedFieldInstance", ent.getTaggedFieldInstances()), "taggedFieldInstances");
			entity.putDouble(ent.getxScale(), "xScale");
			entity.putDouble(ent.getyScale(), "yScale");
			// The layer ID from the header properties is written under the attribute name
			// lineStyleId, and import reads it back from that same name.
			entity.putInteger(ent.getHeaderProperties().getLayerID(), "lineStyleId");
			entity.putObject(getExportObject(ent.getRotationAngle()), "rotationAngle");
		}

		public override object importObject(com.renvonix.rose.RoseObject entity) {
			com.renvonix.geometry.PointUV v4_position = (com.renvonix.geometry.PointUV) getImportObject(entity.getObject("positionPoint"));
			com.renvonix.engineering.server.BlockDefinition v4_definition = (com.renvonix.engineering.server.BlockDefinition) getImportObject(entity.getObject("definition"));
			double v4_xScale = entity.getDouble("xScale");
			double v4_yScale = entity.getDouble("yScale");
			com.renvonix.geometry.AngleUV v4_roatationAngle = (com.renvonix.geometry.AngleUV) getImportObject(entity.getObject("rotationAngle"));
			int v4_lineStyleID = entity.getInteger("lineStyleId");
			// Header properties are rebuilt from the stored layer ID alone, with null as the
			// second value.
			com.renvonix.engineering.EntityHeaderProperties v4_headerProps = new com.renvonix.engineering.EntityHeaderProperties(v4_lineStyleID, null);

			com.renvonix.engineering.server.BlockInstance entityObject = new com.renvonix.engineering.server.BlockInstance(v4_definition, v4_position, v4_xScale, v4_yScale, v4_roatationAngle, v4_headerProps);

			// The same header properties object built for the instance is also handed to the block
			// definition as its component header properties.
			v4_definition.setComponentHeaderProperties(v4_headerProps);

			RoseAggregate aggregate = entity.getAggregate("taggedFieldInstances");
			// Tagged field instances are optional, and without the aggregate
			// setTaggedFieldInstances is not called. Each imported field is linked back to this
			// instance and collected in aggregate order.
			if (aggregate != null) {
				com.fenvovio.jgl.Sequence taggedFields = new com.fenvovio.jgl.Array();
				for (int i = 0; i < aggregate.getCount(); i++) {
					com.renvonix.engineering.TaggedFieldInstance field = (com.renvonix.engineering.TaggedFieldInstance) getImportObject(aggregate.getObject(i));
					field.setBlockInstance(entityObject);
					taggedFields.add(field);
				}
				entityObject.setTaggedFieldInstances(taggedFields);
			}

			return entityObject;
		}
	}
}
