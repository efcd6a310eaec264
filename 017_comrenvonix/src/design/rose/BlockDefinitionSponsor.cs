/*
 * Converts a BlockDefinition to and from a Rose entity. Export writes the name, seven typed
 * aggregates (primitives, hatches, dimensions, instances, tagged field definitions) and four
 * reference objects the definition owns. Import runs fillBlockDefinition either on the block owned
 * by a newly created BlockWorkspace, through importObject, or on an existing definition passed to
 * doForceAssociation. Filling first binds the four reference objects, then loads each aggregate,
 * and evaluates the constraint context last.
 */
using System;
using com.renvonix.engineering.server;
using com.renvonix.rose;
using com.renvonix.design.server;
using com.fenvovio.jgl;
using com.renvonix.engineering;

namespace com.renvonix.design.rose
{
	public sealed class BlockDefinitionSponsor : ConversionSponsor
	{

		public BlockDefinitionSponsor(STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(BlockDefinition)), "BlockDefinition")
		{

		}

		/// <summary>
		/// Fills the given existing definition in place instead of creating a new workspace.
		/// </summary>
		public override void doForceAssociation(RoseObject entity, System.Object definition)
		{
			BlockDefinitionSponsor tmp = this;

			tmp.fillBlockDefinition(entity, (BlockDefinition)definition);
		}

		public sealed override void exportObject(RoseObject entity, System.Object source)
		{
			BlockDefinition castObject = (BlockDefinition)source;

			entity.putString(castObject.getName(), "name");

			entity.putAggregate(newExportAggregate("Hatch", castObject.getHatches()), "hatches");
			entity.putAggregate(newExportAggregate("BlockPrimitive", castObject.getDisplayPrimitives()), "displayPrimitives");
			entity.putAggregate(newExportAggregate("BlockPrimitive", castObject.getGuidePrimitives()), "guidePrimitives");
			// Decorators are taken from getDecoratorPrimitivesLocal. The first argument to
			// newExportAggregate names the element type of each aggregate.
			entity.putAggregate(newExportAggregate("DecoratorPrimitive", castObject.getDecoratorPrimitivesLocal()), "decoratorPrimitives");
			entity.putAggregate(newExportAggregate("BlockDimension", castObject.getDimensions()), "dimensions");
			entity.putAggregate(newExportAggregate("BlockInstance", castObject.getInstances()), "instances");
			entity.putAggregate(newExportAggregate("TaggedFieldDefinition", castObject.getTaggedFieldDefinitions()), "taggedFieldDefinitions");
			entity.putObject(getExportObject(castObject.getSnapReferencePoint()), "snapPoint");
			entity.putObject(getExportObject(castObject.getConstraintContext()), "constraintContext");
			entity.putObject(getExportObject(castObject.getSystemHorizontalReferenceAxis()), "horizontalAxis");
			entity.putObject(getExportObject(castObject.getSystemVerticalReferenceAxis()), "verticalAxis");

		}

		public sealed override System.Object importObject(RoseObject entity)
		{
			BlockDefinitionSponsor tmp = this;

			// Each imported definition gets a new workspace of its own, and the definition filled
			// is the one that workspace owns.
			BlockWorkspace blockworkspace = BlockWorkspace.newBlockWorkspace();
			BlockDefinition definition = blockworkspace.getOwnedBlockLocal();


			tmp.fillBlockDefinition(entity, definition);

			return definition;

		}

		private void fillBlockDefinition(RoseObject entity, BlockDefinition definition)
		{
			definition.setName(entity.getString("name"));

			// The snap point, both reference axes and the constraint context already exist on the
			// definition. The stored entities are therefore paired with those objects rather than
			// imported as new ones.
			forceAssociation(entity.getObject("snapPoint"), definition.getSnapReferencePoint());
			forceAssociation(entity.getObject("horizontalAxis"), definition.getSystemHorizontalReferenceAxis());
			forceAssociation(entity.getObject("verticalAxis"),definition.getSystemVerticalReferenceAxis());
			forceAssociation(entity.getObject("constraintContext"), definition.getConstraintContext());


			RoseAggregate aggreg = entity.getAggregate("displayPrimitives");

			int count = aggreg.getCount();

			for (int i = 0; i < count; i++)
			{
				RoseObject pRoseObject = aggreg.getObject(i);

				BlockPrimitive pPrimitive = (BlockPrimitive)getImportObject(pRoseObject);
				// Parameter-owning primitives get their definition before the figure check, so
				// even a primitive that is then dropped has it set.
				if (pPrimitive is IBlockParameterOwningPrimitive)
				{
					((IBlockParameterOwningPrimitive)pPrimitive).setDefinition(definition);
				}


				// Primitives that import as null or have no figure are skipped rather than added.
				if ((pPrimitive != null) &&(pPrimitive.getFigure() != null))
				{
					definition.addDisplayPrimitive(pPrimitive);
				}
			}

			RoseAggregate hatchAggreg = entity.getAggregate("hatches");

			// A missing hatches aggregate is allowed and leaves the definition with no imported
			// hatches.
			if (hatchAggreg != null)
			{
				count = hatchAggreg.getCount();

				for (int i = 0; i < count; i++)
				{
					RoseObject pRoseObject = hatchAggreg.getObject(i);
					com.renvonix.engineering.Hatch hatch = (com.renvonix.engineering.Hatch)getImportObject(pRoseObject);

					definition.addHatch(hatch);
				}
			}

			RoseAggregate guideAggreg = entity.getAggregate("guidePrimitives");

			count = guideAggreg.getCount();

			for (int i = 0; i < count; i++)
			{
				RoseObject pRoseObject = guideAggreg.getObject(i);
				BlockPrimitive pPrimitive = (BlockPrimitive)getImportObject(pRoseObject);
				if ((pPrimitive != null) && (pPrimitive.getFigure() != null))
				{
					definition.addGuidePrimitive(pPrimitive);
				}
			}

			RoseAggregate decoratorAggreg = entity.getAggregate("decoratorPrimitives");

			if (decoratorAggreg != null)
			{
				count = decoratorAggreg.getCount();

				for (int i = 0; i < count; i++)
				{
					RoseObject pRoseObject = decoratorAggreg.getObject(i);
					DecoratorPrimitive pPrimitive = (DecoratorPrimitive)getImportObject(pRoseObject);
					if ((pPrimitive != null) && (pPrimitive.getFigure() != null))
					{
						definition.addDecoratorPrimitive(pPrimitive);
					}
				}
			}


			// Dimensions are collected into a jgl Array and handed to the definition. Each one is
			// then pointed back at the definition, so both sides reference each other.
			Sequence dims = new com.fenvovio.jgl.Array();
			getImportAggregate(entity.getAggregate("dimensions"), dims);

			definition.setDimensions(dims);
			ForwardIterator overDims = dims.start();

			while (!overDims.atEnd())
			{
				((BlockDimension)overDims.nextElement()).setDefinition(definition);
			}

			Sequence instances = new com.fenvovio.jgl.Array();
			getImportAggregate(entity.getAggregate("instances"), instances);

			definition.setBlockInstances(instances);

			RoseAggregate tagFieldDefinitionsAggreg = entity.getAggregate("taggedFieldDefinitions");
			// Tagged field definitions are optional in the entity. Each one read is added without
			// a null or figure filter.
			if (tagFieldDefinitionsAggreg != null)
			{
				for (int i = 0; i < tagFieldDefinitionsAggreg.getCount(); i++)
				{
					RoseObject pRoseObject = tagFieldDefinitionsAggreg.getObject(i);
					TaggedFieldDefinition pTaggedFieldDefinitions = (TaggedFieldDefinition)getImportObject(pRoseObject);
					definition.addTaggedFieldDefinition(pTaggedFieldDefinitions);
				}
			}
			// Constraints are evaluated last, once every primitive, dimension, instance and tagged
			// field definition is attached.
			definition.getConstraintContext().evaluateAll();
		}
	}

}
