/*
 * Writes one block definition, passed in as a DwgBlockDefinitionWrapper, into a DWG block. On
 * import it shifts the parent space so the block's contents sit relative to the block's insertion
 * point. exportEntity walks the definition in a fixed order: display primitives, decorator
 * primitives, hatches, tagged-field text as MText, nested block instances, then dimensions. Every
 * placed item gets the wrapper's scale and offset. Attributes come either from the caller or from
 * each item's own header properties. A per-instance counter tracks how deeply exportEntity is
 * nested, so only the outermost call writes block dimensions.
 */
using System;

using com.ms.vjsharp.cor;


using DWGUTILSLib;


namespace com.renvonix.dwg
{
	
	public sealed class BlockDefinitionConverter:EntityConverter
	{
		/// <summary>
		/// Number of exportEntity calls currently running on this converter instance. It is raised
		/// on entry, lowered in finally, and compared with 1 to decide whether block dimensions are
		/// exported.
		/// </summary>
		private int recursiveCallLevel;
		
		public BlockDefinitionConverter():base(12, java.lang.Class.FromType(typeof(com.renvonix.dwg.DwgBlockDefinitionWrapper)))
		{
			recursiveCallLevel = 0;
		}
		
		/// <summary>
		/// exportObject must be a DwgBlockDefinitionWrapper, or the cast fails. Primitives take the
		/// caller's layer, line type, color and scale only when layerHandle is non-null. Hatches
		/// ignore all four. Tagged-field text uses the caller's line type, color and scale but its
		/// own layer.
		/// </summary>
		[JavaFlags(17)]
		public sealed override void  exportEntity(IDWGPlaceHolder blockHandle, IDWGPlaceHolder layerHandle, IDWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, System.Object exportObject)
		{
			// The counter is raised before the try, so the decrement in finally keeps it balanced
			// even when an export throws.
			recursiveCallLevel++;
			try
			{
				DwgBlockDefinitionWrapper definitionWrapper = (DwgBlockDefinitionWrapper) exportObject;
				com.renvonix.engineering.IBlockDefinition blockDefinition = definitionWrapper.getBlockDefinition();
				
				// Display primitives are written before decorator primitives, both with the same
				// caller attributes, so decorator entities are added to the block after display
				// entities.
				exportPrimitives(blockHandle, layerHandle, overrideLineTypeHandle, overrideColorIndex, lineTypeScale, definitionWrapper, blockDefinition.getDisplayPrimitives());
				exportPrimitives(blockHandle, layerHandle, overrideLineTypeHandle, overrideColorIndex, lineTypeScale, definitionWrapper, blockDefinition.getDecoratorPrimitives());
				
				// hatches
				com.renvonix.geometry.PointUV offset = definitionWrapper.offset;
				double scale = definitionWrapper.scale;
				// A single transform carries the wrapper's uniform scale and its offset for
				// hatches. Primitives receive the same scale and offset as two separate transforms
				// in exportPrimitives.
				com.renvonix.geometry.TransformUV transform = new com.renvonix.geometry.TransformUV(scale, 0.0, 0.0, scale, offset.u, offset.v);
				com.fenvovio.jgl.Sequence hatches = blockDefinition.getHatches();
				com.fenvovio.jgl.OrderedSet alreadyExportedSet = DwgConverter.getDwgExporter().getExportedObjectSet();
				for (com.fenvovio.jgl.ForwardIterator iter = hatches.start(); !iter.atEnd(); )
				{
					com.renvonix.engineering.Hatch hatch = (com.renvonix.engineering.Hatch) iter.nextElement();
					com.renvonix.geometry.CompositeFigureUV figure = hatch.getFigure();
					// A hatch is skipped when it has no figure, when its figure has no closed
					// figures, or when the hatch object is already in the exporter's set.
					if (figure != null && figure.getClosedFigures() != null && alreadyExportedSet.get(hatch) == null)
					{
						com.renvonix.engineering.Hatch hatchCopy = new com.renvonix.engineering.Hatch(hatch);
						// The transform is applied to hatchCopy's figure, not to the hatch read
						// from the block definition.
						hatchCopy.getFigure().applyTransform(transform);
						// Only the block handle is passed here: layer and line type are null, the
						// color index is -1 and the line type scale is 1.0, so the caller's
						// overrides never reach hatches.
						DwgExporter.export(blockHandle, null, null, - 1, 1.0, hatchCopy);
						// add it to exported list to avoid multiple hatch entities in case the same hatch object is used in a different group
						alreadyExportedSet.put(hatchCopy);
					}
				}
				
				// text
				if (definitionWrapper.isExportTaggedFieldNeeded)
				{
					com.fenvovio.jgl.Sequence taggedFields = blockDefinition.getTaggedFieldDefinitions();
					for (com.fenvovio.jgl.ForwardIterator iter = taggedFields.start(); !iter.atEnd(); )
					{
						com.renvonix.engineering.server.TaggedFieldDefinition taggedFieldDef = (com.renvonix.engineering.server.TaggedFieldDefinition) iter.nextElement();
						System.String text = taggedFieldDef.getRenderedText();
						// The rendered text is converted by TextConverterHelper before being
						// wrapped in DwgRichText. The MText string built from that wrapper is what
						// ends up in the block.
						text = TextConverterHelper.getAutoCadString(text);
						
						// export as MText
						DwgRichText dwgRichText = new DwgRichText(text);
						System.String mTextValue = dwgRichText.getAsMtextString(true);
						
						com.renvonix.geometry.TransformUV scaleTransform = com.renvonix.geometry.TransformUV.newScale(definitionWrapper.scale);
						com.renvonix.geometry.PointUV point = scaleTransform.transform(taggedFieldDef.getPositionPoint());
						
						double conversionFactor = DwgConverter.getDwgExporter().getUnitConversionFactor();
						
						// get the nominal text height
						com.renvonix.utils.FontDescription desc = new com.renvonix.utils.FontDescription(taggedFieldDef.getTextBundle().getFont());
						// The font is realized at a fixed size only to read its metrics. The ratio
						// below is ascent over the full line height. Example: ascent 120, height
						// 150, internal leading 20 and external leading 10 give 120 / 180 ≈ 0.667.
						desc.setSizeInPoints(144.0f);
						com.ms.wfc.ui.FontMetrics metric = desc.getRealizedMetrics();
						double ratio = metric.ascent / (double) (metric.externalLeading + metric.internalLeading + metric.height);
						// for the first RTF string, maybe text uses more than 1 font and those fonts are of different size
						double nominalTextHeight = com.renvonix.utils.RichTextHelper.firstRTFFontSizeInPoints(text);
						// A result of 0.0 from the RTF lookup falls back to the size of the text
						// bundle's font.
						if (nominalTextHeight == 0.0)
						{
							nominalTextHeight = taggedFieldDef.getTextBundle().getFont().getSizeInPoints();
						}
						// Example: a 12-point size times a ratio of 0.667 gives 8. That is
						// multiplied by the constant and divided by the exporter's unit conversion
						// factor. A conversion factor of zero would make the height infinite.
						nominalTextHeight = nominalTextHeight * ratio * .35277777777777775 / conversionFactor;
						double rotationAngleInRadians = taggedFieldDef.getRotationAngle().getRadians();
						
						// The layer comes from the tagged field's own header and is exported to
						// get a handle; the layerHandle argument is not used for text.
						com.renvonix.engineering.EntityLayer theLayer = DwgConverter.getDwgExporter().getEntityLayerManager().getEntityLayerById(taggedFieldDef.getHeaderProperties().getLayerID());
						
						// export layer
						IDWGPlaceHolder layerHandleToUse;
						layerHandleToUse = DwgConverter.getDwgExporter().exportEntityLayer(theLayer);
						
						// calculating attach point and justify point
						int attach = DwgMText.getAttachPoint(taggedFieldDef.getTextBundle().getVerticalFormat(), dwgRichText.getAlignment());
						int justify = 1;
						
						// Cosine and sine of the same rotation angle are sent alongside its
						// radians.
						double cos = taggedFieldDef.getRotationAngle().getCosine();
						double sin = taggedFieldDef.getRotationAngle().getSine();
						
						// Together with the scaling above, this places text the way primitives are
						// placed: position (3, 4) with scale 2 and offset (10, 5) gives (16, 13).
						double xvalue = point.u + definitionWrapper.offset.u;
						double yvalue = point.v + definitionWrapper.offset.v;
						
						// adjust for vertical alignment
						if (taggedFieldDef.getTextBundle().getVerticalFormat() == 16)
						{
							// For vertical format 16, y moves down by height times total leading
							// over ascent. Example: height 2, leading 30 and ascent 120 move y
							// down by 0.5. For format 64, y moves up by height times descent over
							// ascent. Other formats leave y unchanged.
							yvalue -= nominalTextHeight * (metric.externalLeading + metric.internalLeading) / metric.ascent;
						}
						else if (taggedFieldDef.getTextBundle().getVerticalFormat() == 64)
						{
							yvalue += nominalTextHeight * metric.descent / metric.ascent;
						}
						
						DwgAdapter.getDatabase().addMTextEntityToBlock((DWGPlaceHolder) blockHandle, (DWGPlaceHolder) layerHandleToUse, (DWGPlaceHolder) overrideLineTypeHandle, overrideColorIndex, lineTypeScale, xvalue, yvalue, mTextValue, nominalTextHeight, rotationAngleInRadians, attach, justify, cos, sin);
					}
				}
				
				// Nested instances are written after primitives, hatches and text, and before
				// dimensions.
				exportBlockInstances(blockHandle, definitionWrapper, blockDefinition.getInstances());
				
				// If we are showing annotations, show the block dimensions
				if (recursiveCallLevel == 1 && DwgConverter.getDwgExporter().isShowingAnnotations())
				{
					com.fenvovio.jgl.Sequence dimensions = blockDefinition.getDimensions();
					for (com.fenvovio.jgl.ForwardIterator iter = dimensions.start(); !iter.atEnd(); )
					{
						com.renvonix.engineering.server.BlockDimension rootDimension = (com.renvonix.engineering.server.BlockDimension) iter.nextElement();
						com.renvonix.engineering.DimensionUV dimension = rootDimension.getDimension();
						DwgConverterManager dwdMgr = DwgConverter.getConverterManger();
						DimensionConverter dimConverter = (DimensionConverter) dwdMgr.getConverterForExport(dimension);
						dimConverter.exportDimension(blockHandle, dimension, definitionWrapper.offset, definitionWrapper.scale);
					}
				}
			}
			finally
			{
				// Runs on every exit path, so an exception cannot leave the level raised and
				// suppress dimensions on later top-level calls.
				recursiveCallLevel += - 1;
			}
		}
		
		/// <summary>
		/// The insertion point, name and external-reference value come back through by-ref first
		/// elements of one-element arrays. The method always returns null.
		/// </summary>
		[JavaFlags(17)]
		public sealed override System.Object importEntity(DwgEntity entity)
		{
			double[] insertX = new double[1];
			double[] insertY = new double[1];
			System.String[] blkName = new System.String[1];
			System.String[] blkExternalRfIndex = new System.String[1];
			
			DwgAdapter.getDatabase().getBlockEntity((DWGPlaceHolder) entity.entityID, ref insertX[0], ref insertY[0], ref blkName[0], ref blkExternalRfIndex[0]);
			
			// move the block definition toward the origin
			com.renvonix.geometry.TransformUV translation = com.renvonix.geometry.TransformUV.newTranslation(- insertX[0], - insertY[0]);
			
			// include the translation of the Block Reference, its parent viewport/DwgSpace
			translation = translation.multiply(entity.getParentSpace().getViewportTransform());
			// The result replaces the parent space's viewport transform, so this change applies to
			// whatever reads that transform afterwards.
			entity.getParentSpace().setViewportTransform(translation);

			// A null or single-character value is treated as no external reference. Otherwise a
			// localized message carrying the value is added to the drawing's output arguments, and
			// the import still returns normally.
			if (blkExternalRfIndex[0] != null && blkExternalRfIndex[0].Length > 1)
			{
				// not supported yet; report it
				System.String msg = "";
				msg = com.renvonix.executive.locale.LString.getLocalizedString("SERVER_NOT_SUPPORTED_EXTERNAL_0", blkExternalRfIndex[0]);
				entity.getParentSpace().getDwgDrawing().addOutArg(msg);
			}
			
			// block definition object was already created in DwgDrawing.getBlockDefinition
			return null;
		}
		
		/// <summary>
		/// For each instance, the layer handle comes from the instance header. With an overridable
		/// header, a line pattern is exported only when non-null, the color is converted, and the
		/// pattern scale is taken. Without an override, the layer's line scale is used. The
		/// defaults are null, -1 and 1.0. Every instance is wrapped with this definition's offset
		/// and scale.
		/// </summary>
		private void  exportBlockInstances(IDWGPlaceHolder blockHandle, DwgBlockDefinitionWrapper definitionWrapper, com.fenvovio.jgl.Sequence blockInstances)
		{
			DwgExporter dwgExporter = DwgConverter.getDwgExporter();
			com.renvonix.engineering.EntityLayerManager theLayerManager = dwgExporter.getEntityLayerManager();
			for (com.fenvovio.jgl.ForwardIterator iter = blockInstances.start(); !iter.atEnd(); )
			{
				com.renvonix.engineering.server.BlockInstance instance = (com.renvonix.engineering.server.BlockInstance) iter.nextElement();
				com.renvonix.engineering.EntityHeaderProperties headerProperties = instance.getHeaderProperties();
				com.renvonix.engineering.EntityLayer entityLayer = theLayerManager.getEntityLayerById(headerProperties.getLayerID());
				IDWGPlaceHolder layerHandle = dwgExporter.exportEntityLayer(entityLayer);
				IDWGPlaceHolder lineTypeOverrideHandle = null;
				int overrideColorIndex = - 1;
				double lineTypeScale = 1.0;
				if (headerProperties != null)
				{
					com.renvonix.engineering.EntityHeaderOverridable entityOverride = headerProperties.getHeaderOverridable();
					if (entityOverride != null)
					{
						com.renvonix.geometry.LinePattern linetype = entityOverride.getLinePattern();
						if (linetype != null)
						{
							lineTypeOverrideHandle = dwgExporter.exportLinePattern(linetype);
						}
						overrideColorIndex = dwgExporter.getDwgColorConverter().getAutocadColorIndex(entityOverride.getColor());
						lineTypeScale = entityOverride.getlinePatternScale();
					}
					else
					{
						// if no override, use the layers line scale factor
						com.renvonix.engineering.EntityLayerManager theEntityLayerManager = DwgConverter.getDwgExporter().getEntityLayerManager();
						com.renvonix.engineering.EntityLayer entLayer = theEntityLayerManager.getEntityLayerById(headerProperties.getLayerID());
						lineTypeScale = entLayer.getLineScale();
					}
				}
				DwgExporter.export(blockHandle, layerHandle, lineTypeOverrideHandle, overrideColorIndex, lineTypeScale, new DwgBlockInstanceWrapper(instance, definitionWrapper.offset, definitionWrapper.scale));
			}
		}
		
		/// <summary>
		/// Attributes are resolved per primitive only when layerHandle is null. Otherwise the
		/// caller's four values are applied unchanged to every primitive.
		/// </summary>
		private void  exportPrimitives(IDWGPlaceHolder blockHandle, IDWGPlaceHolder layerHandle, IDWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, DwgBlockDefinitionWrapper definitionWrapper, com.fenvovio.jgl.Sequence primitives)
		{
			for (com.fenvovio.jgl.ForwardIterator iter = primitives.start(); !iter.atEnd(); )
			{
				com.renvonix.engineering.server.Primitive primitive = (com.renvonix.engineering.server.Primitive) iter.nextElement();
				// Transforms act on the figure returned by copy(), not on primitive.getFigure()
				// itself.
				com.renvonix.geometry.FigureUV figure = primitive.getFigure().copy();
				IDWGPlaceHolder layerHandleToUse;
				IDWGPlaceHolder lineTypeOverrideHandleToUse;
				int overrideColorIndexToUse;
				double lineTypeScaleToUse;
				if (layerHandle == null)
				{
					com.renvonix.engineering.EntityHeaderProperties headerProperties = primitive.getHeaderProperties();
					DwgExporter dwgExporter = DwgConverter.getDwgExporter();
					com.renvonix.engineering.EntityLayer entityLayer = dwgExporter.getEntityLayerManager().getEntityLayerById(headerProperties.getLayerID());
					layerHandleToUse = dwgExporter.exportEntityLayer(entityLayer);
					
					lineTypeOverrideHandleToUse = null;
					overrideColorIndexToUse = - 1;
					lineTypeScaleToUse = 1.0;
					if (headerProperties != null)
					{
						com.renvonix.engineering.EntityHeaderOverridable entityOverride = headerProperties.getHeaderOverridable();
						if (entityOverride != null)
						{
							com.renvonix.geometry.LinePattern linetype = entityOverride.getLinePattern();
							if (linetype != null)
							{
								lineTypeOverrideHandleToUse = dwgExporter.exportLinePattern(linetype);
							}
							overrideColorIndexToUse = dwgExporter.getDwgColorConverter().getAutocadColorIndex(entityOverride.getColor());
							lineTypeScaleToUse = entityOverride.getlinePatternScale();
						}
						else
						{
							// if no override, use the layers line scale factor
							com.renvonix.engineering.EntityLayerManager theLayerManager = DwgConverter.getDwgExporter().getEntityLayerManager();
							com.renvonix.engineering.EntityLayer theLayer = theLayerManager.getEntityLayerById(headerProperties.getLayerID());
							lineTypeScaleToUse = theLayer.getLineScale();
						}
					}
				}
				else
				{
					layerHandleToUse = layerHandle;
					lineTypeOverrideHandleToUse = overrideLineTypeHandle;
					overrideColorIndexToUse = overrideColorIndex;
					lineTypeScaleToUse = lineTypeScale;
				}
				
				// Do the usual operations.
				figure.applyTransform(com.renvonix.geometry.TransformUV.newScale(definitionWrapper.scale));
				// Scaling runs before translation. Point (3, 4) with scale 2 and offset (10, 5)
				// becomes (6, 8), then (16, 13). The reverse order would give (26, 18).
				figure.applyTransform(com.renvonix.geometry.TransformUV.newTranslation(definitionWrapper.offset));
				DwgExporter.export(blockHandle, layerHandleToUse, lineTypeOverrideHandleToUse, overrideColorIndexToUse, lineTypeScaleToUse, figure);
			}
		}
	}
}
