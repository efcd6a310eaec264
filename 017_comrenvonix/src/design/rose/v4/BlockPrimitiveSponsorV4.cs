/*
 * Imports v4 block primitives through makeObject and doForceAssociation, because importObject
 * refuses with an exception. makeObject builds the primitive from its figure, header properties,
 * optional source, ID and helper flag. doForceAssociation later attaches reference figures to an
 * existing primitive. Export writes nothing.
 */
namespace com.renvonix.design.rose.v4
{
	public sealed class BlockPrimitiveSponsorV4 : com.renvonix.rose.ConversionSponsor {
		public BlockPrimitiveSponsorV4(com.renvonix.rose.STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.server.BlockPrimitive)), "BlockPrimitive") {
		}

		public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
		}

		public override object importObject(com.renvonix.rose.RoseObject entity) {
			throw new com.renvonix.rose.RoseException("BlockPrimitive-v4 was not imported", false);
		}

		public override void doForceAssociation(com.renvonix.rose.RoseObject entity, object target) {
			com.renvonix.engineering.server.BlockPrimitive blockPrim = (com.renvonix.engineering.server.BlockPrimitive) target;
			// The referenceFigures aggregate must be present, because its count is read without a
			// null check. Entries that import as null are skipped.
			com.renvonix.rose.RoseAggregate aggregate = entity.getAggregate("referenceFigures");
			int aggregateCount = aggregate.getCount();
			for (int i = 0; i < aggregateCount; i++) {
				com.renvonix.constraint.server.ReferenceFigureUV refFigure = (com.renvonix.constraint.server.ReferenceFigureUV) getImportObject(aggregate.getObject(i));
				if (refFigure != null) {
					blockPrim.addReferenceFigure(refFigure);
				}
			}
		}

		public override object makeObject(com.renvonix.rose.RoseObject entity) {
			com.renvonix.geometry.FigureUV figure = (com.renvonix.geometry.FigureUV) getImportObject(entity.getObject("figure"));
			com.renvonix.engineering.EntityHeaderProperties headerProps = new com.renvonix.engineering.EntityHeaderProperties(entity.getInteger("lineStyleId"), null);
			com.renvonix.engineering.server.BlockPrimitive newEnt = new com.renvonix.engineering.server.BlockPrimitive(figure, headerProps);

			// A missing source entity gives a null source instead of an import call on null.
			com.renvonix.rose.RoseObject source = entity.getObject("source");
			object sourceObj = source == null ? null : getImportObject(source);
			newEnt.setSource(sourceObj);
			newEnt.setID(entity.getInteger("id"));
			// A second header properties object is built from the same lineStyleId and replaces
			// the one passed to the constructor.
			newEnt.setHeaderProperties(new com.renvonix.engineering.EntityHeaderProperties(entity.getInteger("lineStyleId"), null));
			newEnt.setIsHelper(entity.getBoolean("isHelper"));

			return newEnt;
		}
	}
}
