/*
 * Converts FigurePrimitiveXYZ objects to and from RoseObject entities for the STEP converter.
 * exportObject writes the reference figures, the full figure, an optional source, the id, the
 * header properties and the helper flag into named attributes. Import is split across methods.
 * importObject refuses direct import by throwing. makeObject builds the primitive from the figure
 * and header properties and restores the source, id and helper flag. doForceAssociation attaches
 * the primary and secondary reference figures to a FigurePrimitiveXYZ target. Attribute names must
 * match between the export and import sides.
 */
using com.renvonix.constraint;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.design.server.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using java.lang;

namespace com.renvonix.design.rose
{
	public sealed class FigurePrimitiveXYZSponsor : ConversionSponsor
	{
		[JavaFlags(0)]
		public FigurePrimitiveXYZSponsor(STEPConverter converter) : base(converter, Class.FromType(typeof(FigurePrimitiveXYZ)), "FigurePrimitiveXYZ")
		{
		}

		[JavaFlags(4)]
		public override void exportObject(RoseObject entity, object source)
		{
			FigurePrimitiveXYZ primitiveXYZ = (FigurePrimitiveXYZ)source;
			entity.putObject(getExportObject(primitiveXYZ.getPrimaryReferenceFigureLocal()), "primaryReferenceFigure");
			entity.putAggregate(newExportAggregate("ReferenceFigureXYZ", primitiveXYZ.getSecondaryReferenceFigures()), "secondaryReferenceFigures");
			entity.putObject(getExportObject(primitiveXYZ.getFullFigure()), "figure");
			// The source is wrapped in a FigurePrimitiveXYZSource entity that acts as a union; the
			// member name set here is the one makeObject later reads back through getAttribute.
			object sourceObject = primitiveXYZ.getSource();
			if (null != sourceObject)
			{
				RoseObject roseObject = this.getConverter().getRoseDesign().newInstance("FigurePrimitiveXYZSource", null);
				// An OperationTargetProxy always goes under the fixed member name, while a
				// ReferenceGeometryProducer supplies its own member name; a source of any other
				// type still produces a source entity, but with no member set.
				if (sourceObject is OperationTargetProxy)
				{
					roseObject.putUnionObject(this.getExportObject(sourceObject), "_OperationTargetProxy");
				}
				else if (sourceObject is ReferenceGeometryProducer)
				{
					roseObject.putUnionObject(this.getExportObject(sourceObject), ((ReferenceGeometryProducer)sourceObject).getAttributeName());
				}
				entity.putObject(roseObject, "source");
			}
			entity.putInteger(primitiveXYZ.getID(), "id");
			entity.putObject(getExportObject(primitiveXYZ.getHeaderProperties()), "headerProperties");
			entity.putBoolean(primitiveXYZ.isHelper(), "isHelper");
		}

		[JavaFlags(4)]
		public override object importObject(RoseObject entity)
		{
			throw new RoseException("SERVER_BLOCKPRIMI_WAS_NOT", true);
		}

		[JavaFlags(4)]
		public override void doForceAssociation(RoseObject entity, object target)
		{
			FigurePrimitiveXYZ primitiveXYZ = (FigurePrimitiveXYZ)target;
			// The primary figure is cast and set as imported, while secondary figures that import
			// as null are skipped in the loop below.
			object primaryReferenceFigure = getImportObject(entity.getObject("primaryReferenceFigure"));
			primitiveXYZ.setPrimaryReferenceFigure((IReferenceFigureXYZ)primaryReferenceFigure);
			RoseAggregate aggregate = entity.getAggregate("secondaryReferenceFigures");
			int count = aggregate.getCount();
			for (int index = 0; index < count; ++index)
			{
				object referenceFigure = this.getImportObject(aggregate.getObject(index));
				if (null != referenceFigure)
				{
					primitiveXYZ.addSecondaryReferenceFigure((IReferenceFigureXYZ)referenceFigure);
				}
			}
		}

		[JavaFlags(4)]
		public override object makeObject(RoseObject entity)
		{
			object figure = this.getImportObject(entity.getObject("figure"));
			object headerProperties = this.getImportObject(entity.getObject("headerProperties"));
			FigurePrimitiveXYZ primitiveXYZ = new FigurePrimitiveXYZ((FigureXYZ)figure, (EntityHeaderProperties)headerProperties);
			object importedSource = null;
			RoseObject sourceEntity = entity.getObject("source");
			if (null != sourceEntity)
			{
				// getAttribute reports which union member the export set, for example
				// _OperationTargetProxy, so that same name is used to fetch the stored object.
				string attribute = sourceEntity.getAttribute();
				RoseObject target = sourceEntity.getObject(attribute);
				importedSource = this.getImportObject(target);
			}
			// Runs whether or not a source entity was found, so an entity without one leaves the
			// source null.
			primitiveXYZ.setSource(importedSource);
			primitiveXYZ.setID(entity.getInteger("id"));
			primitiveXYZ.setIsHelper(entity.getBoolean("isHelper"));
			return primitiveXYZ;
		}
	}
}
