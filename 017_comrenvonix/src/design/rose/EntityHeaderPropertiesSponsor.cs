/*
 * Converts EntityHeaderProperties to and from a STEP entity. It writes the layer id, the
 * overridable settings as a nested entity, and an optional parent header exported as another
 * entity through getExportObject; import rebuilds the header from the same keys.
 */
using EntityHeaderOverridable = com.renvonix.engineering.EntityHeaderOverridable;
using EntityHeaderProperties = com.renvonix.engineering.EntityHeaderProperties;
using ConversionSponsor = com.renvonix.rose.ConversionSponsor;
using RoseObject = com.renvonix.rose.RoseObject;
using STEPConverter = com.renvonix.rose.STEPConverter;

namespace com.renvonix.design.rose
{
public class EntityHeaderPropertiesSponsor : ConversionSponsor
{
	//**************************
	// CREATORS
	//**************************

	//Constructor
	public EntityHeaderPropertiesSponsor( STEPConverter converter ) : base( converter, java.lang.Class.FromType(typeof(EntityHeaderProperties)), "EntityHeaderProperties" )
	{
	} // EntityHeaderPropertiesSponsor( STEPConverter converter )
	

	//**************************
	// ACCESSORS
	//**************************


	//***************************
	// METHODS
	//***************************
	public override void exportObject(RoseObject entity, object source)
	{
		EntityHeaderProperties headerProperties = (EntityHeaderProperties) source;
		
		entity.putInteger(headerProperties.getLayerID(), "entityLayerId");
		entity.putObject(getExportObject(headerProperties.getHeaderOverridable()), "overridable");
		EntityHeaderProperties parent = headerProperties.getParentHeader();
		// The parentHeader key is only written when a parent exists, so a top-level header has no
		// such attribute in the entity.
		if (parent != null)
			entity.putObject(getExportObject(parent), "parentHeader");
	}
	
	public override object importObject(RoseObject entity)
	{
		int layerId = entity.getInteger("entityLayerId");
		EntityHeaderOverridable entityOverriddable = (EntityHeaderOverridable) getImportObject(entity.getObject("overridable"));

		RoseObject parentHeaderObject = entity.getObject("parentHeader");
		EntityHeaderProperties parentHeader = null;
		// A null result from getObject is treated as no parent, which matches headers exported
		// without the key.
		if (parentHeaderObject != null)
			parentHeader = (EntityHeaderProperties) getImportObject(parentHeaderObject);
		// The parent, possibly null, is given to the constructor and then set again through
		// setParentHeader below.
		EntityHeaderProperties headerProperties = new EntityHeaderProperties(layerId, parentHeader);
		
		headerProperties.setOverride(entityOverriddable);
		headerProperties.setParentHeader(parentHeader);
		return headerProperties;
	}
}
}
