/*
 * Models a block insert as a nested DwgSpace that keeps the space it was inserted into.
 * setupBlockInstance builds a BlockInstance from this space's session definition, placement, scale
 * and rotation. It takes the instance transform as viewport transform and the parent's unit
 * factor, then registers the instance with the parent session's definition. importAsBlockInstance
 * does this and then displays the entities. postProcess and getBlockInstanceHeaderProperties need
 * the instance to be set first.
 */
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using DWGUTILSLib;
using com.renvonix.utils;

namespace com.renvonix.dwg
{
	public class DwgInsert : DwgSpace
	{
		
		private bool attributeFollows;
		private DwgSpace parentSpace;
		private BlockInstance instance;
		/// <summary>
		/// Shared by all inserts: postProcess sets it to the current instance when an attribute
		/// definition arrives and attributes follow, and clears it otherwise.
		/// </summary>
		private static BlockInstance previousInstance;


		public DwgInsert(DwgDrawing dwgDrawing, IDWGPlaceHolder spaceBlockID, IDwgDraftingSession draftingSession, DwgSpace parentSpace, int accessedBy) : base(dwgDrawing, spaceBlockID, draftingSession)
		{
			this.parentSpace = parentSpace;
		}

		public static BlockInstance getPreviousInstance()
		{
			BlockInstance instance;
			instance = previousInstance;
			return instance;
		}

		public virtual BlockInstance getBlockInstance()
		{
			BlockInstance instance;
			instance = this.instance;
			return instance;
		}

		public virtual DwgSpace getParentSpace()
		{
			DwgSpace parentSpace;
			parentSpace = this.parentSpace;
			return parentSpace;
		}

		public virtual void hasAttributeFollow(bool flag)
		{
			this.attributeFollows = flag;
		}

		public override EntityHeaderProperties getBlockInstanceHeaderProperties()
		{
			EntityHeaderProperties headerProperties;
			headerProperties = this.instance.getHeaderProperties();
			return headerProperties;
		}

		public virtual void setupBlockInstance(EntityHeaderProperties headerProperties, PointUV basePoint, double xScale, double yScale, AngleUV rotationAngle, TransformUV instanceTransform)
		{
			IDwgDraftingSession draftingSession;
			BlockInstance blockInstance1;
			BlockDefinition definition1;
			draftingSession = this.getDraftingSession();
			// The instance refers to this insert's own block definition, but it is listed among
			// the instances of the parent's definition below.
			blockInstance1 = new BlockInstance(draftingSession.getDefinition(), basePoint, xScale, yScale, rotationAngle, headerProperties);
			this.setBlockInstance(blockInstance1);
			this.setViewportTransform(instanceTransform);
			// Geometry inside the block is converted with the parent space's unit factor.
			this.setConversionFactor(this.getParentSpace().getUnitConversionFactor());
			definition1 = this.getParentSpace().getDraftingSession().getDefinition();
			definition1.addInstance(blockInstance1);
		}

		public virtual void importAsBlockInstance(EntityHeaderProperties headerProperties, PointUV basePoint, double xScale, double yScale, AngleUV rotationAngle, TransformUV instanceTransform)
		{
			this.setupBlockInstance(headerProperties, basePoint, xScale, yScale, rotationAngle, instanceTransform);
			this.displayEntities();
		}

		public virtual void setBlockInstance(BlockInstance instance)
		{
			this.instance = instance;
		}

		public override void postProcess(object entity)
		{
			if (entity is DwgAttributeDefinition)
			{
				if (this.attributeFollows)
				{
					previousInstance = this.instance;
					return;
				}
				previousInstance = null;
				return;
			}
			if (entity is TaggedFieldDefinition)
			{
				TaggedFieldDefinition taggedFieldDefinition = (TaggedFieldDefinition)entity;
				TaggedFieldInstance taggedFieldInstance = new TaggedFieldInstance();
				taggedFieldInstance.setTag(taggedFieldDefinition.getTag());
				taggedFieldInstance.setValue(taggedFieldDefinition.getRenderedText());
				// Each tagged field definition adds one tagged field instance, holding its tag and
				// rendered text, to the current block instance; other entity types are ignored.
				this.instance.addTaggedFieldInstance(taggedFieldInstance);
			}
		}
	}
}
