/*
 * Rebuilds an entity layer manager from a stored entity. It restores the current layer id, fixes
 * the current dimension layer id to -4 and imports each stored layer in order. It then adds the
 * layers with ids -1, -3 and -4 when the stored set lacks them. That last step must run after all
 * stored layers are added, since it checks for them.
 */
namespace com.renvonix.design.rose.v10_1
{
	using com.ms.vjsharp.cor;

	using java.lang;

	using com.renvonix.design.server;
	using com.renvonix.engineering;
	using com.renvonix.geometry;
	using com.renvonix.rose;
	using com.renvonix.utils;


	public sealed class EntityLayerManagerSponsorV10SP1 : ConversionSponsor
	{
		public EntityLayerManagerSponsorV10SP1(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.EntityLayerManager)), "EntityLayerManager")
		{
		}
		[JavaFlags(0x4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
		}
		[JavaFlags(0x4)]
		public override object importObject(com.renvonix.rose.RoseObject entity)
		{
			EntityLayerManagerSponsorV10SP1 sponsorV10sp = this;
			EntityLayerManager entityLayerManager = new EntityLayerManager(false);

			entityLayerManager.setCurrentEntityLayerId(entity.getInteger("currentEntityLayerId"));
			// The dimension layer id is set to -4 rather than read from the entity;
			// updateLayersToCurrentStandardSet then ensures a layer with that id exists.
			entityLayerManager.setCurrentDimensionEntityLayerId(-4);
			RoseAggregate entityLayerAggregate = entity.getAggregate("entityLayers");
			int numberOfLayers = entityLayerAggregate.getCount();
			for (int i = 0; i < numberOfLayers; i++)
			{
				RoseObject importEntityLayer = entityLayerAggregate.getObject(i);
				// Each stored layer is decoded through the converter and must cast to EntityLayer.
				EntityLayer newEntityLayer = (EntityLayer) sponsorV10sp.getImportObject(importEntityLayer);
				entityLayerManager.addLayer(newEntityLayer);
			}
			sponsorV10sp.updateLayersToCurrentStandardSet(entityLayerManager);
			return entityLayerManager;
		}

		/// <summary>
		/// Adds each of the layers -1, -3 and -4 that the manager does not already hold, all with
		/// line weight 0.1. Layer -1 uses the CENTER pattern and the other two use CONTINUOUS.
		/// </summary>
		private void updateLayersToCurrentStandardSet(EntityLayerManager entityLayerManager)
		{
			LineManager lineManager = new LineManager();
			double lineWeight = 0.1;
			EntityLayer entityLayer = entityLayerManager.getEntityLayerById(-1);
			// A layer counts as missing when the lookup returns a layer whose id differs from the
			// one requested. The result is used directly, so the lookup is expected to return a
			// layer even for an unknown id.
			if (entityLayer.getId() != -1)
			{
				LinePattern linePattern = lineManager.getPatternById("CENTER");
				// Both text arguments use EntityLayer.BEND_CENTER_STRING.
				EntityLayer newEntityLayer = new EntityLayer(-1, -8384106, EntityLayer.BEND_CENTER_STRING, 1.0, EntityLayer.BEND_CENTER_STRING, true, false, false, lineWeight, linePattern);
				entityLayerManager.addLayer(newEntityLayer);
			}
			entityLayer = entityLayerManager.getEntityLayerById(-3);
			if (entityLayer.getId() != -3)
			{
				LinePattern linePattern2 = lineManager.getPatternById("CONTINUOUS");
				EntityLayer newEntityLayer2 = new EntityLayer(-3, -16777216, EntityLayer.TANGENT_EDGES_STRING, 1.0, EntityLayer.TANGENT_EDGES_STRING, true, false, false, lineWeight, linePattern2);
				entityLayerManager.addLayer(newEntityLayer2);
			}
			entityLayer = entityLayerManager.getEntityLayerById(-4);
			if (entityLayer.getId() != -4)
			{
				LinePattern linePattern3 = lineManager.getPatternById("CONTINUOUS");
				EntityLayer newEntityLayer3 = new EntityLayer(-4, -16777216, EntityLayer.DIMENSIONS_STRING, 1.0, EntityLayer.DIMENSIONS_STRING, true, false, false, lineWeight, linePattern3);
				entityLayerManager.addLayer(newEntityLayer3);
			}
		}
	}
}
