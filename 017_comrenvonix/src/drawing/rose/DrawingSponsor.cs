/*
 * Writes a drawing's layers, current layer, entity layer manager, sheets, BOM table version,
 * parameter table and dimension pools. Import fills in the drawing owned by the already imported
 * workspace instead of creating a new drawing. Dimension pools are written through the nested
 * aggregate function, one entity per pool holding a repository reference, a configuration id and
 * that pool's adapters. On import, the first stored layer overwrites the default layer, and the
 * pool map is rebuilt with references matched to the drawing.
 */
#region

using System;
using com.renvonix.drawing;
using com.renvonix.drawing.rose;
using com.renvonix.drawing.server;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.repository;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.lang;
using Hashtable = java.util.Hashtable;

using com.fenvovio.jgl;
using com.renvonix.engineering;
#endregion

namespace com.renvonix.drawing.rose
{
	 /// 
	 /// <summary>
	 /// This ConversionSponsor deals with saving and loading a drawing
	 /// </summary>
	 /// 
	public sealed class DrawingSponsor : ConversionSponsor
	 {
		 /// <summary>
		 /// Set during import only when the file holds no parameter table; it then holds the
		 /// drawing's existing table.
		 /// </summary>
		 [JavaFlags(0)]
		public ParameterTable currentTable;

		[JavaFlags(0)]
		public DrawingSponsor(STEPConverter converter)
			 : base(converter, Class.FromType(typeof(Drawing)), "Drawing")
		{
		}

		/// <summary>
		/// Turns one pool map entry into a "DimensionPool" entity. The outer sponsor is kept so
		/// that the adapters aggregate can be built with its newExportAggregate.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute]
		public class DimensionPoolAggregateFunction : AggregateFunction
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingSponsor outerSponsor;

			[JavaFlags(16)]
			public readonly STEPConverter stepConverter;

			[JavaFlags(4)]
			public override void executeAggregate(RoseAggregate aggregate, System.Object source)
			{
				 // Each source is a pair whose first item is the design reference and
				 // configuration key and whose second item is a map from adapter guid to adapter.
				 Pair pair = (Pair)source;
				RoseObject newExportObject = stepConverter.newExportObject("DimensionPool", pair);
				var designReferenceConfigurationKey = (DesignReferenceConfigurationKey)pair.first;
				var repositoryReference = designReferenceConfigurationKey.getRepositoryReference();
				var configuratonId = designReferenceConfigurationKey.getConfigurationId();
				newExportObject.putString(repositoryReference.toArchivableString(), "repositoryReference");
				newExportObject.putInteger(configuratonId.intValue(), "configID");

				com.fenvovio.jgl.Array importingEntityArray = new com.fenvovio.jgl.Array();
				HashMap map = (HashMap)pair.second;
				// Only the adapters, the second item of each map entry, are collected; a null or
				// empty map yields an empty adapters aggregate.
				if (map != null && !map.isEmpty())
				{
					ForwardIterator iter2 = map.start();
					while (!iter2.atEnd())
					{
						((Container)importingEntityArray).add(((Pair)iter2.nextElement()).second);
					}

				}

				RoseAggregate adaptersAggregate = outerSponsor.newExportAggregate("DrawingDimensionAdapter", importingEntityArray);
				newExportObject.putAggregate(adaptersAggregate, "drawingDimensionAdapters");
				aggregate.addObject(newExportObject);
			}

			public DimensionPoolAggregateFunction(DrawingSponsor sponsor, STEPConverter converter)
			{
				 outerSponsor = sponsor;
				if (sponsor == null)
				{
					 ObjectImpl.getClass(sponsor);
				}
				stepConverter = converter;
			}
		}

		/// <summary>
		///     Exports the drawing settings
		/// 
		/// </summary>
		/// <param name="entity">
		///     Rosetta file's entity for the drawing</param>
		/// <param name="source">
		///     the object to export settings from </param>
		 [JavaFlags(20)]
		public sealed override void exportObject(RoseObject entity, System.Object source)
		 {
			 Drawing newDrawing = (Drawing)source;
			entity.putAggregate(newExportAggregate("Layer", newDrawing.getConfigurationContext().getConfigurations()), "layers");
			entity.putObject(getExportObject(newDrawing.getConfigurationContext().getCurrentConfiguration()), "currentLayer");
			entity.putObject(getExportObject(newDrawing.getEntityLayerManager()), "entityLayerManager");
			entity.putAggregate(newExportAggregate("DrawingSheet", newDrawing.getSheets()), "sheets");
			entity.putObject(getExportObject(newDrawing.getBomTableVersion()), "bomTableVersion");
			ParameterTable localTable = newDrawing.getParameterTable();
			// An empty parameter table is not written, and import then falls back to the drawing's
			// own table.
			if (localTable.getParameterCount() > 0)
			{
				RoseObject entity2 = getExportObject(newDrawing.getParameterTable());
				entity.putObject(entity2, "parameterTable");
			}

			Sequence sequence = new com.fenvovio.jgl.Array();
			ForwardIterator iter = newDrawing.getDimensionPoolMap().start();
			while (!iter.atEnd())
			{
                sequence.add(iter.nextElement());
			}
			STEPConverter converter = getConverter();
			RoseAggregate aggregate = newExportAggregate("DimensionPool", sequence, new DimensionPoolAggregateFunction(this, converter));
			entity.putAggregate(aggregate, "dimensionPools");
		}
		
		/// <summary>
        /// 	    Imports the drawing settings
        /// </summary>
        /// <param name="entity">
        ///     Rosetta file's entity to import the drawing from </param>
        /// <returns> 
        ///     a Drawing object containing the necessary information to construct that drawing </returns>
        [JavaFlags(20)]
        public sealed override System.Object importObject(RoseObject entity)
        {
            Drawing theDrawing = DrawingWorkspaceSponsor.getImportedWorkspace().getOwnedDrawingLocal();

			 // With a stored table, the entity is paired with the drawing's existing table through
			 // forceAssociation instead of being imported as a new table.
			 if (entity.getObject("parameterTable") == null)
			 {
				 this.currentTable = theDrawing.getParameterTable();
			 }
			 else
			 {
				 ParameterTable currPT = theDrawing.getParameterTable();
				 forceAssociation(entity.getObject("parameterTable"), currPT);
			 }

			RoseAggregate layers = entity.getAggregate("layers");
			int layerCount = layers.getCount();
			ConfigurationContext cc = theDrawing.getConfigurationContext();
			// The first layer entity must exist. Its settings are copied onto the context's
			// default configuration, which is kept, and only the layers from index 1 on are added.
			Configuration defaultLayer = (Configuration)this.getImportObject(layers.getObject(0));
			Configuration layer = cc.getDefaultConfiguration();
			layer.modifyConfiguration(defaultLayer.getInhabitants(), defaultLayer.getName(), defaultLayer.isHidden(), defaultLayer.isLocked(), defaultLayer.getColor(), defaultLayer.getLinePattern(), defaultLayer.getComment());
			int i;
			for (i = 1; i < layerCount; i++)
			{
				RoseObject aDrFile = layers.getObject(i);
				Configuration aConfigLayer = (Configuration)this.getImportObject(aDrFile);
				cc.addConfiguration(aConfigLayer);
			}
			Configuration importLayer = (Configuration)this.getImportObject(entity.getObject("currentLayer"));
			// If the current layer is the imported default, the context's own default is used
			// instead, because the imported copy was never added to the context.
			if (Object.ReferenceEquals(importLayer, defaultLayer))
			{
				importLayer = layer;
			}
			theDrawing.getConfigurationContext().setCurrentConfiguration(importLayer);
			RoseAggregate sheets = entity.getAggregate("sheets");
			int numSheets = sheets.getCount();
			for (i = 0; i < numSheets; i++)
			{
				RoseObject roseObject = sheets.getObject(i);
				// The result is not used because DrawingSheetSponsor creates each sheet through
				// the drawing's newSheet.
				DrawingSheet drawingSheet = (DrawingSheet)this.getImportObject(roseObject);
			}
			EntityLayerManager elm = (EntityLayerManager)this.getImportObject(entity.getObject("entityLayerManager"));
			if (elm != null)
			{
				LineManager lineManager = new LineManager();
				LinePattern lp = lineManager.getPatternById("CONTINUOUS");
				// A black, continuous, visible layer with id -2 is added whenever the imported
				// manager lacks one.
				EntityLayer el = elm.getEntityLayerById(-2);
				if (el == null)
				{
					elm.addLayer(new EntityLayer(-2, java.awt.Color.black.getRGB(), EntityLayer.VISIBLE_STRING, 1.0, EntityLayer.VISIBLE_STRING, true, false, false, 0.25, lp));
				}
				theDrawing.setEntityLayerManager(elm);
			}

			RepositoryVersionReference rvr = (RepositoryVersionReference)this.getImportObject(entity.getObject("bomTableVersion"));
			if (rvr != null)
			{
				// The stored BOM table version is replaced by the converter's current version of
				// that reference.
				RepositoryVersionReference rep = this.getConverter().getCurrentVersion(rvr);
				theDrawing.setBomTableVersion(rep);
			}

			HashMap drawingDimensionToDesignMap = new HashMap();
			RoseAggregate dimensionPools = entity.getAggregate("dimensionPools");
			if (dimensionPools == null)
			{
				// A file without dimension pools leaves the drawing's pool map unchanged.
				return theDrawing;
			}
			int length = dimensionPools.getCount();

			for (int n = 0; n < length; n++)
			{
				RoseObject pool = dimensionPools.getObject(n);
				string repositoryReferenceString = pool.getString("repositoryReference");
				int configID = pool.getInteger("configID");
				bool missingReference = repositoryReferenceString == null;
				RoseAggregate adaptersAggregate = pool.getAggregate("drawingDimensionAdapters");
				bool missingAdapters = adaptersAggregate == null;
				// A pool missing either its reference or its adapters aggregate is skipped rather
				// than treated as an error.
				if (missingReference || missingAdapters)
				{
					continue;
				}

				int adapterCount = adaptersAggregate.getCount();
				HashMap adapterMap = new HashMap();
				for (int j = 0; j < adapterCount; j++)
				{
					RoseObject adapterEntity = adaptersAggregate.getObject(j);
					DrawingDimensionAdapter drawingDimensionAdapter = (DrawingDimensionAdapter)getImportObject(adapterEntity);
					adapterMap.add(drawingDimensionAdapter.getGuid(), drawingDimensionAdapter);
				}
				RepositoryReference reference = new RepositoryReference(repositoryReferenceString);
				// The stored reference is replaced by the drawing's closest match before it
				// becomes part of the key, so the map uses the drawing's own reference.
				reference = theDrawing.getClosestMatch(reference);
				drawingDimensionToDesignMap.add(new DesignReferenceConfigurationKey(reference, configID), adapterMap);
			}
			theDrawing.setDimensionPoolMap(drawingDimensionToDesignMap);
            return theDrawing;
        }
    }
}
