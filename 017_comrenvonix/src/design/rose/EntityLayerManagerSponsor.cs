/*
 * Converts the EntityLayerManager to and from a STEP entity and, after import, makes sure three
 * standard layers exist. Export writes the current layer id, the current dimension layer id and an
 * aggregate of all layers. Import restores the two ids, imports each layer in aggregate order into
 * a fresh manager, then calls updateLayersToCurrentStandardSet, which adds any of the layers with
 * ids -1, -3 and -4 that the file lacked.
 */
using EntityLayerManager = com.renvonix.engineering.EntityLayerManager;
using LineManager = com.renvonix.engineering.LineManager;
using LinePattern = com.renvonix.geometry.LinePattern;
using EntityLayer = com.renvonix.engineering.EntityLayer;
using ConversionSponsor = com.renvonix.rose.ConversionSponsor;
using RoseAggregate = com.renvonix.rose.RoseAggregate;
using RoseObject = com.renvonix.rose.RoseObject;
using STEPConverter = com.renvonix.rose.STEPConverter;

namespace com.renvonix.design.rose
{
public sealed class EntityLayerManagerSponsor : ConversionSponsor
{
	//**************************
	// CREATORS
	//**************************

	//Constructor
	public EntityLayerManagerSponsor( STEPConverter converter ) : base( converter, java.lang.Class.FromType(typeof(EntityLayerManager)), "EntityLayerManager" )
	{
	} // EntityLayerManagerSponsor( STEPConverter converter )
	

	//**************************
	// ACCESSORS
	//**************************


	//***************************
	// METHODS
	//***************************
	public override void exportObject(RoseObject entity, object source)
	{
		EntityLayerManager manager = (EntityLayerManager) source;
		entity.putInteger(manager.getCurrentEntityLayerId(), "currentEntityLayerId");
		entity.putInteger(manager.getCurrentDimensionEntityLayerId(), "currentDimensionEntityLayerId");
		// Each layer is written under the EntityLayer entity name, the name EntityLayerSponsor
		// registers.
		entity.putAggregate(newExportAggregate("EntityLayer", manager.getEntityLayers()), "entityLayers");
	}
	
	public override object importObject(RoseObject entity)
	{
		EntityLayerManagerSponsor myself = this;
		EntityLayerManager manager = new EntityLayerManager(false);
		manager.setCurrentEntityLayerId(entity.getInteger("currentEntityLayerId"));
		manager.setCurrentDimensionEntityLayerId(entity.getInteger("currentDimensionEntityLayerId"));

		RoseAggregate layerAggr = entity.getAggregate("entityLayers");

		int count = layerAggr.getCount();
		// With an empty aggregate no imported layers are added, but the standard ones below still
		// are.
		for( int i = 0; i < count; i++ )
		{
			RoseObject layerObject = layerAggr.getObject(i);
			EntityLayer newLayer = (EntityLayer) myself.getImportObject(layerObject);
			manager.addLayer(newLayer);
		}
	
		// Runs only after every imported layer is in place, so a layer with a standard id that
		// came from the file is kept rather than replaced.
		myself.updateLayersToCurrentStandardSet(manager);

		return manager;
	}

	private void updateLayersToCurrentStandardSet(EntityLayerManager entityLayerManager)
	{
		// Supplies the named line patterns for the new layers; one instance serves all three
		// checks.
		LineManager manager = new LineManager();

		
		// A lookup miss is detected by the returned layer having id 0 rather than by null; the
		// same test repeats for ids -3 and -4.
		EntityLayer bendLayer = entityLayerManager.getEntityLayerById(-1);
		if (bendLayer.getId() == 0)
		{
			// No layer with that Id exists - create one

			LinePattern bendCenterPattern = manager.getPatternById("CENTER");
			// unchecked is required because the hex literal exceeds int.MaxValue and a constant
			// conversion to int would otherwise not compile.
			int newColor = unchecked((int) 0xff801196);
			
			EntityLayer newBendLayer = new EntityLayer(-1,
										  newColor, EntityLayer.BEND_CENTER_STRING, 
										  1, EntityLayer.BEND_CENTER_STRING,
										  true, false, false, .1, bendCenterPattern);
			entityLayerManager.addLayer(newBendLayer);						
		}

		
		// Same check for id -3; a new layer here uses the CONTINUOUS pattern and the tangent-edges
		// name.
		EntityLayer tangentLayer = entityLayerManager.getEntityLayerById(-3);
		if (tangentLayer.getId() == 0)
		{
			// No layer with that Id exists - create one
			LinePattern continuousPattern = manager.getPatternById("CONTINUOUS");
			int newColor = unchecked((int) 0xff000000);
			
			EntityLayer newBendLayer = new EntityLayer(-3,
										  newColor, EntityLayer.TANGENT_EDGES_STRING,
										  1, EntityLayer.TANGENT_EDGES_STRING, 
										  true, false, false, .1, continuousPattern);
			entityLayerManager.addLayer(newBendLayer);						
		}


		// Id -4 gets the dimensions name, with the same color literal and pattern as the -3 layer.
		EntityLayer dimensionLayer = entityLayerManager.getEntityLayerById(-4);
		if (dimensionLayer.getId() == 0)
		{
			// No layer with that Id exists - create one
			LinePattern continuousPattern = manager.getPatternById("CONTINUOUS");
			int newColor = unchecked((int) 0xff000000);
			
			EntityLayer newBendLayer = new EntityLayer(-4,
										  newColor, EntityLayer.DIMENSIONS_STRING,
										  1, EntityLayer.DIMENSIONS_STRING, 
										  true, false, false, .1, continuousPattern);
			entityLayerManager.addLayer(newBendLayer);						
		}

	}

}
}
