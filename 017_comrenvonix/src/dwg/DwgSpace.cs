/*
 * Imports the entities of one DWG block, or space, into a drafting session. displayEntities gets
 * an iterator over the block from the database. processEntityIterator then builds each DwgEntity
 * from its header in processEntity, drops entities on hidden or frozen layers, converts each one
 * with the converter chosen for it, and passes the result to addEntitytoBlockDefinition. There,
 * figures get the scale transform and per-entity color, line pattern and weight, and attribute
 * values go to the latest block instance. Layers and line patterns are resolved on demand and
 * cached by name in importedLayers and linePatternManager.
 */
namespace com.renvonix.dwg
{
	using BlockDefinition = com.renvonix.engineering.server.BlockDefinition;
	using EntityHeaderProperties = com.renvonix.engineering.EntityHeaderProperties;
	using EntityLayer = com.renvonix.engineering.EntityLayer;
	using BlockInstance = com.renvonix.engineering.server.BlockInstance;
	using BlockPrimitive = com.renvonix.engineering.server.BlockPrimitive;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using LengthSegment = com.renvonix.geometry.LengthSegment;
	using LinePattern = com.renvonix.geometry.LinePattern;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using TransformUV = com.renvonix.geometry.TransformUV;
	using LineManager = com.renvonix.engineering.LineManager;
	using EntityLayerManager = com.renvonix.engineering.EntityLayerManager;
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	using BusyBody = com.renvonix.utils.BusyBody;
	using UserContext = com.renvonix.admin.UserContext;
	using Array = com.fenvovio.jgl.Array;
	using ArrayAdapter = com.fenvovio.jgl.adapters.ArrayAdapter;
	using DoubleArray = com.fenvovio.jgl.adapters.DoubleArray;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using BidirectionalIterator = com.fenvovio.jgl.BidirectionalIterator;
	using Sequence = com.fenvovio.jgl.Sequence;
	using HashMap = com.fenvovio.jgl.HashMap;
	using IDwgEntityIterator = DWGUTILSLib.IDwgEntityIterator;
	using IDWGPlaceHolder = DWGUTILSLib.IDWGPlaceHolder;
	using DWGPlaceHolder = DWGUTILSLib.DWGPlaceHolder;
	using Enumeration = java.util.Enumeration;
	using Math = java.lang.Math;
	using StringBuilder = java.lang.StringBuffer;

	public class DwgSpace : DwgAdapter
	{
		private DwgDrawing dwgDrawing;
		private DWGUTILSLib.IDWGPlaceHolder spaceBlockID;
		private com.renvonix.dwg.IDwgDraftingSession draftingSession;
		private int entityCount;
		/// <summary>
		/// Applied to every figure in addFigure. It stays the identity until setConversionFactor
		/// receives a nonzero factor.
		/// </summary>
		private TransformUV scaleTransform = TransformUV.IDENTITY_TRANSFORM;
		/// <summary>
		/// Passed with every object to draftingSession.newObject.
		/// </summary>
		private double conversionFactor = 1.0;
		private TransformUV viewportTransformUV = TransformUV.IDENTITY_TRANSFORM;
		private PlaneXYZ viewportProjectionPlane = PlaneXYZ.PLANE_XY;
		private double viewportScale = 1.0;
		/// <summary>
		/// Layer handles whose entities processEntityIterator drops. An empty array turns the check
		/// off.
		/// </summary>
		private DoubleArray frozenLayerHandles = new DoubleArray();
		/// <summary>
		/// Line patterns cached by line-type name and filled by getLinePattern. The cache is per
		/// space, so another DwgSpace loads its own copies.
		/// </summary>
		private LineManager linePatternManager = new LineManager();
		/// <summary>
		/// Null when the drawing has no session. In that case getEntityLayer returns fresh default
		/// layers for names not found in importedLayers.
		/// </summary>
		private EntityLayerManager entityLayerManager;
		/// <summary>
		/// Maps a DWG layer name to the EntityLayer used for it. createEntityLayer adds entries, so
		/// later entities on that layer skip the manager.
		/// </summary>
		private HashMap importedLayers;

		public DwgSpace(DwgDrawing dwgDrawing, IDWGPlaceHolder spaceBlockID, IDwgDraftingSession draftingSession)
		{
			this.dwgDrawing = dwgDrawing;
			this.spaceBlockID = spaceBlockID;
			this.draftingSession = draftingSession;
			this.entityCount = 0;
			this.importedLayers = dwgDrawing.getImportedLayers();
			if (dwgDrawing.getDwgSession() != null)
			{
				this.entityLayerManager = dwgDrawing.getDwgSession().getEntityLayerManager();
			}
		}

		/// <summary>
		/// Scales the figure, then sends it to the session. Its properties start from the entity's
		/// layer and its parent's block-instance settings. Color, line pattern and weight are
		/// overridden only when the header is not wholly ByLayer, and each only when its own
		/// ByLayer flag is false. For example, an entity with its own color but a ByLayer line type
		/// gets only setColor.
		/// </summary>
		public virtual void addFigure(FigureUV figure, DwgEntity dwgEntity)
		{
			figure.applyTransform(scaleTransform);
			EntityHeaderProperties entityProperties = getHeaderProperties(dwgEntity);
			DwgEntityHeader entityHeader = dwgEntity.getEntityHeader();
			if (!entityHeader.isByLayer())
			{
				if (!entityHeader.isColorByLayer())
				{
					entityProperties.setColor(entityHeader.getColor());
				}
				if (!entityHeader.isLineTypeByLayer())
				{
					string lineTypeName = entityHeader.getLineTypeName();
					// getLinePattern loads and registers the pattern with linePatternManager when
					// the line type name is not yet known there.
					LinePattern pattern = getLinePattern(lineTypeName, dwgEntity.entityID);
					entityProperties.setLinePattern(pattern);
				}
				if (!entityHeader.isLineWeightByLayer())
				{
					entityProperties.setLinePatternWeight(entityHeader.getLineWeight());
				}
			}
			draftingSession.newImportedPrimitive(figure, true, entityProperties);
		}

		/// <summary>
		/// Runs the import under two nested progress scopes. Each finally block stops one scope, so
		/// both close even when iteration throws.
		/// </summary>
		public virtual void displayEntities()
		{
			try
			{
				BusyBody.start(new int[] {55, 45});
				try
				{
					BusyBody.start(entityCount);
					IDwgEntityIterator iterator = getDatabase().startEntityGet((DWGPlaceHolder)spaceBlockID);
					processEntityIterator(iterator);
					BusyBody.consume();
				}
				finally
				{
					BusyBody.stop();
				}
			}
			finally
			{
				BusyBody.stop();
			}
		}

		public virtual DwgDrawing getDwgDrawing()
		{
			return dwgDrawing;
		}

		public virtual IDwgDraftingSession getDraftingSession()
		{
			return draftingSession;
		}

		public virtual DoubleArray getFrozenLayerHandles()
		{
			return frozenLayerHandles;
		}

		/// <summary>
		/// The layer id comes from getEntityLayer, which may create and register a layer as a side
		/// effect. The block-instance part is null when the parent is a plain DwgSpace.
		/// </summary>
		public virtual EntityHeaderProperties getHeaderProperties(DwgEntity dwgEntity)
		{
			return new EntityHeaderProperties(getEntityLayer(dwgEntity, dwgEntity.getEntityHeader()).getId(), dwgEntity.getParentSpace().getBlockInstanceHeaderProperties());
		}

		public virtual PlaneXYZ getViewportProjectionPlane()
		{
			return viewportProjectionPlane;
		}

		public virtual double getViewportScale()
		{
			return viewportScale;
		}

		public virtual IDWGPlaceHolder getSpaceBlockID()
		{
			return spaceBlockID;
		}

		public virtual TransformUV getViewportTransform()
		{
			return viewportTransformUV;
		}

		/// <summary>
		/// Reads the entity header and its layer settings in one database call and builds a
		/// DwgEntity from them. Returns null when the layer is hidden and the drawing imports only
		/// visible layers, or when reading throws (the exception is logged). Callers skip the
		/// entity in both cases.
		/// </summary>
		public virtual DwgEntity processEntity(IDWGPlaceHolder entityIDHolder)
		{
			try
			{
				// Each one-element array gives a ref argument a slot to write into; only element 0
				// is read.
				int[] dwgEntityType = new int[1];
				double[] dwgEntityThickness = new double[1];
				int[] dwgEntityFlag = new int[1];
				int[] dwgEntityLineTypeScale = new int[1];
				double[] dwgEntityReactors = new double[1];
				double[] dwgEntityLineTypeHandle = new double[1];
				double[] dwgEntityXDICTHandle = new double[1];
				double[] dwgEntityLineTypeScaleDbl = new double[1];
				int[] dwgEntityLayerColor = new int[1];
				int[] dwgEntityColor = new int[1];
				string[] dwgEntityLayer = new string[1];
				int[] dwgEntityLayerLockFlag = new int[1];
				int[] dwgEntityLayerONOFFFlag = new int[1];
				int[] dwgEntityLayerFreezeFlag = new int[1];
				int[] dwgEntityLayerLinePatternHandle = new int[1];
				string[] dwgEntityLayerLineType = new string[1];
				string[] dwgEntityLineType = new string[1];
				int[] dwgEntityLayerPlotFlag = new int[1];

				IDWGPlaceHolder entityPropertiesIDHolder = getDatabase().getEntityHeaderData((DWGPlaceHolder)entityIDHolder, ref dwgEntityType[0], ref dwgEntityLineTypeHandle[0], ref dwgEntityColor[0], ref dwgEntityLineTypeScale[0], ref dwgEntityThickness[0], ref dwgEntityReactors[0], ref dwgEntityXDICTHandle[0], ref dwgEntityLineTypeScaleDbl[0], ref dwgEntityLayerLinePatternHandle[0], ref dwgEntityFlag[0], ref dwgEntityLineType[0], ref dwgEntityLayerColor[0], ref dwgEntityLayerLockFlag[0], ref dwgEntityLayerONOFFFlag[0], ref dwgEntityLayerFreezeFlag[0], ref dwgEntityLayer[0], ref dwgEntityLayerLineType[0], ref dwgEntityLayerPlotFlag[0]);
				// A layer is visible when its on/off flag is nonzero and its freeze flag is not 1.
				// A frozen layer that is switched on still counts as hidden.
				bool layerVisible = dwgEntityLayerONOFFFlag[0] == 0 ? false : true;
				if (dwgEntityLayerFreezeFlag[0] == 1)
				{
					layerVisible = false;
				}
				if (dwgDrawing.getAcadImportOnlyVisibleLayers() && !layerVisible)
				{
					return null;
				}
				DwgEntityHeader.DwgLineType entityLineType = new DwgEntityHeader.DwgLineType(dwgEntityLineType[0]);
				DwgEntityHeader.DwgLineType layerLineType = new DwgEntityHeader.DwgLineType(dwgEntityLayerLineType[0]);
				// Layer line weight is always 0.0 here, and any nonzero lock flag counts as
				// locked.
				DwgEntityHeader.DwgLayer entityLayer = new DwgEntityHeader.DwgLayer(dwgEntityLayer[0], dwgEntityLayerColor[0], dwgEntityLayerPlotFlag[0], layerLineType, layerVisible, dwgEntityLayerLockFlag[0] == 0 ? false : true, 0.0);
				DwgEntityHeader dwgEntityHeader = new DwgEntityHeader(dwgEntityType[0], dwgEntityColor[0], dwgEntityLineTypeScaleDbl[0], dwgEntityFlag[0], dwgEntityLineTypeScale[0] == 0 ? false : true, dwgEntityThickness[0], dwgEntityReactors[0], dwgEntityXDICTHandle[0], entityLineType, entityLayer);
				return new DwgEntity(this, entityIDHolder, dwgEntityHeader);
			}
			catch (System.Exception e)
			{
				ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return null;
		}

		public virtual void setFrozenLayerHandles(DoubleArray frozenLayerHandles)
		{
			this.frozenLayerHandles = frozenLayerHandles;
		}

		public virtual void setViewportProjectionPlane(PlaneXYZ viewportProjectionPlane)
		{
			this.viewportProjectionPlane = viewportProjectionPlane;
		}

		public virtual void setViewportScale(double viewportScale)
		{
			this.viewportScale = viewportScale;
		}

		public virtual void setViewportTransform(TransformUV viewportTransformUV)
		{
			this.viewportTransformUV = viewportTransformUV;
		}

		public virtual double getUnitConversionFactor()
		{
			return this.conversionFactor;
		}

		/// <summary>
		/// A null iterator imports nothing. A null conversion result is dropped. A conversion
		/// exception is logged and the loop goes on to the next entity.
		/// </summary>
		public virtual void processEntityIterator(IDwgEntityIterator entityIterator)
		{
			if (entityIterator != null)
			{
				DwgConverterManager converterManager = DwgConverter.getConverterManger();
				while (entityIterator.hasMoreEntities())
				{
					IDWGPlaceHolder entityIDHolder = entityIterator.getNextEntity();
					DwgEntity dwgEntity;
					if ((dwgEntity = processEntity(entityIDHolder)) == null)
					{
						continue;
					}
					if (!frozenLayerHandles.isEmpty())
					{
						if (frozenLayerHandles.contains(new java.lang.Double(dwgEntity.getEntityHeader().getLayerHandle())))
						{
							continue;
						}
					}
					EntityConverter entityConverter = converterManager.getEntityConverter(dwgEntity);
					try
					{
						object renvonixEntity = entityConverter.importEntity(dwgEntity);
						if (renvonixEntity != null)
						{
							addEntitytoBlockDefinition(renvonixEntity, dwgEntity);
						}
					}
					catch (System.Exception e)
					{
						ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
					}
				}
			}
		}

		/// <summary>
		/// Resolves a layer in three steps. A name already in importedLayers wins. Without a
		/// manager, a default layer is returned and not cached. Otherwise the manager's layer of
		/// the same name is reused only if hasSameProperties holds; if not, createEntityLayer
		/// builds a new one.
		/// </summary>
		public virtual EntityLayer getEntityLayer(DwgEntity entity, DwgEntityHeader dwgEntityHeader)
		{
			EntityLayer entityLayer = (EntityLayer) importedLayers.get(dwgEntityHeader.getLayer().getName());
			if (entityLayer != null)
			{
				return entityLayer;
			}
			else if (entityLayerManager == null)
			{
				return new EntityLayer();
			}
			else
			{
				DwgEntityHeader.DwgLayer dwgLayer = dwgEntityHeader.getLayer();
				EntityLayer layerByName = entityLayerManager.getLayerByName(dwgLayer.getName());
				// True means a new layer is needed, because the name is unknown or the known layer
				// differs.
				bool bDuplicateLayerName = false;
				if (layerByName != null)
				{
					if (!dwgLayer.hasSameProperties(layerByName))
					{
						bDuplicateLayerName = true;
					}
				}
				else
				{
					bDuplicateLayerName = true;
				}
				return (!bDuplicateLayerName) ? layerByName : createEntityLayer(entity, dwgEntityHeader);
			}
		}

		/// <summary>
		/// Returns null here, so entities whose parent is this space get no block-instance
		/// properties.
		/// </summary>
		public virtual EntityHeaderProperties getBlockInstanceHeaderProperties()
		{
			return null;
		}

		/// <summary>
		/// A zero factor is stored but leaves scaleTransform as it was. Figures keep the previous
		/// scale while newObject receives 0.0. A factor of 25.4 scales every later figure by 25.4.
		/// </summary>
		public virtual void setConversionFactor(double conversionFactor)
		{
			this.conversionFactor = conversionFactor;
			if (conversionFactor != 0.0)
			{
				this.scaleTransform = TransformUV.newScale(conversionFactor);
			}
		}

		/// <summary>
		/// Runs once per object after newObject, including each array element and the array itself.
		/// </summary>
		public virtual void postProcess(object entity)
		{
			// no post processing yet.
		}

		/// <summary>
		/// Routes one converted object. A FigureUV goes through addFigure, an Array has its
		/// elements handled recursively, and a DwgAttribute may add a tagged value to the latest
		/// block instance. Unless an invisible attribute returns early, every object then reaches
		/// newObject and postProcess, including the array itself.
		/// </summary>
		private void addEntitytoBlockDefinition(object entity, DwgEntity dwgEntity)
		{
			if (entity is FigureUV)
			{
				FigureUV figure = (FigureUV) entity;
				addFigure(figure, dwgEntity);
			}
			if (entity is Array)
			{
				Sequence sequence = (Sequence) entity;
				ForwardIterator pIterator = sequence.start();
				while (pIterator.hasMoreElements())
				{
					addEntitytoBlockDefinition(pIterator.nextElement(), dwgEntity);
				}
			}
			if (entity is DwgAttribute)
			{
				// With no previous instance, the attribute still goes on to newObject.
				BlockInstance blockInstance = DwgInsert.getPreviousInstance();
				if (blockInstance != null)
				{
					DwgAttribute dwgAttribute = (DwgAttribute) entity;
					if (dwgAttribute.isInvisible())
					{
						return;
					}
					else
					{
						// Only tags that the instance's definition declares get a value.
						if (blockInstance.getDefinition().getTaggedFieldDefinition(dwgAttribute.getTag()) != null)
						{
							com.renvonix.engineering.TaggedFieldInstance taggedFieldInstance = new com.renvonix.engineering.TaggedFieldInstance();
							taggedFieldInstance.setTag(dwgAttribute.getTag());
							taggedFieldInstance.setValue(dwgAttribute.getAttributeValue());
							blockInstance.addTaggedFieldInstance(taggedFieldInstance);
						}
					}
				}
			}

			draftingSession.newObject(entity, conversionFactor);
			postProcess(entity);
		}

		/// <summary>
		/// If the manager already has the name, the layer id is appended, so a clash on "Walls"
		/// with id 12 gives "Walls12". The cache key stays the original name, so getEntityLayer
		/// finds the new layer later.
		/// </summary>
		private EntityLayer createEntityLayer(DwgEntity entity, DwgEntityHeader dwgEntityHeader)
		{
			string sLayerName = dwgEntityHeader.getLayer().getName();
			int layerId = entityLayerManager.getUniqueEntityLayerID();
			string lineTypeToBeUsed = dwgEntityHeader.getLayer().getLineType().getName();
			LinePattern layerLinePattern = getLinePattern(lineTypeToBeUsed, entity.entityID);
			string layerName = sLayerName;
			if ((entityLayerManager.getLayerByName(sLayerName) != null))
			{
				layerName = layerName + java.lang.Integer.toString(layerId);
			}
			EntityLayer entityLayer = new EntityLayer(layerId, dwgEntityHeader.getLayer().getColor(), layerName, 1.0, layerName, dwgEntityHeader.getLayer().isVisible(), dwgEntityHeader.getLayer().isLocked(), dwgEntityHeader.getLayer().isLocked(), dwgEntityHeader.getLayer().getLineWeight(), layerLinePattern);
			entityLayerManager.addLayer(entityLayer);
			this.importedLayers.put(sLayerName, entityLayer);
			return entityLayer;
		}

		/// <summary>
		/// On a cache miss, loads segment data for the line type through the given entity and names
		/// the pattern after the line type. Empty data gives one default LengthSegment; data {0.5,
		/// -0.25} gives two segments in that order.
		/// </summary>
		private LinePattern getLinePattern(string lineTypeToBeUsed, IDWGPlaceHolder entityIDHolder)
		{
			LinePattern layerLinePattern = linePatternManager.getPatternById(lineTypeToBeUsed);
			if (layerLinePattern == null)
			{
				double[] layerPatternData = (double[]) getDatabase().getEntityLineTypeData((DWGPlaceHolder)entityIDHolder, lineTypeToBeUsed);
				LinePattern pattern = LinePattern.newLinePattern();
				pattern.setID(lineTypeToBeUsed);
				pattern.setName(lineTypeToBeUsed);
				if (layerPatternData.Length == 0)
				{
					pattern.addLengthSegment(new LengthSegment());
				}
				else
				{
					for (int patternCount = 0; patternCount < layerPatternData.Length; patternCount++)
					{
						pattern.addLengthSegment(new LengthSegment(layerPatternData[patternCount]));
					}
				}
				linePatternManager.addPattern(pattern);
				layerLinePattern = pattern;
			}
			return layerLinePattern;
		}
	}
}
