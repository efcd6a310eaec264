/*
 * Collects a DWG block's figures and tagged field definitions into a BlockDefinition rather than a
 * drafting session, so the base is built with a null session. Each primitive it creates carries
 * header properties with layer id 0 and no block-instance properties.
 */
namespace com.renvonix.dwg
{
	using BlockDefinition = com.renvonix.engineering.server.BlockDefinition;
	using EntityHeaderProperties = com.renvonix.engineering.EntityHeaderProperties;
	using BlockPrimitive = com.renvonix.engineering.server.BlockPrimitive;
	using TaggedFieldDefinition = com.renvonix.engineering.server.TaggedFieldDefinition;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using Array = com.fenvovio.jgl.Array;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using Sequence = com.fenvovio.jgl.Sequence;
	using IDwgEntityIterator = DWGUTILSLib.IDwgEntityIterator;
	using IDWGPlaceHolder = DWGUTILSLib.IDWGPlaceHolder;
	using DWGPlaceHolder = DWGUTILSLib.DWGPlaceHolder;

	/**
	A <code> DwgTemplateSpace </code> object represents a template object generated from an AutoCAD block.
	*/
	public class DwgTemplateSpace : DwgSpace
	{
		private BlockDefinition blockDefinition;

		public DwgTemplateSpace(DwgDrawing dwgDrawing, IDWGPlaceHolder spaceBlockID, BlockDefinition blockDefinition) : base(dwgDrawing, spaceBlockID, null)
		{
			this.blockDefinition = blockDefinition;
		}

		public virtual void addFigure(FigureUV figure)
		{
			blockDefinition.addDisplayPrimitive(new BlockPrimitive(figure, new EntityHeaderProperties(0, null)));
		}

		/// <summary>
		/// Walks the block's entities through the inherited processEntityIterator, without the
		/// progress scopes that the base displayEntities opens.
		/// </summary>
		public virtual void displayEntities(bool connectDisjointEntities)
		{
			IDwgEntityIterator iterator = getDatabase().startEntityGet((DWGPlaceHolder)getSpaceBlockID());
			processEntityIterator(iterator);
		}

		/// <summary>
		/// Unpacks arrays recursively until the iterator reaches its end, flattening nested arrays
		/// into the definition. Tagged field definitions are added to the definition unchanged.
		/// </summary>
		private void addEntitytoBlockDefinition(object entity)
		{
			if (entity is FigureUV)
			{
				BlockPrimitive primitive = new BlockPrimitive((FigureUV) entity, new EntityHeaderProperties(0, null));
				blockDefinition.addDisplayPrimitive(primitive);
			}
			if (entity is Array)
			{
				Sequence sequence = (Sequence) entity;
				ForwardIterator pIterator = sequence.start();
				while (!pIterator.atEnd())
				{
					addEntitytoBlockDefinition(pIterator.nextElement());
				}
			}
			if (entity is TaggedFieldDefinition)
			{
				blockDefinition.addTaggedFieldDefinition((TaggedFieldDefinition) entity);
			}
		}
	}
}
